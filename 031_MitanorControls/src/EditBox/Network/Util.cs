using System;
using System.Drawing;

namespace Mitanor.Controls.EditBox.Network
{
	/// <summary>
	/// Provides the commonly used utility methods.
	/// </summary>
	internal class Utility
	{	
		private Utility()
		{
		}

		/// <summary>
		/// Calculates the dimentions of the text with the specified font.
		/// </summary>
		/// <param name="text">String having the text.</param>
		/// <param name="font">Font used.</param>
		/// <returns>Size with the calculated dimentions.</returns>
		public static Size CalculateStringSize(IntPtr handle, Font font, string text)
		{
			StringFormat stringFormat=new StringFormat();
			// The 9999 square acts as a practically unbounded layout area, so the text is measured
			// without wrapping.
			RectangleF rectf=new RectangleF(0,0,9999,9999);
			CharacterRange[] characterRanges=new CharacterRange[]{new CharacterRange(0,text.Length)};
			stringFormat.SetMeasurableCharacterRanges(characterRanges);
			Region[] regions=new Region[1];
			// The Graphics object and the regions are not disposed.
			Graphics g=Graphics.FromHwnd(handle);
			regions=g.MeasureCharacterRanges(text,font,rectf,stringFormat);
			rectf=regions[0].GetBounds(g);
			// Adds padding to the width that scales with the font, 3 pixels at 8.25 points. At
			// 16.5 points it adds 6 pixels.
			float factor=font.SizeInPoints/8.25F*3;
			return new Size((int)(rectf.Width+factor),(int)rectf.Height);
		}
	}

	#region Win32Interop
	/// <summary>
	/// Win32 window messages and constants.
	/// </summary>		
	internal class Win32Interop 
	{
		// Windows messages
		public const int WM_WINDOWPOSCHANGING = 0x46;
		public const uint SWP_NOMOVE = 0x0002;
	}
	#endregion
}
