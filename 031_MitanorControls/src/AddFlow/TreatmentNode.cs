using System;
using System.Drawing;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.Controls.AddFlow
{
	/// <summary>
	/// The flow node of a treatment. It holds the 032 Treatment it stands for: the node's text,
	/// identifier, description and place are the treatment's name, ID, description and GFX. Its
	/// trigger condition is the formula that may reference variables.
	/// </summary>
	public class TreatmentNode : UniqueNode
	{
		private Treatment treatment;

		#region Properties

		public TreatmentCondition Condition
		{
			get { return treatment.Condition; }
			set { treatment.Condition = value; }
		}

		public BreakPoint BreakPoint
		{
			get { return treatment.Breakpoint; }
			set { treatment.Breakpoint = value; }
		}

		public int Code
		{
			get { return treatment.Code; }
			set { treatment.Code = value; }
		}

		public bool Critical
		{
			get { return treatment.Critical; }
			set { treatment.Critical = value; }
		}

		public bool IsTrigger
		{
			get { return treatment.IsTrigger; }
			set { treatment.IsTrigger = value; }
		}

		public PropertyCollection Properties
		{
			get { return treatment.Properties; }
			set { treatment.Properties = value; }
		}

		public PaseoStatus Status
		{
			get { return treatment.Status; }
			set { treatment.Status = value; }
		}

		public TreatmentTimeOut TimeOut
		{
			get { return treatment.TimeOut; }
			set { treatment.TimeOut = value; }
		}

		public bool Validated
		{
			get { return treatment.Validated; }
			set { treatment.Validated = value; }
		}

		#endregion

		#region Constructors

		public TreatmentNode() : this(new Treatment())
		{
		}

		/// <summary>
		/// A treatment read from a scenario keeps its ID and, when it has one, its place.
		/// </summary>
		public TreatmentNode(Treatment treatment)
		{
			this.treatment = treatment;
			this.Text = treatment.Name;
			this.Description = treatment.Description;
			if (treatment.ID != null)
				this.UniqueIdentifierString = treatment.ID;
			if (treatment.GFX != null)
			{
				this.ImageIndex = treatment.GFX.ImageIndex;
				if (treatment.GFX.Location != null)
					this.Location = new PointF(treatment.GFX.Location.X, treatment.GFX.Location.Y);
				if (treatment.GFX.Size != null && treatment.GFX.Size.Width > 0)
					this.Size = new SizeF(treatment.GFX.Size.Width, treatment.GFX.Size.Height);
			}
		}

		#endregion

		#region Methods

		public override void UpdateVariableReferences(String oldVariableName, String newVariableName)
		{
			if (Condition != null && Condition.Formula != null)
			{
				Condition.Formula = RenameReferences(Condition.Formula, oldVariableName, newVariableName);
			}
		}

		/// <summary>
		/// The treatment as the node shows it now; its parent is the ID of the flow holding the node.
		/// The result is a copy: later edits of the node do not change it.
		/// </summary>
		public Treatment ToTreatment()
		{
			treatment.Name = this.Text;
			treatment.ID = this.UniqueIdentifierString;
			treatment.Description = this.Description;
			if (this.AddFlow is PaseoAddFlow)
				treatment.Parent = ((PaseoAddFlow)this.AddFlow).ID;
			treatment.GFX = new TreatmentGFX();
			treatment.GFX.ImageIndex = this.ImageIndex;
			treatment.GFX.Location = new TreatmentLocation(this.Location);
			treatment.GFX.Size = new TreatmentSize();
			treatment.GFX.Size.Width = this.Size.Width;
			treatment.GFX.Size.Height = this.Size.Height;
			return (Treatment)treatment.Clone();
		}

		/// <summary>
		/// Like the other nodes' clones, the copy keeps the same unique identifier and place. The
		/// timeout, which Treatment.Clone shares, gets its own copy.
		/// </summary>
		public object Clone()
		{
			TreatmentNode copy = new TreatmentNode(this.ToTreatment());
			copy.TimeOut = new TreatmentTimeOut();
			copy.TimeOut.DelayValue = this.TimeOut.DelayValue;
			copy.TimeOut.DelayUnit = this.TimeOut.DelayUnit;
			copy.Image = this.Image;
			return copy;
		}

		#endregion
	}
}
