/*
 * Holds a delay as a value plus a time unit, serialized as XML attributes, and converts it to
 * seconds. The auto-refresh setting reuses the same shape.
 */
using System;
using System.Xml.Serialization;

namespace Mitanor.MelnoRen.PaseoObjects
{
	[Serializable]
	public class Delay
	{
		private double delayValue;
		private TimeUnit delayUnit;

		[XmlAttribute("unit")]
		public TimeUnit DelayUnit
		{
			get{return this.delayUnit;}
			set{this.delayUnit=value;}
		}

		[XmlAttribute("value")]
		public double DelayValue
		{
			get{return this.delayValue;}
			set{this.delayValue=value;}
		}

        public Delay()
        {
            this.delayUnit = TimeUnit.Seconds;
            this.delayValue = 0;
        }

        public Delay(double Value,TimeUnit unit)
        {
            this.delayValue=Value;
            this.delayUnit =unit;
        }

        /// <summary>
        /// Multiplies by the unit factor, so 2 minutes gives 120 and 1.5 hours gives 5400. Any
        /// other unit returns the raw value as if it were seconds.
        /// </summary>
        public double GetDelayInSeconds()
        {
            switch (this.delayUnit)
            {
                case TimeUnit.Seconds:
                    return this.delayValue;
                case TimeUnit.Minutes:
                    return this.delayValue * 60;
                case TimeUnit.Hours:
                    return this.delayValue * 60 * 60;
                default:
                    return this.delayValue;
            }
        }
    }

    public class ScenarioAutoRefresh: Delay
	{
		public ScenarioAutoRefresh(){}
		/// <summary>
		/// Takes an int value, which is widened to the double stored by the base.
		/// </summary>
		public ScenarioAutoRefresh(int val,TimeUnit unit):base(val,unit){}
	}
}
