using System;
using System.Collections;
using System.Diagnostics;
using System.Net;
using System.Threading;
using System.Xml.Serialization;

using Mitanor.MelnoRen.Exceptions;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.XML;
using Mitanor.MelnoRen.RegistryOps;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.Interfaces;
using Mitanor.MelnoRen.PaseoCommunication;
using Mitanor.MelnoRen.Events;
using Mitanor.MelnoRen.PaseoWrappers;
using Mitanor.MelnoRen.PaseoExecutionEngine;

namespace Mitanor.MelnoRen.PaseoExecutionEngine
{
	/// <summary>
	/// Description résumée de PaseoExecutionEngine.
	/// </summary>
	public class PaseoExecutionEngine : IServiceControl
	{
		public const string DOTNET_MASK = "Mitanor.Wrappers.IHM.*.dll";
		public const string INTEROP_MASK = "interop.*.dll";

		private Hashtable myParameters;
		private EventLog ExecutorEventLog = null;
		private PaseoRessourcesManager ResMgr = null;
		private IPListener listener;
		private Hashtable instanceStartedList;
		private bool verboseMode;

		private System.Collections.Hashtable responsesLifeTimeManager;
		private RuntimeAssemblyManager globalWrappersManager = null;

		private bool debugMode;

		private int cycleInterval;
		private int Port;		
		private int JavaPort;


		public PaseoExecutionEngine()
		{
			// Initialisation de la liste d'instances actives
			instanceStartedList = new Hashtable();

			// Recuperation des parametres de la couche IHM
			ParamManager myManager = new ParamManager();
			// All three groups must be present: a missing one gives null, and the indexing below
			// throws, so construction fails.
			myParameters = myManager.GetParameters("Common", "PaseoExecutionEngine", "EventLogging");
			XmlGroup commonParameters = (XmlGroup)myParameters["Common"];
			XmlGroup executorParameters = (XmlGroup)myParameters["PaseoExecutionEngine"];
			XmlGroup eventLogParameters = (XmlGroup) myParameters["EventLogging"];
		
			// VerboseMode only controls event-log writes; LogInformation always writes to the
			// console.
			verboseMode = Convert.ToBoolean(commonParameters["VerboseMode"].Value);
			ResMgr = new PaseoRessourcesManager(commonParameters["Language"].Value.ToLower());

			cycleInterval = Convert.ToInt32(executorParameters["CycleInterval"].Value);

			Port = Convert.ToInt32(executorParameters["ListenPort"].Value);

			JavaPort = Convert.ToInt32(executorParameters["JavaPort"].Value);
			

			// This must be set before the first LogInformation call below, which writes to this
			// log in verbose mode.
			ExecutorEventLog = EventLogToolBox.InitializeLog(eventLogParameters["ExecutionEngineSource"].Value, eventLogParameters["Log"].Value);

			// Initialisation du gestionnaire de fin de vie des reponses
			responsesLifeTimeManager = new Hashtable();

			LogInformation(ResMgr.GetRessource("Execution.Info.Loading"), EventLogEntryType.Information);

			// Chargement des wrappers
			DateTime processTime = System.DateTime.Now;
			// LoadWrappers swallows load failures, so the count logged next is what actually
			// loaded and may be zero.
			LoadWrappers();

			LogInformation(string.Format(ResMgr.GetRessource("Execution.Info.WrapperNumber"), this.globalWrappersManager.Wrappers.Count), EventLogEntryType.Information);

			// This span covers loading and the count log, e.g. 2.5 seconds from start to finish.
			TimeSpan delay = System.DateTime.Now - processTime;

			LogInformation(string.Format(ResMgr.GetRessource("Execution.Info.LoadingFinished"), delay.TotalSeconds), EventLogEntryType.Information);

			// The listener is only created here; it opens the port in Start.
			listener = new IPListener(Port);
			listener.OnIncomingCommand += new IPListener.IncomingCommandEventHandler(listener_IncomingCommand);
			listener.OnDisplayInformation += new IPListener.DisplayInformationEventHandler(listener_OnDisplayInformation);
			

			// This names whichever thread constructs the engine, not a listener thread.
			Thread myThread = Thread.CurrentThread;
			myThread.Name = "PaseoExecutionEngine Main Listen Loop";
			
		}//PaseoExecutionEngine

