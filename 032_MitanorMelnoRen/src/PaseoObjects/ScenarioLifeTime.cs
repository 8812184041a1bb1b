namespace Mitanor.MelnoRen.PaseoObjects
{
    /// <summary>
    /// Durée de vie du scénario.
    /// </summary>
    public class ScenarioLifeTime:Delay
	{
        public ScenarioLifeTime():base()
		{
		}


        /// <summary>
        /// The whole-number value is widened to double for Delay, so the lifetime cannot hold a
        /// fraction.
        /// </summary>
        public ScenarioLifeTime(int val, TimeUnit unit) : base(val, unit)
        {
        }

    }
}
