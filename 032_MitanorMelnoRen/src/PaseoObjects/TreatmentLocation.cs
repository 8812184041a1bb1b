/*
 * A treatment location built on GFXLocation, either empty or from a PointF passed to the base.
 */
namespace Mitanor.MelnoRen.PaseoObjects
{
    /// <summary>
    /// Localisaion.
    /// </summary>
    public class TreatmentLocation : GFXLocation
	{
        public TreatmentLocation():base()
		{	
		}

		public TreatmentLocation(System.Drawing.PointF pt):base(pt)
		{
		}		
	}
}
