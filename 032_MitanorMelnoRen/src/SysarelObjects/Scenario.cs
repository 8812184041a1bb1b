/*
 * Holds a scenario's metadata, settings and collections of variables, treatments, properties,
 * notes, loops and graphical links, all mapped to XML. The constructor fills defaults and hooks
 * the variable collection's rename event, so renaming a variable rewrites its @name@ references in
 * every treatment condition and in both conditions of every loop. Setting Name raises
 * OnScenarioNameUpdate with the old and new names. Clone builds a new scenario, copies the scalar
 * values and clones each collection, re-hooking the rename handler through the Variables setter.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;

using Mitanor.MelnoRen.Events;

namespace Mitanor.MelnoRen.PaseoObjects
{
	/// <summary>
	/// Métadonnées décrivant le scénario
	/// </summary>
	[Serializable()]
	public sealed class Scenario : ICloneable
	{
		/// <summary>
		/// attributes
		/// </summary>
		private string name;
		private bool validated;
		private float version;
		private string description;
		private PaseoStatus status;
		private Technology technology;
		private string id;
		private string group;
		private string owner;
		private ExecutionMode selectedExecutionMode;
		private ScenarioLifeTime lifeTime;
		private ScenarioAutoRefresh autoRefresh;
		private VariableCollection variables;
		private TreatmentCollection treatments;
		private PropertyCollection properties;
		private NoteCollection notes;
		private LoopCollection loops;
		private LinkGraphicalType linksStyle;
		private ArrayList links;
		private NavigationView navigationView;

		/// <summary>
		/// events
		/// </summary>
		public delegate void UpdateScenarioName(object sender, UpdateScenarioEventArgs e); 
		/// <summary>
		/// Raised by the Name setter after the new name is stored, so handlers reading Name already
		/// see the new value.
		/// </summary>
		public event UpdateScenarioName OnScenarioNameUpdate;

		/// <summary>
		/// properties
		/// </summary>
		[XmlAttribute("name")]
		public string Name
		{
			get
			{
				return this.name;
			}

			set
			{
				// The arguments are built before the assignment so they still hold the previous
				// name, for example "undefined" then "Main" for a new scenario; the event fires
				// even when the value is unchanged.
				UpdateScenarioEventArgs eventArgs = new UpdateScenarioEventArgs(this.name, value);

				this.name = value;

				if (this.OnScenarioNameUpdate != null)
				{
					this.OnScenarioNameUpdate(this, eventArgs);
				}
			}
		}

		[XmlAttribute("validated")]
		public bool Validated
		{
			get
			{
				return this.validated;
			}
			set
			{
				this.validated = value;
			}
		}

		[XmlAttribute("version")]
		public float Version
		{
			get
			{
				return this.version;
			}
			set
			{
				this.version = value;
			}
		}

		
		[XmlElement("Description")]
		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		[XmlAttribute("status")]
		public PaseoStatus Status
		{
			get
			{
				return this.status;
			}
			set
			{
				this.status = value;
			}
		}

		
		[XmlElement("Technology")]
		public Technology Technology
		{
			get
			{
				return this.technology;
			}
			set
			{
				this.technology = value;
			}
		}

		[XmlElement("ScenarioID")]
		public string ID
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		[XmlElement("ScenarioGroup")]
		public string Group
		{
			get
			{
				return this.group;
			}
			set
			{
				this.group = value;
			}
		}

		[XmlElement("ScenarioOwner")]
		public string Owner
		{
			get
			{
				return this.owner;
			}
			set
			{
				this.owner = value;
			}
		}

		[XmlElement("ScenarioExecutionMode")]
		public ExecutionMode SelectedExecutionMode
		{
			get
			{
				return selectedExecutionMode;
			}
			set
			{
				this.selectedExecutionMode = value;
			}
		}

		[XmlElement("ScenarioLifeTime")]
		public ScenarioLifeTime LifeTime
		{
			get
			{
				return lifeTime;
			}
			set
			{
				this.lifeTime = value;
			}
		}

		[XmlElement("ScenarioAutoRefresh")]
		public ScenarioAutoRefresh AutoRefresh
		{
			get
			{
				return autoRefresh;
			}
			set
			{
				this.autoRefresh = value;
			}
		}

		#region Collections
		[XmlArray("Variables")]
		public VariableCollection Variables
		{
			get
			{
				return variables;
			}
			set
			{
				variables = value;
				// The handler is added unless the collection already has one, so a collection set
				// here, by the XML deserializer or by Clone, keeps the formulas in sync. A null
				// value throws.
				if (!variables.IsVariableRenamedEventHooked())
				{
					variables.OnVariableRenamed += new VariableCollection.VariableRenamedEventHandler(Scenario_OnVariableRenamed);
				}
			}
		}

		[XmlArray("Treatments")]
		public TreatmentCollection Treatments
		{
			get
			{
				return treatments;
			}
			set
			{
				treatments = value;
			}
		}

		[XmlArray("Notes")]
		public NoteCollection Notes
		{
			get
			{
				return notes;
			}
			set
			{
				notes = value;
			}
		}
		
		[XmlArray("Loops")]
		public LoopCollection Loops
		{
			get
			{
				return loops;
			}
			set
			{
				loops = value;
			}
		}


		[XmlElement("ScenarioLinksStyle")]
		public LinkGraphicalType LinksStyle
		{
			get
			{
				return linksStyle;
			}
			set
			{
				linksStyle = value;
			}
		}
		
		[XmlArray("GraphicalLinks")]
		[XmlArrayItem("GFXLink", typeof(GFXLink))]
		public ArrayList Links
		{
			get
			{
				return links;
			}
			set
			{
				links = value;
			}
		}

		[XmlArray("Properties")]
		public PropertyCollection Properties
		{
			get
			{
				return properties;
			}
			set
			{
				properties = value;
			}
		}

		[XmlElement("NavigationView")]
		public NavigationView NavigationView
		{
			get
			{
				return navigationView;
			}
			set
			{
				navigationView = value;
			}
		}
		#endregion

		/// <summary>
		/// Initialize the scenario with the default aging values
		/// </summary>
		public Scenario()
		{
			// Defaults for a new scenario; each instance gets a fresh GUID string as ID, which
			// Clone does not overwrite.
			this.name = "undefined";
			this.status = PaseoStatus.Standby;
			this.id = Guid.NewGuid().ToString();
			
			this.version = 0;

			// Auto refresh starts at 5 seconds and the life time at 0 seconds; Clone later
			// overwrites these values in place rather than replacing the objects.
			this.autoRefresh = new ScenarioAutoRefresh();
			this.autoRefresh.DelayUnit = TimeUnit.Seconds;
			this.autoRefresh.DelayValue = 5;

			this.selectedExecutionMode = ExecutionMode.Drived;

			this.lifeTime = new ScenarioLifeTime();
			this.lifeTime.DelayUnit = TimeUnit.Seconds;
			this.lifeTime.DelayValue = 0;

			this.variables = new VariableCollection();
			// Hooked here on the field directly; the Variables setter checks
			// IsVariableRenamedEventHooked so the same collection is not given the handler twice.
			this.variables.OnVariableRenamed += new VariableCollection.VariableRenamedEventHandler(Scenario_OnVariableRenamed);
			this.treatments = new TreatmentCollection();
			this.properties = new PropertyCollection();
			this.notes = new NoteCollection();
			this.loops = new LoopCollection();
			this.links = new ArrayList();
			this.linksStyle = LinkGraphicalType.Bezier;
			this.navigationView = new NavigationView();
		}

		/// <summary>
		/// Only whole references are replaced: renaming "a" to "b" changes "@a@" and leaves "@data@".
		/// Conditions whose formula does not contain the old name are left alone.
		/// </summary>
		public void Scenario_OnVariableRenamed(string oldVariableName, string newVariableName)
		{
			// Every treatment must have a non-null Condition and Formula, or this loop throws.
			// Contains is a plain substring test, so renaming "a" lets "@data@" through, but
			// Replace then finds no "@a@" and the formula is unchanged.
			foreach (Treatment t in treatments)
			{
				if (t.Condition.Formula.Contains(oldVariableName))
				{
					t.Condition.Formula = t.Condition.Formula.Replace("@" + oldVariableName + "@", "@" + newVariableName + "@");
				}
			}

			// Trigger and repeat conditions are checked separately, so a loop that uses the name
			// in both has both rewritten.
			foreach (Loop t in loops)
			{
				if (t.TriggerCondition.Formula.Contains(oldVariableName))
				{
					t.TriggerCondition.Formula = t.TriggerCondition.Formula.Replace("@" + oldVariableName + "@", "@" + newVariableName + "@");
				}
				if (t.RepeatCondition.Formula.Contains(oldVariableName))
				{
					t.RepeatCondition.Formula = t.RepeatCondition.Formula.Replace("@" + oldVariableName + "@", "@" + newVariableName + "@");
				}
			}
		}

		public object Clone()
		{
			// Starting from a new Scenario gives the copy its own default objects and a fresh
			// GUID; ID is not copied below, so the copy's ID differs from the original's.
			Scenario scenarioCopy = new Scenario();

			scenarioCopy.status = this.status;
			scenarioCopy.name = this.name;
			scenarioCopy.validated = this.validated;
			scenarioCopy.version = this.version;
			scenarioCopy.owner = this.owner;
			scenarioCopy.group = this.group;
			scenarioCopy.description = this.description;
			scenarioCopy.technology = this.technology;
			scenarioCopy.selectedExecutionMode = this.selectedExecutionMode;
			scenarioCopy.linksStyle = this.linksStyle;
			// Values are copied into the copy's own refresh and life time objects, so changing one
			// scenario's delay leaves the other alone.
			scenarioCopy.autoRefresh.DelayUnit = this.autoRefresh.DelayUnit;
			scenarioCopy.autoRefresh.DelayValue = this.autoRefresh.DelayValue;
			scenarioCopy.lifeTime.DelayUnit = this.lifeTime.DelayUnit;
			scenarioCopy.lifeTime.DelayValue = this.lifeTime.DelayValue;
			// Assigned through the property, not the field, so the setter attaches the copy's own
			// rename handler to the cloned collection when it reports none; renames in the copy
			// then rewrite the copy's conditions.
			scenarioCopy.Variables = (VariableCollection)this.Variables.Clone();
			scenarioCopy.treatments = (TreatmentCollection)this.treatments.Clone();
			scenarioCopy.properties = (PropertyCollection)this.properties.Clone();
			scenarioCopy.notes = (NoteCollection)this.notes.Clone();
			scenarioCopy.loops = (LoopCollection)this.loops.Clone();
			// ArrayList.Clone is shallow: the copy gets a new list, but both scenarios share the
			// same GFXLink objects.
			scenarioCopy.links = (ArrayList)this.links.Clone();
			scenarioCopy.navigationView = (NavigationView)this.navigationView.Clone();

			return scenarioCopy;
		}
	}
}
