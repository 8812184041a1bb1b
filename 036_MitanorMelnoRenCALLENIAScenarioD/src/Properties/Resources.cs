using System.Drawing;
using System.Resources;

namespace Mitanor.MelnoRen.Properties
{
	/// <summary>
	/// The images of Properties/Resources.resx (the bullets of the node properties dialog).
	/// </summary>
	internal static class Resources
	{
		private static readonly ResourceManager resourceMan = new ResourceManager("Mitanor.MelnoRen.Properties.Resources", typeof(Resources).Assembly);

		internal static Bitmap bullet_blue
		{
			get { return (Bitmap)resourceMan.GetObject("bullet_blue"); }
		}

		internal static Bitmap bullet_magenta
		{
			get { return (Bitmap)resourceMan.GetObject("bullet_magenta"); }
		}

		internal static Bitmap bullet_orange
		{
			get { return (Bitmap)resourceMan.GetObject("bullet_orange"); }
		}
	}
}
