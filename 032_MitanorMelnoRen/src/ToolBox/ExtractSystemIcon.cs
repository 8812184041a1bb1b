using System;
using System.Drawing;

namespace Mitanor.MelnoRen.ToolBox
{
	/// <summary>
	/// Extracts the icon of a document, an executable or a dll.
	/// </summary>
	public class ExtractSystemIcon
	{
		public ExtractSystemIcon()
		{
		}

		/// <summary>
		/// The file's first (associated) icon as an image, or null when the file has none or
		/// cannot be read.
		/// </summary>
		public Image GetFirstSystemIcon(string filePath)
		{
			try
			{
				Icon icon = Icon.ExtractAssociatedIcon(filePath);
				if (icon != null)
					return icon.ToBitmap();
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
			return null;
		}
	}
}
