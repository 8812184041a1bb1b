/*
 * Loads a fixed set of localized label strings from PaseoRessourcesManager once, in the
 * constructor, and exposes them through read-only properties for pages that document scenarios and
 * treatments. It also offers small helpers that use those labels: one maps a PaseoStatus, or a
 * status name, to its localized label, one maps a TimeUnit to its unit word, and one cuts a dotted
 * variable reference down to its leading name. No label changes after construction, so one
 * instance can serve every page built from it.
 */
using System;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.ToolBox
{
	/// <summary>
	/// Summary description for CommonDocumentation.
	/// </summary>
	public class CommonDocumentation
	{
		#region propertyies 

		/// <summary>
		/// Each label field in this region is assigned only in the constructor and read through a
		/// getter-only property, so its text stays fixed for the life of the instance.
		/// </summary>
		private string scenario;
		public string Scenario
		{
			get {return scenario;}
		}
		
		private string treatments;
		public string Treatments
		{
			get {return treatments;}
		}
        
		private string loops;
		public string Loops
		{
			get {return loops;}
		}
        
		private string variables;
		public string Variables
		{
			get {return variables;}
		}
        
		private string description;
		public string Description
		{
			get {return description;}
		}
        
		private string variable ;
		public string Variable 
		{
			get {return variable ;}
			
		}
        
		private string value;
		public string Value
		{
			get {return value;}
		}
        
		private string type;
		public string Type
		{
			get {return type;}
		}
		private string version;
		public string Version
		{
			get {return version;}
		}
		private string status;
		public string Status
		{
			get {return status;}
		}
		private string autoRefresh;
		public string AutoRefresh
		{
			get {return autoRefresh;}
		}
		private string condition;
		public string Condition
		{
			get {return condition;}
		}
		private string treatementTimeout;
		public string TreatementTimeout
		{
			get {return treatementTimeout;}
		}
		private string startTime;
		public string StartTime
		{
			get {return startTime;}
		}
		private string finishTime;
		public string FinishTime
		{
			get {return finishTime;}
		}
		private string validated ;
		public string Validated
		{
			get {return validated;}
		}		
        
		private string log; 
		public string Log
		{
			get {return log;}
		}
		private string repeatCondition;
		public string RepeatCondition
		{
			get {return repeatCondition;}
		}
		private string triggerCondition;
		public string TriggerCondition
		{
			get {return triggerCondition;}
		}
		
		private string iteration;
		public string Iteration
		{
			get {return iteration;}
		}
		private string yes;
		public string Yes
		{
			get {return yes;}
		}
		private string no;
		public string No
		{
			get {return no;}
		}

		private string properties;
		public string Properties
		{
			get {return properties;}
		}
		private string disable;
		public string Disable
		{
			get {return disable;}
		}
		private string waiting;
		public string Waiting
		{
			get {return waiting;}
		}
		private string standby;
		public string Standby
		{
			get {return standby;}
		}
		private string running;
		public string Running
		{
			get {return running;}
		}
		private string complete;
		public string Complete
		{
			get {return complete;}
		}
		private string error;
		public string Error
		{
			get {return error;}
		}
		private string pause;
		public string Pause
		{
			get {return pause;}
		}
		private string seconds;
		public string Seconds
		{
			get {return seconds;}
		}
		private string minutes;
		public string Minutes
		{
			get {return minutes;}
		}
		private string hours;
		public string Hours
		{
			get {return hours;}
		}
		private string informations;
		public string Informations
		{
			get {return informations;}
		}
		private string warnings;
		public string Warnings
		{
			get {return warnings;}
		}
		private string errors;
		public string Errors
		{
			get {return errors;}
		}
		private string noElement ;
		#endregion
		/// <summary>
		/// Reads every label through one PaseoRessourcesManager created here, and each new instance
		/// repeats all of these lookups.
		/// </summary>
		public CommonDocumentation()
		{
			PaseoRessourcesManager resman = new PaseoRessourcesManager();
	
			scenario= resman.GetRessource("Common.Info.Scenario");
			treatments= resman.GetRessource("Common.Info.Treatments");
			loops= resman.GetRessource("Common.Info.Loops");
			variables= resman.GetRessource("Common.Info.Variables");
			variable = resman.GetRessource("Common.Info.Variable");
			description= resman.GetRessource("Common.Info.Description");
			type= resman.GetRessource("Common.Info.Type");
			value= resman.GetRessource("Common.Info.Value");
			version= resman.GetRessource("Common.Info.Version");
			status= resman.GetRessource("Common.Info.Status");
			autoRefresh= resman.GetRessource("Common.Info.AutoRefresh");
			condition= resman.GetRessource("Common.Info.Condition");
			treatementTimeout= resman.GetRessource("Common.Info.TreatementTimeout");
			startTime= resman.GetRessource("Common.Info.StartTime");
			finishTime= resman.GetRessource("Common.Info.FinishTime");
			validated = resman.GetRessource("Common.Info.Validated");
			log=resman.GetRessource("Common.Info.Log");
			repeatCondition= resman.GetRessource("Common.Info.RepeatCondition");
			triggerCondition = resman.GetRessource("Common.Info.TriggerCondition");
			iteration= resman.GetRessource("Common.Info.Iteration");
			// Yes and No are read from keys under the Common.Infos prefix, while the other general
			// labels use Common.Info.
			yes= resman.GetRessource("Common.Infos.Yes");
			no= resman.GetRessource("Common.Infos.No");
			properties = resman.GetRessource("Common.Info.Properties");
			// These status labels are the values GetStatus returns, so a status shown on a
			// generated page reads the same as here.
			disable= resman.GetRessource("PaseoStatus.Disable");
			waiting= resman.GetRessource("PaseoStatus.Waiting");
			standby= resman.GetRessource("PaseoStatus.Standby");
			running= resman.GetRessource("PaseoStatus.Running");
			complete= resman.GetRessource("PaseoStatus.Complete");
			error= resman.GetRessource("PaseoStatus.Error");
			// The paused status label is taken from the process controller resources, not from
			// SysarelStatus.
			pause= resman.GetRessource("ProcessController.Info.StatusPaused");
			// Time unit words are read from the scenario designer resources and are returned by
			// GetUnit.
			seconds= resman.GetRessource("ScenarioDesigner.Info.Seconds");
			minutes= resman.GetRessource("ScenarioDesigner.Info.Minutes");
			hours= resman.GetRessource("ScenarioDesigner.Info.Hours");
			// Headings for information, warning and error messages.
			informations = resman.GetRessource("Common.Messages.Informations" );
			warnings = resman.GetRessource("Common.Messages.Warnings" );
			errors = resman.GetRessource("Common.Messages.Errors" );
			noElement = resman.GetRessource("Common.Messages.NoElement" );
			
		}
		/// <summary>
		/// Returns the text before the first dot, or the whole string when it has no dot. For
		/// example, "Counter.Value" gives "Counter", "a.b.c" gives "a", and "Counter" comes back as
		/// is. An empty string comes back empty, a leading dot gives an empty name, and a null
		/// argument throws NullReferenceException from IndexOf.
		/// </summary>
		public string ExtractNameVariable(string variable)
		{
			int pos = variable.IndexOf('.');
			string _nom ;
			if(pos == -1)
			{
				_nom = variable;
			}
			else
			{
				_nom = variable.Substring(0,pos);
			}
			return _nom;
		}
		/// <summary>
		/// Hours, Minutes and Seconds map to their localized words, and any other TimeUnit value
		/// falls back to its enum name through ToString, so an unhandled unit still prints
		/// something.
		/// </summary>
		public string GetUnit(TimeUnit unit) 
		{
			switch (unit) 
			{
				case TimeUnit.Hours:
					return hours;
				case TimeUnit.Minutes:
					return minutes;
				case TimeUnit.Seconds:
					return seconds;
				default :
					return unit.ToString ();
			}
		}		
        /// <summary>
        /// Maps each of the seven handled statuses to its localized label. Any other value,
        /// including an undefined integer cast to PaseoStatus, is returned as its enum name or
        /// number via ToString.
        /// </summary>
        public string GetStatus(PaseoStatus status)
        {
            switch (status)
            {
                case PaseoStatus.Complete:
                    return this.Complete;
                case PaseoStatus.Disable:
                    return this.Disable;
                case PaseoStatus.Error:
                    return this.Error;
                case PaseoStatus.Pause:
                    return this.Pause;
                case PaseoStatus.Running:
                    return this.Running;
                case PaseoStatus.Standby:
                    return this.Standby;
                case PaseoStatus.Waiting:
                    return this.Waiting;
                default:
                    return status.ToString();
            }
        }
		/// <summary>
		/// Matching is exact and case-sensitive: "Running" gives the Running label, but "running"
		/// or an unknown name is returned unchanged. A null status reaches the default branch and
		/// returns null.
		/// </summary>
		public string GetStatus(string status)
		{
			switch (status)
			{
				case "Complete":
					return this.Complete;
				case "Disable":
					return this.Disable;
				case "Error":
					return this.Error;
				case "Pause":
					return this.Pause;
				case "Running":
					return this.Running;
				case "Standby":
					return this.Standby;
				case "Waiting":
					return this.Waiting;
				default :
					return status;
			}
		}
	}
}
