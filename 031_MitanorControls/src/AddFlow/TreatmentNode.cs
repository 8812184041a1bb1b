using System;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.Controls.AddFlow
{
	/// <summary>
	/// The flow node of a treatment. Its trigger condition is the formula that may reference
	/// variables.
	/// </summary>
	public class TreatmentNode : UniqueNode
	{
		private TreatmentCondition condition;

		public TreatmentCondition Condition
		{
			get { return condition; }
			set { condition = value; }
		}

		public TreatmentNode()
		{
			this.condition = new TreatmentCondition();
		}

		public override void UpdateVariableReferences(String oldVariableName, String newVariableName)
		{
			if (condition != null && condition.Formula != null)
			{
				condition.Formula = condition.Formula.Replace(oldVariableName, newVariableName);
			}
		}
	}
}
