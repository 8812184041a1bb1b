/*
 * Draws a note on a Lassalle AddFlow diagram as a UniqueNode whose colour follows its NoteType,
 * and converts it into a Note object for storage. The three shorter constructors chain into the
 * four-argument one. That constructor sets the look, stops links being drawn to or from the note,
 * and calls SetDrawColor. The Type setter calls SetDrawColor again, so the colour keeps up with
 * the type. Hiding a note also hides its non-rigid links, and Clone and ToNote both copy the type,
 * text, link target and identifier.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Lassalle.Flow;

using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.Controls.AddFlow
{
	public sealed class NoteNode : UniqueNode
	{
		#region Constants
		/// <summary>
		/// These hide the 50 by 50 defaults of UniqueNode, so a new note is 65 wide and 50 high.
		/// </summary>
		public new const float DEFAULT_HEIGHT		= 50;
		public new const float DEFAULT_WIDTH		= 65;
		#endregion
		
		#region Members
		private NoteType type;
		private String linkTargetID;
		#endregion
		
		#region Overrides and properties

		public new Boolean Hidden
		{
			get { return base.Hidden; }
			set
			{
				base.Hidden = value;
				// If we hide the note, we have to hide its first link as well.
				// This link goes to the LoopNode or TreatmentNode
				if (this.Links != null)
				{
					foreach(Link link in this.Links)
					{
						// Every non-rigid link is hidden or shown along with the note; rigid links
						// are left as they are.
						if (!link.Rigid)
						{
							link.Hidden = value;
						}
					}
				}
			}
		}

		public NoteType Type
		{
			get { return type; }
			set
			{
				type = value;
				this.SetDrawColor();
			}
		}

		public String LinkTargetID
		{
			get 
			{ return linkTargetID; }
			set 
			{ linkTargetID = value; }
		}

		#endregion

		#region Constructors

		public NoteNode() : this(NoteType.System, String.Empty, null, null)
		{
		}

		public NoteNode(NoteType type) : this (type, String.Empty, null, null)
		{
		}

		public NoteNode(NoteType type, String label) : this(type, label, null, null)
		{
		}

		/// <summary>
		/// A null guid keeps the identifier that UniqueNode generated; any other value is parsed as
		/// a Guid string.
		/// </summary>
		public NoteNode(NoteType type, String label, 
			String targetID, String guid)
		{
			// Default properties
			this.Alignment = Alignment.CenterMIDDLE;
			this.ImagePosition = ImagePosition.NorthEast;
			this.FillColor = Color.White;
			this.Gradient = true;
			this.GradientMode = LinearGradientMode.BackwardDiagonal;
			this.Shape.Style = ShapeStyle.Note;
			this.Shadow = new Shadow
				(ShadowStyle.RightBottom, Color.Silver, new Size(2,2));
			this.Size = new SizeF(NoteNode.DEFAULT_WIDTH, NoteNode.DEFAULT_HEIGHT);
			this.InLinkable = false;
			this.OutLinkable = false;

			this.type = type;
			this.Text = label;
			this.linkTargetID = targetID;
			if (guid != null)
			{
				this.UniqueIdentifierString = guid;
			}
			this.SetDrawColor();
		}

		#endregion;
		
		#region Methods

		/// <summary>
		/// The gradient colour and the outline both get the type colour, so with Gradient on, the
		/// fill blends from white to it; any unlisted type falls to light blue.
		/// </summary>
		private void SetDrawColor()
		{
			Color drawColor;
			switch (this.type)
			{
				case NoteType.Input :
					drawColor = Color.Gainsboro;
					break;
				case NoteType.Output :
					drawColor = Color.Salmon;
					break;
				case NoteType.Label :
					drawColor = Color.Orange;
					break;
				case NoteType.System :
				default :
					drawColor = Color.LightBlue;
					break;
			}
			this.GradientColor = drawColor;
			this.DrawColor = drawColor;
		}

		public override void UpdateVariableReferences(String oldVariableName, String newVariableName)
		{
			// No implementation necessary, the Note Node doesn't have any embedded variable reference.
		}

		
		// Clone the node
		public object Clone()
		{
			// The copy keeps this note's identifier string, so the original and the clone share
			// one ID.
			NoteNode newNote =  new NoteNode(this.Type, this.Text, this.LinkTargetID, this.UniqueIdentifierString);
			newNote.LinkTargetID = this.LinkTargetID;
			newNote.Hidden = this.Hidden;
			return newNote;
		}

		// Convert the node into a Note object
		public Note ToNote()
		{
			Note note = new Note();
			note.GFX.Location = new NoteLocation(this.Location);
			note.GFX.Size = new NoteSize(this.Size);
			note.ID = this.UniqueIdentifierString;
			note.Label = this.Text;
            note.LinkedTo = this.linkTargetID;
			note.Type = this.Type;
			return note;
		}

		#endregion
	}
}
