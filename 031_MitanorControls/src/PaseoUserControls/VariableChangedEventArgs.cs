using System;

using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.Controls.PaseoUserControls
{
	/// <summary>
	/// Without arguments it only tells that the variables changed; with two, it carries the
	/// variable before and after one edit (both set for a rename).
	/// </summary>
	public class VariableChangedEventArgs : EventArgs
	{
		Variable oldVariable;
		Variable newVariable;

		public Variable OldVariable
		{
			get { return oldVariable; }
		}

		public Variable NewVariable
		{
			get { return newVariable; }
		}

		public VariableChangedEventArgs() : this(null, null)
		{
		}

		public VariableChangedEventArgs(Variable oldVariable, Variable newVariable)
		{
			this.oldVariable = oldVariable;
			this.newVariable = newVariable;
		}
	}
}
