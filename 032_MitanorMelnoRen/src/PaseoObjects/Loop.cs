using System;
using System.Collections;
using System.Xml.Serialization;

namespace Mitanor.MelnoRen.PaseoObjects
{
	/// <summary>
	/// Scenario loop part, serialized to XML by XmlSerializer. Every public property except
	/// PreviousTriggeredStatus is written to and read back from the file.
	/// </summary>
	public sealed class Loop: ICloneable
	{
		private string name;
		private string description;
		private PaseoStatus status;
		private string id;
		private string parent;
		private int iteration;
		private LoopCondition triggerCondition;
		private LoopCondition repeatCondition;
		/// <summary>
		/// Untyped list, so XmlArrayItem on Targets declares LoopTarget as its element type for
		/// serialization.
		/// </summary>
		private ArrayList targets;
		private LoopGFX gfx;
		private bool previousTriggeredStatus;

		#region Properties

		/// <summary>
		/// Loop's name.
		/// </summary>
		[XmlAttribute("name")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Loop's description
		/// </summary>
		[XmlElement("Description")]
		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// Loop's status
		/// </summary>
		[XmlAttribute("status")]
		public PaseoStatus Status
		{
			get { return status; }
			set { status = value; }
		}

		/// <summary>
		/// Unique loop's identifier
		/// </summary>
		[XmlElement("LoopID")]
		public string ID
		{	
			get{ return id; }
			set { id = value; }
		}

		/// <summary>
		/// Unique identifier of the parent part (scenario, treatment, loop)
		/// </summary>
		[XmlElement("LoopParent")]
		public string Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		/// <summary>
		/// Trigger condition formula
		/// </summary>
		[XmlElement("LoopTriggerCondition")]
		public LoopCondition TriggerCondition
		{
			get { return triggerCondition; }
			set { triggerCondition = value; }
		}
		
		/// <summary>
		/// Repeat condition formula
		/// </summary>
		[XmlElement("LoopRepeatCondition")]
		public LoopCondition RepeatCondition
		{
			get { return repeatCondition; }
			set { repeatCondition = value; }
		}

		/// <summary>
		/// Current iteration's number of the loop (0=first)
		/// </summary>
		[XmlElement("LoopIteration")]
		public int Iteration
		{
			get { return iteration; }
			set { iteration = value; }
		}

		/// <summary>
		/// Loopable items list
		/// </summary>
		[XmlArray("LoopTargets")]      
		[XmlArrayItem("LoopTarget", typeof(LoopTarget))]
		public ArrayList Targets
		{
			get { return targets; }
			set { targets = value; }
		}
		
		/// <summary>
		/// Loop's graphic properties
		/// </summary>
		[XmlElement("LoopGFX")]
		public LoopGFX GFX
		{
			get { return gfx; }
			set { gfx = value; }
		}

		/// <summary>
		/// Previously saved condition state
		/// </summary>
		[XmlIgnore]
		public bool PreviousTriggeredStatus
		{
			get { return previousTriggeredStatus; }
			set { previousTriggeredStatus = value; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Targets and both conditions are never null on a new instance, so deserialization and
		/// Clone can rely on them.
		/// </summary>
		public Loop()
		{
			this.targets = new ArrayList();
			this.triggerCondition = new LoopCondition();
			this.repeatCondition = new LoopCondition();
		}
		#endregion

		#region Methods

		/// <summary>
		/// Clone this instance of Loop
		/// </summary>
		/// <returns>Loop clone</returns>
		public object Clone()
		{
			// Run state (iteration and previous trigger status) is reset, while identity and
			// layout are copied.
			Loop l = new Loop();
			l.description = this.description;
			// The GFX reference is shared with the source, not copied.
			l.gfx = this.gfx;
			l.id = this.id;
			l.iteration = 0; // As the loop is intact !
			l.name = this.name;
			l.parent = this.parent;
			l.previousTriggeredStatus = false; // As the loop is intact !
			// Both conditions are cloned, so editing the copy's formulas leaves the source
			// untouched.
			l.repeatCondition = (LoopCondition)this.repeatCondition.Clone();
			l.status = this.status;
			// The same Targets list instance is shared with the source loop, so adding or removing
			// targets on either one affects both.
			l.targets = this.targets;
			l.triggerCondition = (LoopCondition)this.triggerCondition.Clone();
			return l;
		}
		#endregion
	}
}