		/// <summary>
		/// Charge tous les wrappers de la couche IHM
		/// </summary>
		private void LoadWrappers()
		{
			RegistryManager manager = new RegistryManager();
			string registryPath = manager.GetStringValue(@"", "PaseoHome", PaseoKeys.Configuration);
			string executorPath = System.IO.Path.Combine(registryPath,"bin");
			// Creating the bin folder up front gives the loader a folder even on a fresh install;
			// it does nothing if the folder exists.
			System.IO.Directory.CreateDirectory(executorPath);

			// Initialisation des wrappers
			globalWrappersManager = new RuntimeAssemblyManager();
			
			// Any load failure is logged and ignored, and the engine runs with whatever wrappers
			// were loaded.
			try 
			{
				globalWrappersManager.AssemblyPath = executorPath;
				globalWrappersManager.Load();
			}
			catch 
			{
				LogInformation(ResMgr.GetRessource("ScenarioDesigner.Error.LoadWrappers"), EventLogEntryType.Error);
			}
			
		}//LoadWrappers

		/// <summary>
		/// Ecrit un evenement dans le log du bureau d'execution
		/// </summary>
		/// <param name="logMessage"></param>
		/// <param name="type"></param>
		private void LogInformation(string logMessage, EventLogEntryType type)
		{
			// Log uniquement si le mode verbose est actif
			if (verboseMode)
			{
				EventLogToolBox.WriteToLog(ExecutorEventLog, type, logMessage);
			}
			Console.WriteLine(logMessage);

		}//LogInformation

		#region Gestion des fichiers

		/// <summary>
		/// Traitement des fichiers du footer en débutn d'execution
		/// </summary>
		/// <param name="footer"></param>
		private void TransferFooterFiles(Footer footer)
		{
			try 
			{
				// A null footer, list or file data ends in the catch below, which also skips the
				// rest of the list.
				if (footer.FileExchangeList.PutList.Count > 0)
				{
					foreach(File myFile in footer.FileExchangeList.PutList)
					{
						// Files with empty data and types other than Text or Binary are skipped.
						if (myFile.Data.Length > 0)
						{
							switch( myFile.Type)
							{
								case PaseoFileType.Text:
									// FileMode.Create overwrites an existing target.
									GenericTools.WriteTextFile(myFile.TargetPath, myFile.Data, System.IO.FileMode.Create);
									break;
								case PaseoFileType.Binary:
									GenericTools.BytesToBinaryFile(myFile.Data, myFile.TargetPath, myFile.Separator.ToCharArray());
									break;
							}
						}
					}
				}
			}
			catch (NullReferenceException)
			{
				LogInformation(ResMgr.GetRessource("Exceptions.Invalid.Footer.PutList"), EventLogEntryType.Error);
			}
		}

		/// <summary>
		/// Lecture des fichiers de la liste Get du footer en fin d'execution, dans le codage de la liste Put
		/// </summary>
		/// <param name="footer"></param>
		private void GetFooterFiles(Footer footer)
		{
			foreach(File myFile in footer.FileExchangeList.GetList)
			{
				myFile.Data = GenericTools.BinaryFileToBytes(myFile.SourcePath, myFile.Separator);
				// The source is deleted only when the read returned data and DeleteAfterGet is
				// set.
				if (myFile.Data != null && myFile.DeleteAfterGet)
					System.IO.File.Delete(myFile.SourcePath);
			}
		}

		#endregion

		#region Gestion des messages IHM
		/// <summary>
		/// Gestionnaire de message d'execution pour le process
		/// </summary>
		private void instance_OnExecutionFinished(PaseoCommand lastCommand)
		{
			// A JobID no longer in the list gets no reply at all.
			if (instanceStartedList.ContainsKey(lastCommand.Header.JobID))
			{
				// Only final statuses remove the job; other statuses are still sent back, but the
				// instance stays listed.
				if (lastCommand.Scenario.Status == PaseoStatus.Complete
					|| lastCommand.Scenario.Status == PaseoStatus.Error
					|| lastCommand.Scenario.Status == PaseoStatus.NoResponse)
				{
					///Suppression du scenario de la liste
					lock (instanceStartedList.SyncRoot)
					{
						instanceStartedList.Remove(lastCommand.Header.JobID);
					}
					LogInformation(string.Format(ResMgr.GetRessource("Execution.Info.JobIDCleaned"), lastCommand.Header.JobID), EventLogEntryType.Information);
					// Files are read before serializing, so the reply carries their data.
					GetFooterFiles(lastCommand.Footer);
				}

				// Envoi de la commande retour au poste de design, en fonction du temps d'execution
				IPAddress returnAddress = IPAddress.Parse(lastCommand.Header.ScenarioEmitter.IP);
				bool transmitted = false;
				LogInformation(string.Format(ResMgr.GetRessource("Com.Info.DataSentToEmitter"),returnAddress.ToString(),lastCommand.Header.ScenarioEmitter.Port,System.DateTime.Now) , EventLogEntryType.Information);
				// A failed send is logged once and not retried.
				transmitted = NetworkTools.Send(returnAddress, lastCommand.Header.ScenarioEmitter.Port, SerializationTools.ObjectToXml(lastCommand));

				if (transmitted)
				{
					LogInformation(string.Format(ResMgr.GetRessource("Com.Info.XmlSent"),System.DateTime.Now,lastCommand.Header.JobID) , EventLogEntryType.Information);
				}
				else
					LogInformation(string.Format(ResMgr.GetRessource("Com.Error.FailedToSentData"),DateTime.Now, lastCommand.Scenario.Name, lastCommand.Header.JobID, returnAddress.ToString(), lastCommand.Header.ScenarioEmitter.Port)  , EventLogEntryType.Information);
			}
		}

