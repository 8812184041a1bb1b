using System;

namespace Mitanor.MelnoRen.Events
{
	/// <summary>Cette classe permet de gérer l'événement de changement de nom de scénario</summary>
	public class UpdateScenarioEventArgs : EventArgs
	{
		/// <summary>
		/// Carries a scenario's old and new names when it is renamed.
		/// </summary>
		private string oldScenarioName;
		private string newScenarioName;

		/// <summary>L'ancien nom du scénario</summary>
		public string OldScenarioName
		{
			get
			{
				return oldScenarioName;
			}
			set
			{
				oldScenarioName = value;
			}
		}
		/// <summary>Le nouveau nom du scénario</summary>
		public string NewScenarioName
		{
			get
			{
				return newScenarioName;
			}
			set
			{
				newScenarioName = value;
			}
		}
		
		/// <SUMMARY>Constructeur standard de la classe permettant d'instancier les membres de la classe</SUMMARY>
		/// <param name="oldScenarioName">L'ancien nom du scénario</param>
		/// <param name="newScenarioName">Le nouveau nom du scénario</param>
		public UpdateScenarioEventArgs(string oldScenarioName, string newScenarioName)
		{
			// The arguments are given in the order old then new, so swapping them reverses the
			// rename.
			this.newScenarioName = newScenarioName;
			this.oldScenarioName = oldScenarioName;
		}
	}
}
