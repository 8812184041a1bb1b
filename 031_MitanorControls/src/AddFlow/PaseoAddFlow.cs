using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.ButtonBar;
using Lassalle.Flow;
using Mitanor.Controls.Toolbox;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.SettingsObjects;
using Mitanor.MelnoRen.ToolBox;

namespace Mitanor.Controls.AddFlow
{
	/// <summary>
	/// The flow control of one scenario view; ID identifies the flow (a loop's nodes live in the
	/// flow whose ID is the loop's Parent). Nodes are added from the designer's bars (double-click
	/// or drop) or from a loaded scenario; links drawn by the user take the current link model.
	/// </summary>
	public class PaseoAddFlow : Lassalle.Flow.AddFlow
	{
		#region Constants

		public const float SPACE_VALUE = 20;

		#endregion

		#region Variables

		private string id;
		private Preferences preferences;
		private ScenarioViewMode scenarioView;
		private PaseoDefLink currentDefLink;
		private bool hideNoteNodes;
		private bool showLinkFormulas;
		private int zoomLevel = 100;

		#endregion

		#region Events

		public event UniqueNodeEventHandler AfterAddTreatmentNode;
		public event UniqueNodeEventHandler AfterAddLoopNode;

		#endregion

		#region Properties

		public string ID
		{
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// The master diagram is the scenario's top level; the others are loop diagrams.
		/// </summary>
		public bool IsMaster
		{
			get { return this is MasterAddFlow; }
		}

		/// <summary>
		/// Setting the preferences applies their back colour (master or loop), grid, font and zoom.
		/// </summary>
		public Preferences Preferences
		{
			get { return preferences; }
			set
			{
				preferences = value;
				if (value == null)
					return;
				this.BackColor = this.IsMaster ? value.AddFlowBackColor : value.LoopFlowBackColor;
				this.ShowGrid = value.AddFlowShowGrid;
				this.GridStyle = (GridStyle)(int)value.AddFlowGridStyle;
				this.Font = value.GetFont();
				this.ZoomLevel = value.ZoomLevel;
			}
		}

		/// <summary>
		/// Only the design view accepts drops and new links.
		/// </summary>
		public ScenarioViewMode ScenarioView
		{
			get { return scenarioView; }
			set
			{
				scenarioView = value;
				this.AllowDrop = value == ScenarioViewMode.Design;
			}
		}

		/// <summary>
		/// The link model links drawn by the user are made from (each link gets its own copy).
		/// </summary>
		public PaseoDefLink CurrentDefLink
		{
			get { return currentDefLink; }
			set { currentDefLink = value; }
		}

		public bool HideNoteNodes
		{
			get { return hideNoteNodes; }
			set
			{
				hideNoteNodes = value;
				foreach (Node node in this.Nodes)
				{
					if (node is NoteNode)
						((NoteNode)node).Hidden = value;
				}
			}
		}

		/// <summary>
		/// Whether the links show their formula as their text.
		/// </summary>
		public bool ShowLinkFormulas
		{
			get { return showLinkFormulas; }
			set
			{
				showLinkFormulas = value;
				foreach (Link link in this.AllLinks())
					SetLinkText(link, value);
			}
		}

		/// <summary>
		/// Zoom in percent (100 is actual size).
		/// </summary>
		public int ZoomLevel
		{
			get { return zoomLevel; }
			set
			{
				zoomLevel = value > 0 ? value : 100;
				this.Zoom.X = zoomLevel / 100f;
				this.Zoom.Y = zoomLevel / 100f;
			}
		}

		/// <summary>
		/// The node with this unique identifier, or null.
		/// </summary>
		public UniqueNode this[string uniqueId]
		{
			get
			{
				foreach (Node node in this.Nodes)
				{
					if (node is UniqueNode && ((UniqueNode)node).UniqueIdentifierString == uniqueId)
						return (UniqueNode)node;
				}
				return null;
			}
		}

		#endregion

		#region Constructors

		public PaseoAddFlow()
		{
			this.id = Guid.NewGuid().ToString();
			// Nodes come from the designer's bars only; a drag on the background selects.
			this.CanDrawNode = false;
			this.CanReflexLink = false;
			this.ScenarioView = ScenarioViewMode.Design;
		}

		#endregion

		#region Adding items

		/// <summary>
		/// A treatment node for a wrapper of the wrappers bar (Key = wrapper code, Tag = is a trigger).
		/// </summary>
		public TreatmentNode AddTreatmentNode(ButtonBarItem item)
		{
			return AddTreatmentNode(item, this.NextLocation());
		}

		private TreatmentNode AddTreatmentNode(ButtonBarItem item, PointF location)
		{
			TreatmentNode node = new TreatmentNode(new Treatment(item.Text));
			node.Code = Convert.ToInt32(item.Key);
			node.IsTrigger = item.Tag is bool && (bool)item.Tag;
			node.Status = this.IsMaster ? PaseoStatus.Standby : PaseoStatus.Waiting;
			node.Image = item.Image;
			node.Location = location;
			return AddTreatmentNode(node);
		}

		/// <summary>
		/// A treatment node for a treatment of a scenario (one never placed goes below the others).
		/// </summary>
		public TreatmentNode AddTreatmentNode(Treatment treatment)
		{
			TreatmentNode node = new TreatmentNode(treatment);
			if (treatment.GFX == null)
				node.Location = this.NextLocation();
			return AddTreatmentNode(node);
		}

		private TreatmentNode AddTreatmentNode(TreatmentNode node)
		{
			this.Nodes.Add(node);
			if (AfterAddTreatmentNode != null)
				AfterAddTreatmentNode(this, new UniqueNodeEventArgs(node));
			return node;
		}

		/// <summary>
		/// A loop node for a loop of a scenario (a loop without ID gets the node's new one).
		/// </summary>
		public LoopNode AddLoopNode(Loop loop)
		{
			LoopNode node = new LoopNode(loop.Name, loop.ID);
			node.TriggerCondition = loop.TriggerCondition;
			node.RepeatCondition = loop.RepeatCondition;
			node.Status = loop.Status;
			node.Description = loop.Description;
			if (loop.GFX != null)
			{
				node.ImageIndex = loop.GFX.ImageIndex;
				if (loop.GFX.Location != null)
					node.Location = new PointF(loop.GFX.Location.X, loop.GFX.Location.Y);
			}
			else
				node.Location = this.NextLocation();
			return AddLoopNode(node);
		}

		private LoopNode AddLoopNode(LoopNode node)
		{
			this.Nodes.Add(node);
			if (AfterAddLoopNode != null)
				AfterAddLoopNode(this, new UniqueNodeEventArgs(node));
			return node;
		}

		/// <summary>
		/// A note, tied by a rigid link to the node it describes (when there is one): the note moves
		/// and hides with it. A note without a place is put beside that node.
		/// </summary>
		public NoteNode AddNoteNode(UniqueNode target, Note note)
		{
			NoteNode node = new NoteNode(note.Type, note.Label, target == null ? null : target.UniqueIdentifierString, note.ID);
			if (note.GFX != null && note.GFX.Location != null)
				node.Location = new PointF(note.GFX.Location.X, note.GFX.Location.Y);
			else if (target != null)
				node.Location = new PointF(target.Location.X + target.Size.Width + SPACE_VALUE, target.Location.Y);
			else
				node.Location = this.NextLocation();
			if (note.GFX != null && note.GFX.Size != null && note.GFX.Size.Width > 0)
				node.Size = new SizeF(note.GFX.Size.Width, note.GFX.Size.Height);
			return AddNoteNode(target, node);
		}

		private NoteNode AddNoteNode(UniqueNode target, NoteNode node)
		{
			this.Nodes.Add(node);
			if (target != null)
			{
				Link link = base.AddLink(target, node);
				link.Rigid = true;
				link.DrawColor = node.DrawColor;
			}
			node.Hidden = this.hideNoteNodes;
			return node;
		}

		/// <summary>
		/// A link drawn from a link model (the caller gives the model its own copy). The link shows
		/// its text, or its formula when the formulas are shown.
		/// </summary>
		public Link AddLink(Item org, Item dst, string text, PaseoDefLink defLink)
		{
			Link link = base.AddLink((Node)org, (Node)dst);
			SetDefLink(link, defLink, text);
			return link;
		}

		private void SetDefLink(Link link, PaseoDefLink defLink, string text)
		{
			defLink.ComputeFormula(link.Org.Text);
			link.Tag = defLink;
			link.DrawColor = defLink.DrawColor;
			link.DrawWidth = defLink.DrawWidth;
			link.Text = text;
			if (this.showLinkFormulas)
				SetLinkText(link, true);
		}

		/// <summary>
		/// A link the user has drawn takes a copy of the current link model, and the destination's
		/// condition follows its incoming links. No link can be drawn in the monitor view.
		/// </summary>
		protected override void OnAfterAddLink(ItemEventArgs e)
		{
			Link link = (Link)e.Item;
			if (this.scenarioView != ScenarioViewMode.Design || !(link.Dst is UniqueNode) || link.Dst is NoteNode)
			{
				link.Remove();
				return;
			}
			PaseoDefLink defLink = this.currentDefLink != null ? (PaseoDefLink)this.currentDefLink.Clone() : new PaseoDefLink(LinkModelType.None, string.Empty);
			SetDefLink(link, defLink, string.Empty);
			ComputeCondition(link.Dst);
			base.OnAfterAddLink(e);
		}

		/// <summary>
		/// Drops from the designer's bars: a wrapper gives a treatment, a loop model a loop, a note
		/// type a note tied to the node under the mouse.
		/// </summary>
		protected override void OnDragOver(DragEventArgs drgevent)
		{
			base.OnDragOver(drgevent);
			drgevent.Effect = this.scenarioView == ScenarioViewMode.Design && drgevent.Data.GetDataPresent(typeof(ButtonBarItem)) ? DragDropEffects.Copy : DragDropEffects.None;
		}

		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			base.OnDragDrop(drgevent);
			ButtonBarItem item = drgevent.Data.GetData(typeof(ButtonBarItem)) as ButtonBarItem;
			if (item == null || this.scenarioView != ScenarioViewMode.Design)
				return;
			Point p = this.PointToClient(new Point(drgevent.X, drgevent.Y));
			PointF location = new PointF((p.X - this.AutoScrollPosition.X) / this.Zoom.X, (p.Y - this.AutoScrollPosition.Y) / this.Zoom.Y);
			if (item.TagString == PaseoDragItemType.Treatment.ToString())
				AddTreatmentNode(item, location);
			else if (item.TagString == PaseoDragItemType.LoopNode.ToString())
			{
				LoopNode node = new LoopNode(item.Text);
				node.Status = this.IsMaster ? PaseoStatus.Standby : PaseoStatus.Waiting;
				node.Location = location;
				AddLoopNode(node);
			}
			else if (item.TagString == PaseoDragItemType.NoteNode.ToString() && item.Tag is NoteType)
			{
				UniqueNode target = null;
				foreach (Node node in this.Nodes)
				{
					if (node is UniqueNode && !(node is NoteNode) && new RectangleF(node.Location, node.Size).Contains(location))
						target = (UniqueNode)node;
				}
				NoteNode note = new NoteNode((NoteType)item.Tag, item.Text, target == null ? null : target.UniqueIdentifierString, null);
				note.Location = location;
				AddNoteNode(target, note);
			}
			this.Focus();
		}

