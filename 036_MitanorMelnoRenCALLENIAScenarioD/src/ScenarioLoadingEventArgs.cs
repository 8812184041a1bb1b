using System;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
	/// <summary>
	/// Progress of the loading of a scenario sheet: a debug message and, when known, the part
	/// loaded (0 to 1). A negative value means the event carries only the message.
	/// </summary>
	public class ScenarioLoadingEventArgs : EventArgs
	{
		private string debugMessage;
		private decimal progressValue;

		public ScenarioLoadingEventArgs(string debugMessage) : this(debugMessage, -1)
		{
		}

		public ScenarioLoadingEventArgs(string debugMessage, decimal progressValue)
		{
			this.debugMessage = debugMessage;
			this.progressValue = progressValue;
		}

		public string DebugMessage
		{
			get { return this.debugMessage; }
		}

		public decimal ProgressValue
		{
			get { return this.progressValue; }
		}
	}
}
