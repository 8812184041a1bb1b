using System.Xml.Serialization;

namespace Mitanor.MelnoRen.PaseoObjects
{
    /// <summary>
    /// Condition qui évalue une ou plusieurs variables et détermine si un traitement doit être ou non exécuté en fonction de la valeur de ces variables.
    /// </summary>
    public sealed class TreatmentCondition : Condition
    {

        public TreatmentCondition() : base()
        {
        }

        /// <summary>
        /// Only Edited and Formula are copied; any other state from Condition is left at its
        /// default in the clone.
        /// </summary>
        public override object Clone()
        {
            TreatmentCondition tc = new TreatmentCondition();
            tc.Edited = this.Edited;
            tc.Formula= this.Formula;
            return tc;
        }
    }
}
