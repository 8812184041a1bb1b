using System.Drawing;

namespace Mitanor.MelnoRen.PaseoObjects
{
	/// <summary>
	/// Summary description for LoopLocation.
	/// </summary>
	public class LoopLocation : GFXLocation 
	{
		/// <summary>
		/// Plain location type for loops; all behaviour comes from GFXLocation.
		/// </summary>
		public LoopLocation() : base ()
		{
		}

		public LoopLocation(PointF pt) : base(pt)
		{
		}
	}
}
