using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner
{
	/// <summary>
	/// A line of the information list: a message and its kind, shown with the kind's image.
	/// </summary>
	public class DebugItem : ListViewItem
	{
		private DebugItemType type;

		public DebugItem(DebugItemType type, string message) : base(message)
		{
			this.type = type;
			// The image list of DebugResults.GetImages holds one image per kind, in the enum order.
			this.ImageIndex = (int)type;
		}

		public DebugItemType Type
		{
			get { return this.type; }
		}
	}

	/// <summary>
	/// The items found by a validation of a scenario.
	/// </summary>
	public class DebugResults : IEnumerable
	{
		private ArrayList items = new ArrayList();

		public void Add(DebugItemType type, string message)
		{
			items.Add(new DebugItem(type, message));
		}

		public int Count
		{
			get { return items.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		/// <summary>
		/// Images of the kinds of items (Error, Information, Warning, Debug).
		/// </summary>
		public static ImageList GetImages()
		{
			ImageList images = new ImageList();
			images.ColorDepth = ColorDepth.Depth32Bit;
			images.ImageSize = new Size(16, 16);
			foreach (Icon icon in new Icon[] { SystemIcons.Error, SystemIcons.Information, SystemIcons.Warning, SystemIcons.Application })
				images.Images.Add(icon);
			return images;
		}
	}
}
