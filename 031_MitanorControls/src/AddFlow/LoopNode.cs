/*
 * Represents a loop step as a node on a Lassalle.Flow diagram, drawn by its owner as a blue
 * ellipse, and holds a trigger condition, a repeat condition and a PaseoStatus. The constructors
 * set the look and a 90 by 80 size, then precompute a ring of points and a running index for
 * drawing. UpdateVariableReferences rewrites both condition formulas through the inherited
 * RenameReferences. Clone builds a separate copy of the node, and ToLoop flattens the node into a
 * Loop object that carries its layout data in GFX.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Xml.Serialization;
using Lassalle.Flow;
using Mitanor.Controls.Toolbox;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.Controls.AddFlow
{
	public sealed class LoopNode : UniqueNode
	{
		#region Constants

		public const float DEFAULT_HEIGHT = 80;
		public const float DEFAULT_WIDTH = 90;
		public const float IMAGE_WIDTH	= 48;
		public const float IMAGE_HEIGHT	= 48;
		public	const int DRAW_OFFSET = -10;
		#endregion

		#region Variables

		private LoopCondition		triggerCondition;
		private LoopCondition		repeatCondition;
		private PaseoStatus			status;

		#endregion  

		#region Constructors

		public LoopNode() : this(String.Empty, null)
		{
		}

		public LoopNode(string name) : this(name, null)
		{
		}

		public LoopNode(string name, string guid)
		{
			OwnerDraw		= true;
			DrawColor		= Color.Blue;
			DrawWidth		= 1;
			Transparent	= true; 
			Shape.Style	= ShapeStyle.Ellipse;

			Size		= new SizeF(DEFAULT_WIDTH, DEFAULT_HEIGHT);
			// Points come from the default 90 by 80 size shifted by DRAW_OFFSET and are computed
			// only here, so later Size changes do not rebuild them in this class.
			pointsToDraw	= Mitanor.Controls.Toolbox.Circle.ComputeCirclePoints(Size.ToSize(), DRAW_OFFSET);
			nextPointIndex	= 0;

			triggerCondition	= new LoopCondition();
			repeatCondition		= new LoopCondition();

			Text	= name;
			
			// A null guid leaves the identifier as the base class set it; the parameterless and
			// one-argument constructors always pass null.
			if(guid != null)
				this.UniqueIdentifierString = guid;

		}

		#endregion
		#region Public Properties

		public LoopCondition TriggerCondition
		{
			get { return triggerCondition;}
			set	{ triggerCondition = value;}
		}

		public LoopCondition RepeatCondition
		{
			get { return repeatCondition; }
			set { repeatCondition = value; }
		}

		public PaseoStatus	Status
		{
			get				{ return status;	}
			set				{ status = value;	}
		}

		private ArrayList pointsToDraw;
		public ArrayList PointsToDraw 
		{
			get	{ return pointsToDraw; }
			set	{ pointsToDraw = value; }
		}

		private int nextPointIndex;
		/// <summary>
		/// Index into PointsToDraw; this class only ever sets it to 0.
		/// </summary>
		public int NextPointIndex 
		{
			get { return nextPointIndex; }
			set { nextPointIndex = value ;}
		}

		#endregion 

		#region Public Methods

		public override void UpdateVariableReferences(string oldVariableName, string newVariableName)
		{
			// Whole references only, @Name.Iteration@ among them.
			triggerCondition.Formula = RenameReferences(triggerCondition.Formula, oldVariableName, newVariableName);
			repeatCondition.Formula = RenameReferences(repeatCondition.Formula, oldVariableName, newVariableName);

		}

		public object Clone()
		{
			// The copy keeps the same unique identifier and gets its own copies of the two
			// conditions. Status is not carried over.
			LoopNode		tmpNode	= new LoopNode(Text, UniqueIdentifierString);
			tmpNode.TriggerCondition	= (LoopCondition)TriggerCondition.Clone();
			tmpNode.RepeatCondition		= (LoopCondition)RepeatCondition.Clone();

			return tmpNode;
		}

		public Loop ToLoop()
		{
			Loop aux	= new Loop();

			aux.GFX									= new	LoopGFX();
			aux.GFX.ImageIndex	= this.ImageIndex;
			aux.GFX.Location		= new LoopLocation(this.Location); 
			aux.GFX.Size				= new LoopSize(this.Size);

			aux.ID									= this.UniqueIdentifierString;
			// A converted loop always starts at iteration 0.
			aux.Iteration						= 0;
			aux.Name								= this.Text;
			// Parent stays unset when the node is not hosted on a PaseoAddFlow.
			if(this.AddFlow != null && this.AddFlow is PaseoAddFlow)
				aux.Parent						= ((PaseoAddFlow)this.AddFlow).ID;
			aux.RepeatCondition			= this.RepeatCondition;
			aux.TriggerCondition		= this.TriggerCondition;
			aux.Status							= this.status;
			aux.Description					= this.Description;

			return aux;
		}

		#endregion 
	}
}