		/// <summary>
		/// Below the lowest node, at the left.
		/// </summary>
		private PointF NextLocation()
		{
			float y = 0;
			foreach (Node node in this.Nodes)
				y = Math.Max(y, node.Location.Y + node.Size.Height);
			return new PointF(SPACE_VALUE, y + SPACE_VALUE);
		}

		#endregion

		#region Conditions and formulas

		/// <summary>
		/// A treatment's condition (a loop's trigger condition) that the user has not edited is the
		/// AND of the formulas of its incoming links, each computed for its origin's current name.
		/// </summary>
		protected internal void ComputeCondition(Node node)
		{
			Condition condition = node is TreatmentNode ? (Condition)((TreatmentNode)node).Condition
				: node is LoopNode ? ((LoopNode)node).TriggerCondition : null;
			if (condition == null || condition.Edited)
				return;
			string formula = string.Empty;
			foreach (Link link in node.InLinks)
			{
				PaseoDefLink defLink = link.Tag as PaseoDefLink;
				if (defLink == null)
					continue;
				defLink.ComputeFormula(link.Org.Text);
				if (defLink.Formula != string.Empty)
					formula = FormulaManipulation.AppendFormula(formula, defLink.Formula);
			}
			condition.Formula = formula;
		}

		/// <summary>
		/// Renames a variable in the conditions of the nodes and in the link models of this flow.
		/// </summary>
		public virtual void ApplyVariableNewName(string oldName, string newName)
		{
			foreach (Node node in this.Nodes)
			{
				if (node is UniqueNode)
					((UniqueNode)node).UpdateVariableReferences(oldName, newName);
			}
			foreach (Link link in this.AllLinks())
			{
				PaseoDefLink defLink = (PaseoDefLink)link.Tag;
				if (defLink.PatternFormula != null)
					defLink.PatternFormula = UniqueNode.RenameReferences(defLink.PatternFormula, oldName, newName);
				defLink.ComputeFormula(link.Org.Text);
				SetLinkText(link, this.showLinkFormulas);
			}
			this.Invalidate();
		}

