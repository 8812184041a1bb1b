using System;
using System.Collections;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Threading;

using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.PaseoWrappers;
using Mitanor.MelnoRen.RegistryOps;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.ToolBox;

namespace Mitanor.MelnoRen.PaseoExecutionEngine
{
	/// <summary>
	/// Exécution d'un job : les traitements démarrent quand leur condition est vraie, tournent dans
	/// leur wrapper (statut interrogé tous les CycleInterval ms), et le scénario prend son statut de
	/// celui de ses traitements.
	/// </summary>
	public class ScenarioInstance
	{
		public delegate void ExecutionFinishedEventHandler(PaseoCommand command);
		public event ExecutionFinishedEventHandler OnExecutionFinished;

		// @Nom.Status@, @Nom.HasResult@, @Nom.Iteration@ : propriétés des traitements et boucles
		private static readonly Regex PropertyReference = new Regex(@"@(?<Name>[^@]+)\.(?<Property>Status|HasResult|Iteration)@", RegexOptions.IgnoreCase);

		private PaseoCommand command;
		private Scenario scenario;
		private EventLog eventLog;
		private bool verbose;
		private bool stopRequested;
		private bool changed;
		private Timer refreshTimer;
		private Hashtable initialStatus = new Hashtable();
		private FormulaComputor computor;
		private PaseoRessourcesManager resMgr = new PaseoRessourcesManager();

		private RuntimeAssemblyManager wrappersManager;
		public RuntimeAssemblyManager WrappersManager
		{
			get { return wrappersManager; }
			set { wrappersManager = value; }
		}

		private bool debugInformationDisplay;
		public bool DebugInformationDisplay
		{
			get { return debugInformationDisplay; }
			set { debugInformationDisplay = value; }
		}

		private int cycleInterval = 500;
		/// <summary>
		/// Intervalle d'interrogation des traitements, en millisecondes
		/// </summary>
		public int CycleInterval
		{
			get { return cycleInterval; }
			set { cycleInterval = value; }
		}

		public ScenarioInstance(PaseoCommand command, string eventLogSource, string logName, bool verbose)
		{
			this.command = command;
			this.scenario = command.Scenario;
			this.verbose = verbose;
			eventLog = EventLogToolBox.InitializeLog(eventLogSource, logName);
			computor = new FormulaComputor(scenario.ID);
		}

		#region Exécution
		/// <summary>
		/// Point d'entrée du thread du job
		/// </summary>
		public void Execute()
		{
			RegistryManager manager = new RegistryManager();
			// Les variables qu'un concepteur de ce poste a écrites pour ce scénario y restent après l'exécution
			bool designerVariables = manager.GetVariables(scenario.ID).Count > 0;
			// Les formules lisent les variables dans le registre
			foreach (Variable v in scenario.Variables)
				manager.WriteVariableToRegistry(scenario.ID, v);
			foreach (Treatment t in scenario.Treatments)
				initialStatus[t.ID] = t.Status;
			foreach (Loop l in scenario.Loops)
				initialStatus[l.ID] = l.Status;

			scenario.Status = PaseoStatus.Running;
			LogInformation(string.Format(resMgr.GetRessource("Execution.Info.ScenarioStarted"), command.Header.JobID, scenario.Name));

			bool active = true;
			while (active)
			{
				lock (command)
				{
					active = Cycle();
				}
				if (active)
					Thread.Sleep(cycleInterval);
			}

			StopRefresh();
			lock (command)
			{
				scenario.Status = stopRequested ? PaseoStatus.Error : PaseoStatus.Complete;
				foreach (Treatment t in scenario.Treatments)
					if (t.Status == PaseoStatus.Error)
						scenario.Status = PaseoStatus.Error;
				try
				{
					VariableCollection variables = manager.GetVariables(scenario.ID);
					if (variables.Count > 0)
						scenario.Variables = variables;
				}
				catch (Exception ex)
				{
					LogInformation(ex.Message);
				}
				if (scenario.Variables.Count > 0 && !designerVariables)
					manager.DeleteSubKey(PaseoKeys.Variables, scenario.ID, true);
				if (manager.OpenKey(scenario.ID, PaseoKeys.Scenarios) != null)
					manager.DeleteSubKey(PaseoKeys.Scenarios, scenario.ID, true);
			}
			LogInformation(string.Format(resMgr.GetRessource("Execution.Info.ScenarioFinished"), command.Header.JobID, scenario.Name, scenario.Status));

			if (OnExecutionFinished != null)
				OnExecutionFinished(command);
		}

