/*
 * Event data for a received command, carrying the command and a job ID copied from its header.
 */
using System;

namespace Mitanor.MelnoRen.Events
{
	/// <summary>
	/// Args d'un evenement sur la reception d'une commande.
	/// </summary>
	public class IncomingCommandEventArgs:EventArgs
	{
		private Mitanor.MelnoRen.PaseoObjects.PaseoCommand command;
		private string jobID;

		public Mitanor.MelnoRen.PaseoObjects.PaseoCommand Command
		{
			get { return command; }
			set { command = value; }
		}

		public string JobID
		{
			get { return jobID; }
			set { jobID = value; }
		}

		public IncomingCommandEventArgs(Mitanor.MelnoRen.PaseoObjects.PaseoCommand cmd)
		{
			command = cmd;
			// The job ID is copied once, so a later change to cmd.Header.JobID is not reflected
			// here; a null cmd throws at this line.
			jobID = cmd.Header.JobID;
		}

	}
}