		public void SetSelectedLinksFormulasVisible(bool visible)
		{
			foreach (Item item in this.SelectedItems)
			{
				if (item is Link && item.Tag is PaseoDefLink)
					SetLinkText((Link)item, visible);
			}
		}

		private static void SetLinkText(Link link, bool showFormula)
		{
			link.Text = showFormula ? ((PaseoDefLink)link.Tag).Formula : string.Empty;
		}

		/// <summary>
		/// The links of this flow made from a link model (notes' links are left out).
		/// </summary>
		protected ArrayList AllLinks()
		{
			ArrayList links = new ArrayList();
			foreach (Node node in this.Nodes)
			{
				foreach (Link link in node.Links)
				{
					if (link.Org == node && link.Tag is PaseoDefLink)
						links.Add(link);
				}
			}
			return links;
		}

		#endregion

		#region Clipboard

		/// <summary>
		/// Copies of the selected nodes, followed by the links between them (PaseoClipboardLink).
		/// </summary>
		public ArrayList Copy()
		{
			ArrayList copied = new ArrayList();
			ArrayList ids = new ArrayList();
			foreach (Item item in this.SelectedItems)
			{
				if (item is UniqueNode)
				{
					copied.Add(CloneNode((UniqueNode)item));
					ids.Add(((UniqueNode)item).UniqueIdentifierString);
				}
			}
			foreach (Link link in this.AllLinks())
			{
				PaseoClipboardLink copiedLink = new PaseoClipboardLink(link);
				if (ids.Contains(copiedLink.OriginalLinkOrg) && ids.Contains(copiedLink.OriginalLinkDst))
				{
					copiedLink.Tag = ((PaseoDefLink)link.Tag).Clone();
					copied.Add(copiedLink);
				}
			}
			return copied;
		}

