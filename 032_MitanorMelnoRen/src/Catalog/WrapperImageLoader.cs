using System.Drawing;
using Mitanor.MelnoRen.ToolBox;

namespace Mitanor.MelnoRen.Catalog
{
	/// <summary>
	/// Gives the catalog images of a wrapper from the image gallery, where the image of a wrapper
	/// is stored under the key "Wrapper.&lt;code&gt;". The large image is 32x32 and the small one
	/// 16x16; a code with no image in the gallery gets a blank image of that size.
	/// </summary>
	public class WrapperImageLoader
	{
		public const int LARGE_SIDE = 32;
		public const int SMALL_SIDE = 16;

		public WrapperImageLoader()
		{
		}

		public Image GetLargeImage(int code)
		{
			return GetImage(code, LARGE_SIDE);
		}

		public Image GetSmallImage(int code)
		{
			return GetImage(code, SMALL_SIDE);
		}

		private Image GetImage(int code, int side)
		{
			Image img = IconsToolbox.LoadImageFromGallery(string.Format("Wrapper.{0}", code));
			if (img == null)
				return new Bitmap(side, side);
			return new Bitmap(img, side, side);
		}
	}
}