		/// <summary>
		/// Handles incoming command events 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listener_IncomingCommand(object sender, IncomingCommandEventArgs e)
		{
			// Null commands are dropped without logging.
			if (e.Command != null)
			{
				LogInformation(string.Format(ResMgr.GetRessource("Com.Info.MessageReceived"), DateTime.Now, e.Command.Header.JobID), EventLogEntryType.Information);

				// Calcul du temps de réponse minimum
				e.Command.Header.ReceiveTime = DateTime.Now;
				double delay = e.Command.Scenario.LifeTime.GetDelayInSeconds();
				// The deadline counts from the receipt time set just above: a delay of 30 gives
				// receipt plus 30 s, and the command is dropped only if that moment has passed.
				DateTime deadLine = e.Command.Header.ReceiveTime.AddSeconds(delay);

				if (DateTime.Now > deadLine)
				{
					LogInformation(string.Format(this.ResMgr.GetRessource("Execution.Error.OrderLifeTimeElapsed"), e.Command.Header.JobID), EventLogEntryType.Error);
					return;
				}

				//Actions executées en fonction du processus active
				switch (e.Command.Header.TaskType)
				{
					case PaseoTaskType.None:
						// This exception leaves the handler and reaches the listener that raised
						// the event.
						throw new MissingHeaderException();
					case PaseoTaskType.Execution:
						// The lock covers the duplicate check and the Add, so two commands with
						// the same JobID cannot both start.
						lock (instanceStartedList.SyncRoot)
						{
						//verification s'il n'y a pas de lancement multiple
						if (instanceStartedList.ContainsKey(e.Command.Header.JobID))
						{
							LogInformation(string.Format(ResMgr.GetRessource("Execution.Error.MultipleExecutionAttempt"),
								e.Command.Header.JobID, e.Command.Scenario.Name), EventLogEntryType.Error);
							// This break leaves the switch and releases the lock.
							break;
						}

						LogInformation(string.Format(ResMgr.GetRessource("Execution.Info.InitializeScenario"),e.Command.Header.JobID), EventLogEntryType.Information);
						// Footer files are written before the instance exists, so the scenario
						// finds them when it starts.
						TransferFooterFiles(e.Command.Footer);

						XmlGroup eventLogParameters = (XmlGroup)myParameters["EventLogging"];
						XmlGroup executorParameters = (XmlGroup)myParameters["PaseoExecutionEngine"];
						
						// Affectation des evenements
						ScenarioInstance instance = new ScenarioInstance(e.Command,
							eventLogParameters["ExecutionEngineSource"].Value, 
							eventLogParameters["Log"].Value, verboseMode);
									
						// The handler is attached before the thread starts, so a fast finish still
						// reaches it.
						instance.OnExecutionFinished += new ScenarioInstance.ExecutionFinishedEventHandler(instance_OnExecutionFinished);

						// Affectation des wrappers communs a tous les wrappers
						instance.WrappersManager = (RuntimeAssemblyManager)globalWrappersManager.Clone();
						instance.DebugInformationDisplay = debugMode;
						instance.CycleInterval = cycleInterval;

						// Envoi du scenario et lancement dans un thread specifique
						Thread myThread = new Thread(new ThreadStart(instance.Execute));
						// Background threads do not keep the process alive; running scenarios end
						// when the process exits.
						myThread.IsBackground = true;
						myThread.Priority = ThreadPriority.Normal;
						myThread.Name = e.Command.Scenario.Name + "/" + e.Command.Header.JobID;
						// The job is listed before the thread starts, so the finish handler finds
						// its JobID.
						instanceStartedList.Add(e.Command.Header.JobID, instance);
						myThread.Start();
						}
						break;
					// Refresh, StopRefresh and Stop for an unknown JobID are ignored, and they
					// read the list without the lock.
					case PaseoTaskType.Refresh:
						//verification s'il n'y a pas de lancement multiple
						if (instanceStartedList.ContainsKey(e.Command.Header.JobID))
						{
							ScenarioInstance currentInstance = (ScenarioInstance)instanceStartedList[e.Command.Header.JobID];

							//Evenement a renseigner
							currentInstance.SendRefresh();
							currentInstance.StartRefresh();
						}
						break;				
					case PaseoTaskType.StopRefresh:
						//verification s'il n'y a pas de lancement multiple
						if (instanceStartedList.ContainsKey(e.Command.Header.JobID))
						{
							ScenarioInstance currentInstance = (ScenarioInstance)instanceStartedList[e.Command.Header.JobID];

							//Evenement a renseigner
							currentInstance.StopRefresh();
						}
						break;
					case PaseoTaskType.Stop:
						//verification s'il n'y a pas de lancement multiple
						if (instanceStartedList.ContainsKey(e.Command.Header.JobID))
						{
							ScenarioInstance currentInstance = (ScenarioInstance)instanceStartedList[e.Command.Header.JobID];

							//Evenement a renseigner
							currentInstance.StopExecution();
						}
					break;
					default:
						// Any other task type throws to the listener.
						throw new Exception(string.Format(ResMgr.GetRessource("Execution.Error.TakTypeNotImplemented"),e.Command.Header.TaskType.ToString()));
				}//switch (e.Command.Header.TaskType)

			} 

		}//listener_IncomingCommand()

