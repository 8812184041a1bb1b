// Stand-in for Lassalle AddFlow (namespace Lassalle.Flow), written from the project's callers only:
// the scrollable diagram control that holds, draws and hit-tests nodes and links and lets the user
// select and move nodes, draw links between them and edit their text.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Lassalle.Flow
{
	public class AddFlow : ScrollableControl
	{
		private enum DragMode { None, Move, Link, LinkOrg, LinkDst, Area }

		private const float ExtentMargin = 40f, Grip = 5f, GridStep = 16f;
		private readonly NodeCollection nodes;
		private readonly ItemCollection selection = new ItemCollection();
		private readonly Zoom zoom;
		private DragMode drag;
		private PointF dragStart, dragLast;
		private Node dragNode;
		private Link dragLink;
		private bool moved;
		private TextBox editor;
		private Node editedNode;

		public AddFlow()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			nodes = new NodeCollection(this);
			zoom = new Zoom(this);
			BackColor = Color.White;
			AutoScroll = true;
			CanChangeOrg = CanChangeDst = CanDrawNode = CanReflexLink = true;
		}

		#region Properties

		public NodeCollection Nodes { get { return nodes; } }
		public ItemCollection SelectedItems { get { return selection; } }
		/// <summary>The item selected last; setting it selects that item alone (null clears the selection).</summary>
		public Item SelectedItem
		{
			get { return selection.Count > 0 ? selection[selection.Count - 1] : null; }
			set
			{
				selection.list.Clear();
				if (value != null && value.flow == this) selection.Add(value);
				OnAfterSelect(EventArgs.Empty);
				Invalidate();
			}
		}
		public Zoom Zoom { get { return zoom; } }
		/// <summary>Top-left corner of the visible part, in scrolled pixels.</summary>
		public Point ScrollPosition
		{
			get { return new Point(-AutoScrollPosition.X, -AutoScrollPosition.Y); }
			set { AutoScrollPosition = value; Invalidate(); }
		}
		public bool CanChangeOrg { get; set; }
		public bool CanChangeDst { get; set; }
		/// <summary>When true a drag on the background draws a new node, otherwise it selects the nodes it covers.</summary>
		public bool CanDrawNode { get; set; }
		/// <summary>Whether a link may go from a node to itself.</summary>
		public bool CanReflexLink { get; set; }
		public CursorSetting CursorSetting { get; set; }
		public ScrollbarsDisplayMode ScrollbarsDisplayMode { get; set; }
		public double RepaintInterval { get; set; }
		public bool ShowGrid { get; set; }
		public GridStyle GridStyle { get; set; }
		/// <summary>Images of the nodes, by Node.ImageIndex.</summary>
		public ImageList ImageList { get; set; }

		#endregion

		#region Events

		public event EventHandler AfterSelect;
		public event EventHandler<ItemEventArgs> AfterAddNode;
		public event EventHandler<ItemEventArgs> AfterEdit;

		protected virtual void OnAfterSelect(EventArgs e) { if (AfterSelect != null) AfterSelect(this, e); }
		protected virtual void OnAfterAddNode(ItemEventArgs e) { if (AfterAddNode != null) AfterAddNode(this, e); }
		protected virtual void OnAfterAddLink(ItemEventArgs e) { }
		protected virtual void OnAfterEdit(ItemEventArgs e) { if (AfterEdit != null) AfterEdit(this, e); }

		#endregion

		#region Items

		/// <summary>Links two nodes of this control; the link's ends are the node centres until drawn.</summary>
		public virtual Link AddLink(Node org, Node dst)
		{
			Link link = new Link();
			link.Org = org;
			link.Dst = dst;
			link.flow = this;
			link.Points.SetEnds(org.Center, dst.Center);
			org.Links.Add(link);
			dst.Links.Add(link);
			Invalidate();
			return link;
		}

		/// <summary>An image of the whole diagram at zoom 1 (the caller's five switches are not interpreted).</summary>
		public Image ExportMetafile(bool option1, bool option2, bool option3, bool option4, bool option5)
		{
			SizeF extent = Extent();
			Bitmap image = new Bitmap(Math.Max(1, (int)Math.Max(extent.Width, ClientSize.Width / zoom.X)),
				Math.Max(1, (int)Math.Max(extent.Height, ClientSize.Height / zoom.Y)));
			using (Graphics g = Graphics.FromImage(image))
			{
				g.Clear(BackColor);
				DrawDiagram(g);
			}
			return image;
		}

		internal void ItemsChanged()
		{
			SizeF extent = Extent();
			AutoScrollMinSize = new Size((int)(extent.Width * zoom.X), (int)(extent.Height * zoom.Y));
			Invalidate();
		}

		internal bool IsInView(Node node)
		{
			return VisibleWorld().Contains(node.Bounds);
		}

		internal void BringIntoView(Node node)
		{
			PointF c = node.Center;
			ScrollPosition = new Point(Math.Max(0, (int)(c.X * zoom.X - ClientSize.Width / 2)),
				Math.Max(0, (int)(c.Y * zoom.Y - ClientSize.Height / 2)));
		}

		internal void BeginEdit(Node node)
		{
			EndEdit(false);
			editedNode = node;
			RectangleF r = node.Bounds;
			editor = new TextBox();
			editor.Multiline = true;
			editor.Text = node.Text;
			editor.Bounds = new Rectangle(ToClient(r.Location), new Size((int)(r.Width * zoom.X), (int)(r.Height * zoom.Y)));
			editor.KeyDown += delegate(object s, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter && !e.Shift) { e.SuppressKeyPress = true; EndEdit(true); }
				else if (e.KeyCode == Keys.Escape) EndEdit(false);
			};
			editor.LostFocus += delegate { EndEdit(true); };
			Controls.Add(editor);
			editor.Focus();
			editor.SelectAll();
		}

		private void EndEdit(bool commit)
		{
			if (editor == null) return;
			TextBox box = editor;
			Node node = editedNode;
			editor = null;
			editedNode = null;
			Controls.Remove(box);
			box.Dispose();
			if (commit && node.Text != box.Text)
			{
				node.Text = box.Text;
				OnAfterEdit(new ItemEventArgs(node));
			}
		}

		private SizeF Extent()
		{
			float w = 0, h = 0;
			foreach (Node node in nodes)
			{
				w = Math.Max(w, node.Location.X + node.Size.Width);
				h = Math.Max(h, node.Location.Y + node.Size.Height);
				foreach (Link link in node.Links)
					foreach (PointF p in link.Points) { w = Math.Max(w, p.X); h = Math.Max(h, p.Y); }
			}
			return new SizeF(w + ExtentMargin, h + ExtentMargin);
		}

		private RectangleF VisibleWorld()
		{
			Point s = ScrollPosition;
			return new RectangleF(s.X / zoom.X, s.Y / zoom.Y, ClientSize.Width / zoom.X, ClientSize.Height / zoom.Y);
		}

		private PointF ToWorld(Point p)
		{
			return new PointF((p.X - AutoScrollPosition.X) / zoom.X, (p.Y - AutoScrollPosition.Y) / zoom.Y);
		}

		private Point ToClient(PointF p)
		{
			return new Point((int)(p.X * zoom.X) + AutoScrollPosition.X, (int)(p.Y * zoom.Y) + AutoScrollPosition.Y);
		}

		private static bool Visible(Link link)
		{
			return !link.Hidden && !link.Org.Hidden && !link.Dst.Hidden;
		}

		#endregion

		#region Hit testing

		private Node NodeAt(PointF p)
		{
			for (int i = nodes.Count - 1; i >= 0; i--)
			{
				Node node = nodes[i];
				if (!node.Hidden && node.Bounds.Contains(p)) return node;
			}
			return null;
		}

		private Link LinkAt(PointF p)
		{
			float tolerance = Grip / zoom.X;
			foreach (Node node in nodes)
				foreach (Link link in node.Links)
				{
					if (link.Org != node || !Visible(link)) continue;
					PointF[] pts = LinkPath(link);
					for (int i = 0; i + 1 < pts.Length; i++)
						if (Distance(p, pts[i], pts[i + 1]) <= tolerance + link.DrawWidth / 2f) return link;
				}
			return null;
		}

		private static float Distance(PointF p, PointF a, PointF b)
		{
			float dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
			float t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len));
			float x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
			return (float)Math.Sqrt(x * x + y * y);
		}

		/// <summary>Where the line from the node's centre towards p leaves the node's shape.</summary>
		private static PointF Border(Node node, PointF p)
		{
			PointF c = node.Center;
			float dx = p.X - c.X, dy = p.Y - c.Y, hw = node.Size.Width / 2, hh = node.Size.Height / 2;
			if ((dx == 0 && dy == 0) || hw <= 0 || hh <= 0) return c;
			double t = node.Shape.Style == ShapeStyle.Ellipse
				? 1 / Math.Sqrt(dx * dx / (hw * hw) + dy * dy / (hh * hh))
				: Math.Min(dx == 0 ? double.MaxValue : hw / Math.Abs(dx), dy == 0 ? double.MaxValue : hh / Math.Abs(dy));
			return t >= 1 ? c : new PointF(c.X + (float)(t * dx), c.Y + (float)(t * dy));
		}

		/// <summary>The link's points, its ends moved to the node centres and then cut at the node borders.</summary>
		private static PointF[] LinkPath(Link link)
		{
			if (link.Org == link.Dst)
			{
				RectangleF r = link.Org.Bounds;
				float s = Math.Min(r.Width, r.Height) / 2;
				return new PointF[] { new PointF(r.Right - s / 2, r.Top), new PointF(r.Right - s / 2, r.Top - s),
					new PointF(r.Right + s, r.Top - s), new PointF(r.Right + s, r.Top + s / 2), new PointF(r.Right, r.Top + s / 2) };
			}
			link.Points.SetEnds(link.Org.Center, link.Dst.Center);
			PointF[] pts = link.Points.ToArray();
			pts[0] = Border(link.Org, pts[1]);
			pts[pts.Length - 1] = Border(link.Dst, pts[pts.Length - 2]);
			return pts;
		}

		#endregion

		#region Drawing

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
			g.ScaleTransform(zoom.X, zoom.Y);
			if (ShowGrid) DrawGrid(g, VisibleWorld());
			DrawDiagram(g);
			using (Pen pen = new Pen(Color.Gray, 1 / zoom.X))
			{
				pen.DashStyle = DashStyle.Dash;
				if (drag == DragMode.Link || drag == DragMode.LinkOrg || drag == DragMode.LinkDst)
					g.DrawLine(pen, drag == DragMode.LinkOrg ? dragLink.Dst.Center : drag == DragMode.LinkDst ? dragLink.Org.Center : dragNode.Center, dragLast);
				else if (drag == DragMode.Area)
				{
					RectangleF r = Area();
					g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
				}
			}
		}

		private void DrawGrid(Graphics g, RectangleF r)
		{
			using (Pen pen = new Pen(Color.Gainsboro, 1 / zoom.X))
			{
				if (GridStyle == GridStyle.DottedLines) pen.DashStyle = DashStyle.Dot;
				float x0 = (float)Math.Floor(r.Left / GridStep) * GridStep, y0 = (float)Math.Floor(r.Top / GridStep) * GridStep;
				for (float x = x0; x <= r.Right; x += GridStep)
				{
					if (GridStyle == GridStyle.Pixels)
						for (float y = y0; y <= r.Bottom; y += GridStep) g.FillRectangle(Brushes.Gray, x, y, 1 / zoom.X, 1 / zoom.Y);
					else g.DrawLine(pen, x, r.Top, x, r.Bottom);
				}
				if (GridStyle != GridStyle.Pixels)
					for (float y = y0; y <= r.Bottom; y += GridStep) g.DrawLine(pen, r.Left, y, r.Right, y);
			}
		}

		private void DrawDiagram(Graphics g)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			foreach (Node node in nodes)
				foreach (Link link in node.Links)
					if (link.Org == node && Visible(link)) DrawLink(g, link);
			foreach (Node node in nodes)
				if (!node.Hidden) DrawNode(g, node);
		}

		/// <summary>Draws one link: its line, an arrow at the destination, its text at the middle.</summary>
		protected virtual void DrawLink(Graphics g, Link link)
		{
			PointF[] pts = LinkPath(link);
			bool selected = selection.Contains(link);
			using (Pen pen = new Pen(link.DrawColor, link.DrawWidth))
			using (Brush brush = new SolidBrush(link.DrawColor))
			{
				g.DrawLines(pen, pts);
				PointF end = pts[pts.Length - 1], from = pts[pts.Length - 2];
				double a = Math.Atan2(end.Y - from.Y, end.X - from.X), size = 6 + link.DrawWidth * 2;
				g.FillPolygon(brush, new PointF[] { end,
					new PointF(end.X - (float)(size * Math.Cos(a - 0.4)), end.Y - (float)(size * Math.Sin(a - 0.4))),
					new PointF(end.X - (float)(size * Math.Cos(a + 0.4)), end.Y - (float)(size * Math.Sin(a + 0.4))) });
				if (link.Text.Length > 0)
				{
					int i = (pts.Length - 1) / 2;
					g.DrawString(link.Text, Font, Brushes.Black, (pts[i].X + pts[i + 1].X) / 2, (pts[i].Y + pts[i + 1].Y) / 2);
				}
				if (selected)
					foreach (PointF p in pts) g.FillRectangle(Brushes.Black, p.X - 3, p.Y - 3, 6, 6);
			}
		}

		/// <summary>Draws one node: shadow, fill, outline, image at the top right, centred text, selection frame.</summary>
		protected virtual void DrawNode(Graphics g, Node node)
		{
			RectangleF r = node.Bounds;
			if (r.Width <= 0 || r.Height <= 0) return;
			using (GraphicsPath path = ShapePath(node.Shape.Style, r))
			{
				if (node.Shadow != null)
					using (Brush shadow = new SolidBrush(node.Shadow.Color))
					{
						g.TranslateTransform(node.Shadow.Size.Width, node.Shadow.Size.Height);
						g.FillPath(shadow, path);
						g.TranslateTransform(-node.Shadow.Size.Width, -node.Shadow.Size.Height);
					}
				if (!node.Transparent)
					using (Brush fill = node.Gradient
						? (Brush)new LinearGradientBrush(r, node.FillColor, node.GradientColor, node.GradientMode)
						: new SolidBrush(node.FillColor))
						g.FillPath(fill, path);
				using (Pen pen = new Pen(node.DrawColor, node.DrawWidth))
				{
					g.DrawPath(pen, path);
					if (node.Shape.Style == ShapeStyle.Note)
					{
						float f = Math.Min(r.Width, r.Height) / 5;
						g.DrawLines(pen, new PointF[] { new PointF(r.Right - f, r.Top), new PointF(r.Right - f, r.Top + f), new PointF(r.Right, r.Top + f) });
					}
				}
			}
			if (ImageList != null && node.ImageIndex >= 0 && node.ImageIndex < ImageList.Images.Count)
			{
				Image image = ImageList.Images[node.ImageIndex];
				g.DrawImage(image, r.Right - image.Width, r.Top, image.Width, image.Height);
			}
			using (StringFormat format = new StringFormat())
			using (Brush text = new SolidBrush(ForeColor))
			{
				format.Alignment = format.LineAlignment = StringAlignment.Center;
				g.DrawString(node.Text, Font, text, r, format);
			}
			if (selection.Contains(node))
				using (Pen pen = new Pen(SystemColors.Highlight, 1 / zoom.X))
				{
					pen.DashStyle = DashStyle.Dot;
					g.DrawRectangle(pen, r.X - 2, r.Y - 2, r.Width + 4, r.Height + 4);
				}
		}

		private static GraphicsPath ShapePath(ShapeStyle style, RectangleF r)
		{
			GraphicsPath path = new GraphicsPath();
			if (style == ShapeStyle.Ellipse) path.AddEllipse(r);
			else if (style == ShapeStyle.Note)
			{
				float f = Math.Min(r.Width, r.Height) / 5;
				path.AddPolygon(new PointF[] { r.Location, new PointF(r.Right - f, r.Top), new PointF(r.Right, r.Top + f),
					new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) });
			}
			else path.AddRectangle(r);
			return path;
		}

		#endregion

		#region Mouse

		private RectangleF Area()
		{
			return RectangleF.FromLTRB(Math.Min(dragStart.X, dragLast.X), Math.Min(dragStart.Y, dragLast.Y),
				Math.Max(dragStart.X, dragLast.X), Math.Max(dragStart.Y, dragLast.Y));
		}

		internal void SetSelected(Item item, bool selected)
		{
			if (selected) selection.Add(item); else selection.Remove(item);
			OnAfterSelect(EventArgs.Empty);
			Invalidate();
		}

		private void Select(Item item, bool add)
		{
			if (!add) selection.list.Clear();
			if (item != null) selection.Add(item);
			OnAfterSelect(EventArgs.Empty);
			Invalidate();
		}

		/// <summary>
		/// Left button: on a node's rim (or with Shift) it draws a link, inside it moves the selected nodes;
		/// on a selected link's end it moves that end; on the background it draws a node or selects an area.
		/// Ctrl adds to the selection. The right button selects the item under the mouse (none: clears the selection)
		/// unless it is selected already.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			EndEdit(true);
			if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right) return;
			Focus();
			PointF p = ToWorld(e.Location);
			if (e.Button == MouseButtons.Right)
			{
				Item hit = (Item)NodeAt(p) ?? LinkAt(p);
				if (hit == null ? selection.Count > 0 : !selection.Contains(hit) && !(hit is Node && !((Node)hit).Selectable)) Select(hit, false);
				return;
			}
			bool ctrl = (ModifierKeys & Keys.Control) != 0;
			dragStart = dragLast = p;
			moved = false;
			Link sel = SelectedItem as Link;
			float grip = Grip / zoom.X;
			if (sel != null && sel.Org != sel.Dst)
			{
				PointF[] pts = LinkPath(sel);
				dragLink = sel;
				if (CanChangeOrg && Distance(p, pts[0], pts[0]) <= grip) { drag = DragMode.LinkOrg; return; }
				if (CanChangeDst && Distance(p, pts[pts.Length - 1], pts[pts.Length - 1]) <= grip) { drag = DragMode.LinkDst; return; }
			}
			Node node = NodeAt(p);
			if (node != null)
			{
				RectangleF inner = node.Bounds;
				inner.Inflate(-Math.Min(inner.Width, inner.Height) / 5, -Math.Min(inner.Width, inner.Height) / 5);
				dragNode = node;
				if (node.OutLinkable && (!inner.Contains(p) || (ModifierKeys & Keys.Shift) != 0)) drag = DragMode.Link;
				else if (node.Selectable)
				{
					if (!selection.Contains(node) || ctrl) Select(node, ctrl);
					drag = DragMode.Move;
				}
				return;
			}
			Link link = LinkAt(p);
			if (link != null) Select(link, ctrl);
			else
			{
				if (!ctrl && selection.Count > 0) Select(null, false);
				drag = DragMode.Area;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (drag == DragMode.None) return;
			PointF p = ToWorld(e.Location);
			float dx = p.X - dragLast.X, dy = p.Y - dragLast.Y;
			dragLast = p;
			moved = true;
			if (drag == DragMode.Move)
			{
				foreach (Item item in selection)
				{
					Node node = item as Node;
					if (node == null) continue;
					MoveNode(node, dx, dy);
					foreach (Link link in node.Links)
						if (link.Rigid && link.Org == node && !selection.Contains(link.Dst)) MoveNode(link.Dst, dx, dy);
				}
				ItemsChanged();
			}
			else Invalidate();
		}

		private static void MoveNode(Node node, float dx, float dy)
		{
			node.Location = new PointF(Math.Max(0, node.Location.X + dx), Math.Max(0, node.Location.Y + dy));
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			DragMode mode = drag;
			drag = DragMode.None;
			if (mode != DragMode.None) dragLast = ToWorld(e.Location);
			Node target = NodeAt(dragLast);
			bool linkable = target != null && target.InLinkable;
			if (mode == DragMode.Link && linkable && (target != dragNode || CanReflexLink))
			{
				Link link = AddLink(dragNode, target);
				Select(link, false);
				OnAfterAddLink(new ItemEventArgs(link));
			}
			else if ((mode == DragMode.LinkOrg && target != null && target.OutLinkable && (target != dragLink.Dst || CanReflexLink))
				|| (mode == DragMode.LinkDst && linkable && (target != dragLink.Org || CanReflexLink)))
			{
				(mode == DragMode.LinkOrg ? dragLink.Org : dragLink.Dst).Links.Remove(dragLink);
				if (mode == DragMode.LinkOrg) dragLink.Org = target; else dragLink.Dst = target;
				target.Links.Add(dragLink);
			}
			else if (mode == DragMode.Area && moved)
			{
				RectangleF area = Area();
				if (CanDrawNode)
				{
					Node node = new Node();
					node.Location = area.Location;
					node.Size = area.Size;
					nodes.Add(node);
					Select(node, false);
					OnAfterAddNode(new ItemEventArgs(node));
				}
				else
				{
					selection.list.Clear();
					foreach (Node node in nodes)
						if (!node.Hidden && node.Selectable && area.Contains(node.Bounds)) selection.Add(node);
					Select(null, true);
				}
			}
			dragNode = null;
			dragLink = null;
			Invalidate();
		}

		#endregion
	}
}
