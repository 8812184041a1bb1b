using System;
using System.Drawing;
using System.Text.RegularExpressions;
using Lassalle.Flow;

namespace Mitanor.Controls.AddFlow
{
	public abstract class UniqueNode : Node
	{

		#region Constants

		public const float DEFAULT_HEIGHT	= 50;
		public const float DEFAULT_WIDTH	= 50;

		#endregion

		#region Members

		private Guid		uniqueId;
		
		private Guid		parentId;

		private Image		image;

		private String		description;

		#endregion

		#region Properties

		public String Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// This property determines if this UniqueNode is
		/// hidden.
		/// If true the node and its links are hidden.
		/// </summary>
		public new Boolean Hidden
		{
			get 
			{ return base.Hidden; }
			set
			{
				base.Hidden = value;
				// Hidden nodes are also made unselectable, and become selectable again when shown.
				base.Selectable = !value;
				// Only treatment and loop nodes carry dependent links that follow their
				// visibility.
				if (this is TreatmentNode || this is LoopNode)
				{
					if (this.Links != null)
					{
						foreach(Link link in this.Links)
						{
							// A rigid link to a note drags the note along, so hiding the node
							// hides its attached note too.
							if (link.Rigid && link.Dst is NoteNode)
							{
								link.Dst.Hidden = value;
							}
							// If the link is a definition link, we hide it if its LoopNode
							// or its TreatmentNode are hidden.
							// Else we just assign the new Hidden boolean value.
							else if (link.Tag is PaseoDefLink)
							{
								// A definition link stays visible only while both ends are
								// visible, so showing one end does not reveal a link whose other
								// end is still hidden.
								link.Hidden = link.Org.Hidden || link.Dst.Hidden;
							}
							else
							{
								link.Hidden = value;
							}

						}
					}
				}
			}
		}

		public Image Image
		{
			get
			{ return image; }
			set
			{ image = value; }
		}

		public Guid ParentIdentifierGuid
		{
			get { return parentId; }
			set { parentId = value; }
		}

		/// <summary>
		/// This property is used to define the parent node with a string format.
		/// When defining the parent node, we assign a guid to it.
		/// This property allows us to use the guid of the parent to define the 
		/// UniqueIdentifier.
		/// </summary>
		public String ParentIdentifierString
		{
			get
			{ return parentId.ToString(); }
			set
			{ 
				// Null resets the parent to Guid.Empty; a string that is not a GUID makes the Guid
				// constructor throw.
				if (value!=null)
				{
					parentId = new Guid(value); 
					return;
				}
				else
				{
					parentId = Guid.Empty;
					return;
				}
			}
		}

		/// <summary>
		/// Useful when using the UniqueIdentifier for Def Link Management
		/// </summary>
		public Guid UniqueIdentifierGuid
		{
			get { return uniqueId; }
			set { uniqueId = value; }
		}

		public String UniqueIdentifierString
		{
			get 
			{ return uniqueId.ToString(); }
			set 
			{ 
				// Null clears the identifier to Guid.Empty; a malformed string throws from the
				// Guid constructor.
				if (value != null)
				{
					uniqueId = new Guid(value);
					return;
				}
				else
				{
					uniqueId = Guid.Empty;
					return;
				}
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Every node gets a fresh GUID, which callers may later overwrite through the identifier
		/// setters.
		/// </summary>
		public UniqueNode() : base()
		{
			// Set Node unique identifier.
			this.uniqueId = System.Guid.NewGuid();

			this.Size = new SizeF(
				UniqueNode.DEFAULT_WIDTH, 
				UniqueNode.DEFAULT_HEIGHT);

		}

		#endregion

		#region Methods

		public abstract void UpdateVariableReferences(String oldVariableName, String newVariableName);

		/// <summary>
		/// The formula with its whole references to oldName, @oldName@ and @oldName.Property@,
		/// renamed; a longer name that holds oldName is left alone.
		/// </summary>
		internal static string RenameReferences(string formula, string oldName, string newName)
		{
			return Regex.Replace(formula, "@" + Regex.Escape(oldName) + @"(?=(\.\w+)?@)", "@" + newName.Replace("$", "$$"));
		}

		#endregion
	}
}