		public ArrayList Cut()
		{
			ArrayList copied = this.Copy();
			this.DeleteSelectedItems();
			return copied;
		}

		/// <summary>
		/// Adds a copy of each copied node, with a new identifier, a name not used in this flow and
		/// a place a little further, then the links between them; the pasted items are selected.
		/// </summary>
		public void Paste(PaseoClipboard clipboard)
		{
			Hashtable pasted = new Hashtable();
			DuplicateFileNamesManager names = new DuplicateFileNamesManager("{1} {0}");
			foreach (Node node in this.Nodes)
				names.DeclareFileName(node.Text);
			this.DeselectAllNodes();

			// Notes come after the nodes they may be tied to.
			ArrayList items = new ArrayList();
			foreach (object copied in clipboard.CopiedNodes)
			{
				if (copied is UniqueNode && !(copied is NoteNode))
					items.Add(copied);
			}
			foreach (object copied in clipboard.CopiedNodes)
			{
				if (copied is NoteNode || copied is PaseoClipboardLink)
					items.Add(copied);
			}
			items.AddRange(clipboard.CopiedLinks);

			foreach (object copied in items)
			{
				Item newItem = null;
				if (copied is UniqueNode)
				{
					UniqueNode node = CloneNode((UniqueNode)copied);
					pasted[node.UniqueIdentifierString] = node;
					node.UniqueIdentifierGuid = Guid.NewGuid();
					node.Location = new PointF(node.Location.X + SPACE_VALUE, node.Location.Y + SPACE_VALUE);
					if (!(node is NoteNode))
						node.Text = names.GetNewFileName(node.Text);
					if (node is TreatmentNode)
						newItem = AddTreatmentNode((TreatmentNode)node);
					else if (node is LoopNode)
						newItem = AddLoopNode((LoopNode)node);
					else
					{
						NoteNode note = (NoteNode)node;
						UniqueNode target = note.LinkTargetID == null ? null : (UniqueNode)pasted[note.LinkTargetID];
						note.LinkTargetID = target == null ? null : target.UniqueIdentifierString;
						newItem = AddNoteNode(target, note);
					}
				}
				else if (copied is PaseoClipboardLink)
				{
					PaseoClipboardLink copiedLink = (PaseoClipboardLink)copied;
					UniqueNode org = (UniqueNode)pasted[copiedLink.OriginalLinkOrg];
					UniqueNode dst = (UniqueNode)pasted[copiedLink.OriginalLinkDst];
					if (org != null && dst != null && copiedLink.Tag is PaseoDefLink)
					{
						copiedLink.NewLinkOrg = org.UniqueIdentifierString;
						copiedLink.NewLinkDst = dst.UniqueIdentifierString;
						newItem = AddLink(org, dst, copiedLink.Text, (PaseoDefLink)((PaseoDefLink)copiedLink.Tag).Clone());
					}
				}
				if (newItem != null)
					newItem.Selected = true;
			}
		}

