using System;
using System.Xml.Serialization;

namespace Mitanor.MelnoRen.PaseoObjects
{
	/// <summary>
	/// Time-out of a treatment, with the times its execution started and finished.
	/// </summary>
	[Serializable]
	public class TreatmentTimeOut : Delay
	{
		private DateTime startTime;
		private DateTime finishTime;

		[XmlAttribute("startTime")]
		public DateTime StartTime
		{
			get { return this.startTime; }
			set { this.startTime = value; }
		}

		[XmlAttribute("finishTime")]
		public DateTime FinishTime
		{
			get { return this.finishTime; }
			set { this.finishTime = value; }
		}

		public TreatmentTimeOut() : base()
		{
		}
	}
}