		/// <summary>
		/// Un cycle : suivi des traitements en cours, lancement de ceux dont la condition est vraie,
		/// fin ou répétition des boucles. Retourne false quand le job est terminé (rien en cours, rien
		/// de changé).
		/// </summary>
		private bool Cycle()
		{
			bool busy = false;
			changed = false;
			foreach (Treatment t in scenario.Treatments)
			{
				if (t.Status != PaseoStatus.Running)
					continue;
				try
				{
					RuntimeWrapper wrapper = (RuntimeWrapper)wrappersManager.Wrappers[t.Code];
					PaseoStatus status = wrapper.GetStatus(scenario.ID, t.Name);
					if (status == PaseoStatus.Ended || status == PaseoStatus.Complete || status == PaseoStatus.Error)
					{
						Log log = wrapper.GetLog(scenario.ID, t.Name);
						bool failed = status == PaseoStatus.Error || (log != null && log.Errors.Count > 0);
						EndTreatment(t, failed ? PaseoStatus.Error : PaseoStatus.Complete, log);
					}
					else if (t.TimeOut.DelayValue > 0 && DateTime.Now > t.TimeOut.StartTime.AddSeconds(t.TimeOut.GetDelayInSeconds()))
						EndTreatment(t, PaseoStatus.Error, resMgr.GetRessource("Execution.Error.TimeOutElapsed"));
					else
						busy = true;
				}
				catch (Exception ex)
				{
					EndTreatment(t, PaseoStatus.Error, ex.Message);
				}
			}
			// Arrêt demandé ou traitement critique en erreur : les traitements en cours sont abandonnés
			if (stopRequested)
			{
				foreach (Treatment t in scenario.Treatments)
					if (t.Status == PaseoStatus.Running)
						EndTreatment(t, PaseoStatus.Error, resMgr.GetRessource("Execution.Error.ExecutionStopped"));
				return false;
			}

			foreach (Treatment t in scenario.Treatments)
			{
				if (IsWaiting(t.Status, t.ID) && Holds(t.Condition, t))
					StartTreatment(t);
			}

			foreach (Loop l in scenario.Loops)
			{
				if (IsWaiting(l.Status, l.ID) && Holds(l.TriggerCondition, null))
				{
					l.Status = PaseoStatus.Running;
					changed = true;
				}
				else if (l.Status == PaseoStatus.Running)
				{
					if (IsLoopBusy(l))
						busy = true;
					else if (l.RepeatCondition.Formula != string.Empty && Holds(l.RepeatCondition, null))
					{
						// Nouvelle itération : les cibles reprennent leur statut de départ
						l.Iteration++;
						foreach (LoopTarget target in l.Targets)
							ResetTarget(target.ID);
						changed = true;
					}
					else
					{
						l.Status = PaseoStatus.Complete;
						changed = true;
					}
				}
			}
			return busy || changed;
		}

		private void StartTreatment(Treatment t)
		{
			RuntimeWrapper wrapper = (RuntimeWrapper)wrappersManager.Wrappers[t.Code];
			if (wrapper == null)
			{
				EndTreatment(t, PaseoStatus.Error, string.Format(resMgr.GetRessource("Execution.Error.NoRuntimeWrapper"), t.Code));
				return;
			}
			LogInformation(string.Format(resMgr.GetRessource("Execution.Info.TreatmentStarted"), command.Header.JobID, t.Name));
			t.Status = PaseoStatus.Running;
			changed = true;
			t.TimeOut.StartTime = DateTime.Now;
			wrapper.SetParams(t.Properties, scenario.ID, t.Name, (int)new PaseoRessourcesManager().SelectedLanguage);
			wrapper.Execute(scenario.ID, t.Name);
		}

		private void EndTreatment(Treatment t, PaseoStatus status, string error)
		{
			Log log = new Log();
			log.Errors.Add(new Error(error));
			EndTreatment(t, status, log);
		}

		private void EndTreatment(Treatment t, PaseoStatus status, Log log)
		{
			t.TimeOut.FinishTime = DateTime.Now;
			// Un traitement qui n'a pas démarré (condition invalide, pas de wrapper) dure 0 s
			if (t.Status != PaseoStatus.Running)
				t.TimeOut.StartTime = t.TimeOut.FinishTime;
			if (log == null)
				log = new Log();
			log.BeginExecution = t.TimeOut.StartTime;
			log.EndExecution = t.TimeOut.FinishTime;
			log.UpdateExecutionTime();
			t.TreatmentLogs.Add(log);
			t.Status = status;
			changed = true;
			t.Result = new TreatmentResult(status == PaseoStatus.Complete, status.ToString());
			if (wrappersManager.Wrappers[t.Code] != null)
				((RuntimeWrapper)wrappersManager.Wrappers[t.Code]).ReleaseInstance(scenario.ID, t.Name);
			LogInformation(string.Format(resMgr.GetRessource("Execution.Info.TreatmentEnded"), command.Header.JobID, t.Name, status));
			// Un traitement critique en erreur arrête le job
			if (status == PaseoStatus.Error && t.Critical)
				stopRequested = true;
		}
		#endregion

