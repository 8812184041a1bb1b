using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using stdole;

namespace Mitanor.MelnoRen.ToolBox
{	
	/// <summary>
	/// Summary description for ConvertImage.
	/// </summary>
	public class ConvertImage : AxHost
	{
		/// <summary>
		/// The class id only satisfies the AxHost constructor; the class is used for its protected
		/// static picture converters.
		/// </summary>
		public ConvertImage() : base("59EE46BA-677D-4d20-BF10-8D8067CB8B33") 
		{ 
		}
		
		/// <summary>
		/// ImageToIPicture : Convert an image to IPicture
		/// </summary>
		/// <param name="Image"></param>
		/// <returns></returns>
		public static IPictureDisp ImageToIPicture(Image Image)
		{
			// Goes through the protected AxHost helper, which only a subclass can reach.
			return (IPictureDisp)GetIPictureFromPicture(Image);
		}

		
		/// <summary>
		/// IPictureToImage : Convert an IPicture to an image
		/// </summary>
		/// <param name="Image"></param>
		/// <returns></returns>
		public static Image IPictureToImage(stdole.StdPicture Image)
		{
			return GetPictureFromIPicture(Image);
		}

	}
}