		/// <summary>
		/// Affichage informations
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listener_OnDisplayInformation(object sender, DisplayInformationEventArgs e)
		{
			// Targets are not consulted; every note goes to LogInformation, and unknown types are
			// logged as Information.
			switch( e.Type)
			{
				case NoteType.Information:
					LogInformation(e.Message, EventLogEntryType.Information);
					break;
				case NoteType.Warning:
					LogInformation(e.Message, EventLogEntryType.Warning);
					break;
				case NoteType.Error:
					LogInformation(e.Message, EventLogEntryType.Error);
					break;
				default:
					LogInformation(e.Message, EventLogEntryType.Information);
					break;
			}
		}//listener_OnDisplayInformation
		#endregion

		#region Gestion service
		/// <summary>
		/// Démarrage en mode interactif
		/// </summary>
		public void Start(bool debug)
		{
			try
			{
				// debugMode is set before listening starts, so the first instance already gets it.
				debugMode = debug;
				listener.Start();
			}
			catch(System.Net.Sockets.SocketException socketException)
			{
				// Start failures are logged, not rethrown; the engine then exists but does not
				// listen.
				LogInformation(String.Format("SocketException in 'IP LISTENER' Start : {0}\n{1}", socketException.Message, socketException.StackTrace), EventLogEntryType.Error);
			}
			catch(Exception e)
			{
				LogInformation(String.Format("Exception in 'IP LISTENER' Start : {0}\n{1}", e.Message, e.StackTrace), EventLogEntryType.Error);
			}
		}//Start()

		/// <summary>
		/// Démarrage du service
		/// </summary>
		public void Start()
		{
			Start(false);
		}//Start()
		
		/// <summary>
		/// Arrêt du service
		/// </summary>
		public void Stop()
		{
			listener.Stop();
		}//Stop()

		/// <summary>
		/// Pause du service
		/// </summary>
		public void Pause()
		{
			listener.Pause();
		}//Pause()
	
		/// <summary>
		/// Démarrage du service(Resume)
		/// </summary>
		public void Resume()
		{
			listener.Resume();
		}//Resume()
		
		/// <summary>
		/// Arret(shutdown) du service
		/// </summary>
		public void ShutDown()
		{
			// Like Stop, this only stops the listener; scenario threads already running are left
			// alone.
			listener.Stop();
		}//ShutDown

		#endregion

	}//PaseoExecutionEngine
}//namespace Mitanor.MelnoRen