		/// <summary>
		/// The node's own clone, with its place, size, image and description.
		/// </summary>
		private static UniqueNode CloneNode(UniqueNode node)
		{
			UniqueNode copy;
			if (node is TreatmentNode)
				copy = (UniqueNode)((TreatmentNode)node).Clone();
			else if (node is LoopNode)
				copy = (UniqueNode)((LoopNode)node).Clone();
			else
				copy = (UniqueNode)((NoteNode)node).Clone();
			copy.Location = node.Location;
			copy.Size = node.Size;
			copy.ImageIndex = node.ImageIndex;
			copy.Image = node.Image;
			copy.Description = node.Description;
			return copy;
		}

		#endregion

		#region Delete, select, hide and show

		/// <summary>
		/// Removes the selected links and nodes (a node takes its notes with it); the conditions of
		/// the nodes they led to are computed again.
		/// </summary>
		public void DeleteSelectedItems()
		{
			ArrayList destinations = new ArrayList();
			foreach (Item item in this.SelectedItems)
			{
				if (item is Link)
				{
					destinations.Add(((Link)item).Dst);
					item.Remove();
				}
				else if (item is Node)
				{
					foreach (Link link in ((Node)item).Links)
					{
						if (link.Rigid && link.Dst is NoteNode)
							link.Dst.Remove();
						else if (link.Org == item)
							destinations.Add(link.Dst);
					}
					item.Remove();
				}
			}
			foreach (Node node in destinations)
				ComputeCondition(node);
			this.SelectedItem = null;
		}

		public void DeleteAll()
		{
			foreach (Node node in this.Nodes)
				node.Remove();
			this.SelectedItem = null;
		}

		public void SelectAllNodes()
		{
			foreach (Node node in this.Nodes)
			{
				if (!node.Hidden && node.Selectable)
					node.Selected = true;
			}
		}

		public void DeselectAllNodes()
		{
			this.SelectedItem = null;
		}

		public void HideAllNodes()
		{
			foreach (Node node in this.Nodes)
				SetHidden(node, true);
		}

		/// <summary>
		/// Shows every node, but the notes while they are to be hidden.
		/// </summary>
		public void ShowAllNodes()
		{
			foreach (Node node in this.Nodes)
				SetHidden(node, node is NoteNode && this.hideNoteNodes);
		}

		private static void SetHidden(Node node, bool hidden)
		{
			if (node is NoteNode)
				((NoteNode)node).Hidden = hidden;
			else if (node is UniqueNode)
				((UniqueNode)node).Hidden = hidden;
			else
				node.Hidden = hidden;
		}

		#endregion
	}
}
