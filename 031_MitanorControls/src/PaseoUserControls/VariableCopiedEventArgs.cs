/*
 * Event data carrying the VariableCollection that was copied, set once in the constructor and
 * read-only afterwards.
 */
using System;

using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.Controls.PaseoUserControls
{
	public class VariableCopiedEventArgs : EventArgs
	{
		VariableCollection variablesCopied;

		public VariableCollection VariablesCopied
		{
			get { return variablesCopied; }
		}

		public VariableCopiedEventArgs(VariableCollection vars)
		{
			this.variablesCopied = vars;
		}
	}
}
