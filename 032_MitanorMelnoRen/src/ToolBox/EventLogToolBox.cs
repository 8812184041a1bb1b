/*
 * Wraps the Windows event log: InitializeLog registers the source if needed and returns a log
 * bound to it, and WriteToLog writes entries to that log. Both report failures on the console
 * instead of throwing.
 */
using System;
using System.Xml.Schema;
using System.Security.Permissions;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.Exceptions;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.Catalog;
using System.Messaging;
using System.ComponentModel.Design;

namespace Mitanor.MelnoRen.ToolBox
{
	#region EventLogToolBox
	public class EventLogToolBox
	{
		private EventLogToolBox()
		{
		}
		public static System.Diagnostics.EventLog InitializeLog(string LogSource,string LogName)
		{
			/*
			 * Initialisation du journal d'événements windows
			 * À passer avant d'écrire ...
			 */
			try
			{
				#region Gestion du journal d'événement (optionnel)

				// If creating the source fails, the exception is caught below and the method
				// returns null, so callers must check the result before calling WriteToLog.
				if ( !(System.Diagnostics.EventLog.SourceExists(LogSource) ))
				{
					System.Diagnostics.EventLog.CreateEventSource(
						LogSource, LogName ) ;

					Console.WriteLine( 
						"Création source d'événements {0} pour le journal {1}", LogSource,LogName);
				}
				
				System.Diagnostics.EventLog log = new System.Diagnostics.EventLog();
				log.Source = LogSource;
				return log;
				
				#endregion
			}
			catch (Exception ex)
			{
				Console.WriteLine("Exception dans InitializeLog(): {0}",ex.Message);
			}
			return null;
		}

		public static bool WriteToLog(System.Diagnostics.EventLog log,
			System.Diagnostics.EventLogEntryType EventType,string textToWrite)
		{
			/*
			 * Ecrire un log dans le journal d'événements windows
			 */
			try
			{
				// Every entry is written with event ID 1 and category 1, and any exception,
				// including one from a null log, yields false.
				log.WriteEntry(textToWrite, EventType,1,1) ;
				return true;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return false;
			}
			
		}
	}
	#endregion
}
