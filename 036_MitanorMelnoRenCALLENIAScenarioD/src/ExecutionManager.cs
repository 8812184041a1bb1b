/*
 * Keeps a table of frmScenarioView windows keyed by job ID and finds a window by its ID.
 */
using System.Collections;
using Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner
{
	/// <summary>
	/// Summary description for ExecutionManager.
	/// </summary>
	public class ExecutionManager
	{
		private Hashtable monitors;

		public frmScenarioView this[string jobID]
		{
			get
			{
				// Keys are compared by string equality, so an unknown or null jobID returns null
				// and does not throw.
				foreach (string key in monitors.Keys)
				{
					if (key == jobID)
						return (frmScenarioView)monitors[key];
				}
				return null;
			}
		}

		public Hashtable Monitors
		{
			get { return monitors; }
			set { monitors = value; }
		}

		public ExecutionManager()
		{
			monitors = new Hashtable();
		}    
	}
}