		#region Conditions et boucles
		/// <summary>
		/// Standby (ou Waiting dans une boucle) et dans une boucle en cours, s'il est la cible d'une boucle
		/// </summary>
		private bool IsWaiting(PaseoStatus status, string id)
		{
			return (status == PaseoStatus.Standby || status == PaseoStatus.Waiting) && InRunningScope(id);
		}

		private bool InRunningScope(string id)
		{
			Loop owner = GetOwnerLoop(id);
			return owner == null || (owner.Status == PaseoStatus.Running && InRunningScope(owner.ID));
		}

		private Loop GetOwnerLoop(string id)
		{
			foreach (Loop l in scenario.Loops)
				foreach (LoopTarget target in l.Targets)
					if (target.ID == id)
						return l;
			return null;
		}

		private bool IsLoopBusy(Loop l)
		{
			foreach (LoopTarget target in l.Targets)
			{
				Treatment t = scenario.Treatments[target.ID];
				Loop inner = scenario.Loops[target.ID];
				if ((t != null && t.Status == PaseoStatus.Running) || (inner != null && inner.Status == PaseoStatus.Running))
					return true;
			}
			return false;
		}

		private void ResetTarget(string id)
		{
			Treatment t = scenario.Treatments[id];
			if (t != null && initialStatus.ContainsKey(id))
				t.Status = (PaseoStatus)initialStatus[id];
			Loop inner = scenario.Loops[id];
			if (inner != null && initialStatus.ContainsKey(id))
			{
				inner.Status = (PaseoStatus)initialStatus[id];
				inner.Iteration = 0;
			}
		}

		/// <summary>
		/// Évalue une condition : les propriétés de traitements et de boucles sont remplacées par
		/// leur valeur, puis le FormulaComputor résout les variables et les opérateurs. Une condition
		/// invalide met le traitement en erreur.
		/// </summary>
		private bool Holds(Condition condition, Treatment t)
		{
			try
			{
				string formula = PropertyReference.Replace(condition.Formula, new MatchEvaluator(PropertyValue));
				return Convert.ToBoolean(computor.Resolve(formula));
			}
			catch (Exception ex)
			{
				if (t != null)
					EndTreatment(t, PaseoStatus.Error, ex.Message);
				else
					LogInformation(ex.Message);
				return false;
			}
		}

		private string PropertyValue(Match m)
		{
			string name = m.Groups["Name"].Value;
			string property = m.Groups["Property"].Value.ToLower();
			Treatment t = scenario.Treatments.GetTreatmentByName(name);
			Loop l = scenario.Loops.GetLoopByName(name);
			if (property == "status" && t != null)
				return t.Status.ToString();
			if (property == "status" && l != null)
				return l.Status.ToString();
			if (property == "hasresult" && t != null)
				return t.Result.HasResult.ToString().ToLower();
			if (property == "iteration" && l != null)
				return l.Iteration.ToString();
			return m.Value;
		}
		#endregion

		#region Commandes
		/// <summary>
		/// Envoie l'état courant du job à l'émetteur (par le gestionnaire de fin d'exécution du moteur)
		/// </summary>
		public void SendRefresh()
		{
			if (OnExecutionFinished != null)
			{
				lock (command)
				{
					OnExecutionFinished(command);
				}
			}
		}

		/// <summary>
		/// Envoi périodique de l'état, selon le délai de rafraîchissement du scénario
		/// </summary>
		public void StartRefresh()
		{
			int period = (int)(scenario.AutoRefresh.GetDelayInSeconds() * 1000);
			if (period > 0 && refreshTimer == null)
				refreshTimer = new Timer(new TimerCallback(RefreshTick), null, period, period);
		}

		private void RefreshTick(object state)
		{
			SendRefresh();
		}

		public void StopRefresh()
		{
			if (refreshTimer != null)
			{
				refreshTimer.Dispose();
				refreshTimer = null;
			}
		}

		/// <summary>
		/// Arrêt du job : les traitements en cours passent en erreur au cycle suivant
		/// </summary>
		public void StopExecution()
		{
			stopRequested = true;
			LogInformation(string.Format(resMgr.GetRessource("Execution.Info.StopRequested"), command.Header.JobID));
		}
		#endregion

		private void LogInformation(string message)
		{
			if (verbose)
				EventLogToolBox.WriteToLog(eventLog, EventLogEntryType.Information, message);
			if (debugInformationDisplay || verbose)
				Console.WriteLine(message);
		}
	}
}
