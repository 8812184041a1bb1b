// Stand-in for Lassalle AddFlow (namespace Lassalle.Flow), written from the project's callers only:
// the diagram items (nodes, links), their collections and the small types they use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Lassalle.Flow
{
	/// <summary>Rectangle is the default shape; Ellipse (loop nodes) and Note (folded corner) are what the callers ask for.</summary>
	public enum ShapeStyle { Rectangle, Ellipse, Note }
	public enum Alignment { CenterMIDDLE }
	public enum ImagePosition { NorthEast }
	public enum ShadowStyle { RightBottom }
	/// <summary>Same order as the project's AddFlowGridStyle: the preferences unbox one into the other.</summary>
	public enum GridStyle { Pixels, Lines, DottedLines }
	public enum CursorSetting { DrawLink }
	public enum ScrollbarsDisplayMode { Full }

	public class Shape
	{
		public ShapeStyle Style { get; set; }
	}

	public class Shadow
	{
		public Shadow(ShadowStyle style, Color color, Size size) { Style = style; Color = color; Size = size; }
		public ShadowStyle Style { get; set; }
		public Color Color { get; set; }
		public Size Size { get; set; }
	}

	/// <summary>Zoom factors of an AddFlow; changing them rescales the view.</summary>
	public class Zoom
	{
		private readonly AddFlow owner;
		private float x = 1f, y = 1f;
		internal Zoom(AddFlow owner) { this.owner = owner; }
		public float X { get { return x; } set { x = value > 0 ? value : 1f; owner.ItemsChanged(); } }
		public float Y { get { return y; } set { y = value > 0 ? value : 1f; owner.ItemsChanged(); } }
	}

	/// <summary>Arguments of the AddFlow events: the item concerned.</summary>
	public class ItemEventArgs : EventArgs
	{
		public ItemEventArgs(Item item) { Item = item; }
		public Item Item { get; private set; }
	}

	/// <summary>Common part of nodes and links.</summary>
	public abstract class Item
	{
		internal AddFlow flow;
		private string text = string.Empty;
		private bool hidden;

		/// <summary>The control that holds the item, or null.</summary>
		public AddFlow AddFlow { get { return flow; } }
		public object Tag { get; set; }
		public Color DrawColor { get; set; } = Color.Black;
		public int DrawWidth { get; set; } = 1;
		public string Text { get { return text; } set { text = value ?? string.Empty; Invalidate(); } }
		public bool Hidden
		{
			get { return hidden; }
			set { hidden = value; if (value && flow != null) flow.SelectedItems.Remove(this); Invalidate(); }
		}

		/// <summary>Whether the item is in its AddFlow's SelectedItems; setting it adds or removes it there and raises AfterSelect.</summary>
		public bool Selected
		{
			get { return flow != null && flow.SelectedItems.Contains(this); }
			set { if (flow != null && value != Selected) flow.SetSelected(this, value); }
		}

		/// <summary>Takes the item out of its AddFlow (a node takes its links with it).</summary>
		public abstract void Remove();

		protected void Invalidate() { if (flow != null) flow.Invalidate(); }
	}

	public class Node : Item
	{
		private readonly LinkCollection links = new LinkCollection();
		private PointF location;
		private SizeF size = new SizeF(50, 50);

		public Node()
		{
			Shape = new Shape();
			FillColor = Color.White;
			GradientColor = Color.White;
			ImageIndex = -1;
			Selectable = InLinkable = OutLinkable = true;
		}

		public PointF Location { get { return location; } set { location = value; if (flow != null) flow.ItemsChanged(); } }
		public SizeF Size { get { return size; } set { size = value; if (flow != null) flow.ItemsChanged(); } }
		public Shape Shape { get; private set; }
		public bool Selectable { get; set; }
		public bool InLinkable { get; set; }
		public bool OutLinkable { get; set; }
		/// <summary>Stored only: every node gets the default drawing, which a subclass of AddFlow may override (DrawNode).</summary>
		public bool OwnerDraw { get; set; }
		public bool Transparent { get; set; }
		public Color FillColor { get; set; }
		public bool Gradient { get; set; }
		public Color GradientColor { get; set; }
		public LinearGradientMode GradientMode { get; set; }
		public Alignment Alignment { get; set; }
		public ImagePosition ImagePosition { get; set; }
		/// <summary>Index in AddFlow.ImageList, -1 for none.</summary>
		public int ImageIndex { get; set; }
		public Shadow Shadow { get; set; }

		/// <summary>Every link that starts or ends at this node.</summary>
		public LinkCollection Links { get { return links; } }
		/// <summary>The links that end at this node.</summary>
		public LinkCollection InLinks
		{
			get
			{
				LinkCollection result = new LinkCollection();
				foreach (Link link in links) if (link.Dst == this) result.Add(link);
				return result;
			}
		}

		public bool IsInView { get { return flow != null && flow.IsInView(this); } }
		public void BringIntoView() { if (flow != null) flow.BringIntoView(this); }
		/// <summary>Opens an editor over the node for its text.</summary>
		public void BeginEdit() { if (flow != null) flow.BeginEdit(this); }

		public override void Remove()
		{
			if (flow != null) flow.Nodes.Remove(this);
			else foreach (Link link in links) link.Remove();
		}

		internal RectangleF Bounds { get { return new RectangleF(location, size); } }
		internal PointF Center { get { return new PointF(location.X + size.Width / 2, location.Y + size.Height / 2); } }
	}

	public class Link : Item
	{
		public Link() { Points = new LinkPointsCollection(); }

		public Node Org { get; internal set; }
		public Node Dst { get; internal set; }
		/// <summary>A rigid link drags its destination along when its origin moves.</summary>
		public bool Rigid { get; set; }
		/// <summary>Both end points, with the bends in between.</summary>
		public LinkPointsCollection Points { get; private set; }

		public override void Remove()
		{
			if (Org != null) Org.Links.Remove(this);
			if (Dst != null) Dst.Links.Remove(this);
			if (flow != null) { flow.SelectedItems.Remove(this); flow.Invalidate(); }
			flow = null;
		}
	}

	/// <summary>Points of a link: first and last are the ends; Add puts a bend before the last one.</summary>
	public class LinkPointsCollection : IEnumerable
	{
		private readonly List<PointF> points = new List<PointF>();
		public int Count { get { return points.Count; } }
		public PointF this[int index] { get { return points[index]; } set { points[index] = value; } }
		public int Add(PointF point)
		{
			int index = points.Count < 2 ? points.Count : points.Count - 1;
			points.Insert(index, point);
			return index;
		}
		public IEnumerator GetEnumerator() { return points.GetEnumerator(); }
		internal void SetEnds(PointF first, PointF last)
		{
			while (points.Count < 2) points.Add(PointF.Empty);
			points[0] = first;
			points[points.Count - 1] = last;
		}
		internal PointF[] ToArray() { return points.ToArray(); }
	}

	/// <summary>A list of items; enumeration walks a copy, so items may be removed meanwhile.</summary>
	public class ItemCollectionBase<T> : IEnumerable where T : Item
	{
		internal readonly List<T> list = new List<T>();
		public int Count { get { return list.Count; } }
		public T this[int index] { get { return list[index]; } }
		public bool Contains(T item) { return list.Contains(item); }
		public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
		internal void Add(T item) { if (!list.Contains(item)) list.Add(item); }
		internal bool Remove(T item) { return list.Remove(item); }
	}

	public class LinkCollection : ItemCollectionBase<Link> { }

	public class ItemCollection : ItemCollectionBase<Item> { }

	public class NodeCollection : ItemCollectionBase<Node>
	{
		private readonly AddFlow owner;
		internal NodeCollection(AddFlow owner) { this.owner = owner; }

		public new Node Add(Node node)
		{
			base.Add(node);
			node.flow = owner;
			foreach (Link link in node.Links) link.flow = owner;
			owner.ItemsChanged();
			return node;
		}

		public new void Remove(Node node)
		{
			if (!base.Remove(node)) return;
			foreach (Link link in node.Links) link.Remove();
			owner.SelectedItems.Remove(node);
			node.flow = null;
			owner.ItemsChanged();
		}
	}
}
