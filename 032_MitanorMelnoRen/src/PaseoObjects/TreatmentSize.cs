namespace Mitanor.MelnoRen.PaseoObjects
{
	/// <summary>
	/// Size of a treatment node; all behaviour comes from GFXSize.
	/// </summary>
	public class TreatmentSize : GFXSize
	{
		public TreatmentSize() : base()
		{
		}
	}
}
