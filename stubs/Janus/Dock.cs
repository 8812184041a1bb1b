// Stand-in for the Janus Windows Forms controls suite (Janus.Windows.UI.Dock), written from the project's callers.
// UIPanelManager docks its panels in its container control from the panel info the designer code
// gives it; groups tile their panels top to bottom, or show their selected panel with a tab strip
// (Tab) or a stack of buttons (OutlookNavigator) to choose it; panels show a caption with a close box.
// With TabbedMdi a tab strip above the container form's MDI area shows one tab per MDI child.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Janus.Windows.UI;

namespace Janus.Windows.UI.Dock
{
	public enum PanelVisualStyle { Default, Standard, Office2003, Office2007, OfficeXP, VS2005, Custom }
	public enum PanelGroupStyle { HorizontalTiles, OutlookNavigator, Tab }
	public enum PanelDockStyle { Left, Right, Fill, Top, Bottom }
	public enum CaptionDoubleClickAction { AutoHideRestore, DoDockUndock }
	public enum PanelTextAlignment { Center }
	public enum PanelsBuiltInText { ContextMenuAddOrRemoveButtons, ContextMenuAutoHide, ContextMenuClose, ToolTipClose, ToolTipShowFewerButtons, ToolTipShowMoreButtons }

	public class PanelActionEventArgs : EventArgs
	{
		public PanelActionEventArgs(UIPanelBase panel)
		{
			Panel = panel;
		}

		public UIPanelBase Panel { get; private set; }
	}

	public delegate void PanelActionEventHandler(object sender, PanelActionEventArgs e);

	public class MdiTab
	{
		public Form Form { get; set; }
	}

	public delegate void MdiTabMouseEventHandler(object sender, MdiTabMouseEventArgs e);

	/// <summary>A row of tabs, or (Stacked) a column of full-width buttons, one per text; the selected one is drawn raised.</summary>
	internal class PanelTabStrip : Control
	{
		private string[] texts = new string[0];
		private Image[] images = new Image[0];
		private int selectedIndex = -1;

		public PanelTabStrip()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		/// <summary>Index of the entry clicked, with the mouse arguments.</summary>
		public event Action<int, MouseEventArgs> TabMouseDown;

		public bool Stacked { get; set; }

		private int RowHeight { get { return Math.Max(22, Font.Height + 8); } }

		/// <summary>Sets the entries and returns the height the strip needs.</summary>
		public int SetTabs(string[] texts, Image[] images, int selectedIndex)
		{
			this.texts = texts;
			this.images = images;
			this.selectedIndex = selectedIndex;
			Invalidate();
			return Stacked ? RowHeight * texts.Length : RowHeight;
		}

		private Rectangle TabBounds(int index)
		{
			if (Stacked)
			{
				return new Rectangle(0, index * RowHeight, Width - 1, RowHeight - 1);
			}
			int x = 0;
			for (int i = 0; i <= index; i++)
			{
				int w = TextRenderer.MeasureText(texts[i], Font).Width + 12 + (images[i] != null ? 20 : 0);
				if (i == index)
				{
					return new Rectangle(x, 0, w, RowHeight - 1);
				}
				x += w;
			}
			return Rectangle.Empty;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			for (int i = 0; i < texts.Length; i++)
			{
				Rectangle r = TabBounds(i);
				e.Graphics.FillRectangle(i == selectedIndex ? SystemBrushes.Window : SystemBrushes.Control, r);
				e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
				int x = r.X + 6;
				if (images[i] != null)
				{
					e.Graphics.DrawImage(images[i], x, r.Y + (r.Height - 16) / 2, 16, 16);
					x += 20;
				}
				TextRenderer.DrawText(e.Graphics, texts[i], i == selectedIndex ? new Font(Font, FontStyle.Bold) : Font,
					new Rectangle(x, r.Y, r.Right - x, r.Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			for (int i = 0; i < texts.Length; i++)
			{
				if (TabBounds(i).Contains(e.Location) && TabMouseDown != null)
				{
					TabMouseDown(i, e);
				}
			}
		}
	}

	public class MdiTabMouseEventArgs : MouseEventArgs
	{
		public MdiTabMouseEventArgs(MdiTab tab, MouseButtons button, int clicks, int x, int y, int delta)
			: base(button, clicks, x, y, delta)
		{
			Tab = tab;
		}

		public MdiTab Tab { get; private set; }
	}

	public class PanelPadding
	{
		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
	}

	public class PanelsBuiltInTextCollection
	{
		private readonly Dictionary<PanelsBuiltInText, string> texts = new Dictionary<PanelsBuiltInText, string>();

		public string this[PanelsBuiltInText key]
		{
			get { string text; return texts.TryGetValue(key, out text) ? text : key.ToString(); }
			set { texts[key] = value; }
		}
	}

	/// <summary>Panels of a manager or group; adding a panel to a group puts it inside the group.</summary>
	public class UIPanelCollection : JanusCollection<UIPanelBase>
	{
		private readonly UIPanelManager manager;
		private readonly UIPanelGroup group;

		internal UIPanelCollection(UIPanelManager manager, UIPanelGroup group)
		{
			this.manager = manager;
			this.group = group;
		}

		protected override void InsertItem(int index, UIPanelBase item)
		{
			base.InsertItem(index, item);
			item.manager = manager;
			item.parentGroup = group;
			if (group != null)
			{
				group.Controls.Add(item);
				// A Tab or OutlookNavigator group always shows a panel: the first one added is selected.
				if (group.GroupStyle != PanelGroupStyle.HorizontalTiles && group.SelectedPanel == null)
				{
					group.SelectedPanel = item;
				}
			}
		}

		protected override void RemoveItem(int index)
		{
			UIPanelBase item = this[index];
			base.RemoveItem(index);
			if (group != null)
			{
				group.Controls.Remove(item);
				if (group.SelectedPanel == item)
				{
					group.SelectedPanel = null;
				}
			}
		}

		protected override void ClearItems()
		{
			List<UIPanelBase> items = new List<UIPanelBase>(this);
			base.ClearItems();
			if (group != null)
			{
				foreach (UIPanelBase item in items)
				{
					group.Controls.Remove(item);
				}
				group.SelectedPanel = null;
			}
		}
	}

	/// <summary>A docking panel or group: a caption with a close box above its content.</summary>
	public class UIPanelBase : Panel, ISupportInitialize
	{
		internal UIPanelManager manager;
		internal UIPanelGroup parentGroup;
		internal int tileSize;
		private bool closed;
		private InheritableBoolean captionVisible = InheritableBoolean.True;
		private InheritableBoolean closeButtonVisible = InheritableBoolean.True;

		public UIPanelBase()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			UpdateCaptionPadding();
		}

		public Guid Id { get; set; }
		public bool AutoHide { get; set; }

		public bool Closed
		{
			get { return closed; }
			set
			{
				if (closed == value)
				{
					return;
				}
				closed = value;
				Visible = !value;
				if (parentGroup != null)
				{
					parentGroup.PerformLayout();
				}
				UIPanelManager owner = Manager;
				if (owner != null)
				{
					owner.OnPanelClosedChanged(new PanelActionEventArgs(this));
				}
			}
		}

		public InheritableBoolean CaptionVisible
		{
			get { return captionVisible; }
			set { captionVisible = value; UpdateCaptionPadding(); Invalidate(); }
		}

		public InheritableBoolean CloseButtonVisible
		{
			get { return closeButtonVisible; }
			set { closeButtonVisible = value; Invalidate(); }
		}

		public PanelTextAlignment TextAlignment { get; set; }

		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				Invalidate();
				if (parentGroup != null)
				{
					parentGroup.PerformLayout();
				}
			}
		}

		internal UIPanelManager Manager
		{
			get
			{
				UIPanelBase panel = this;
				while (panel.manager == null && panel.parentGroup != null)
				{
					panel = panel.parentGroup;
				}
				return panel.manager;
			}
		}

		private int CaptionHeight
		{
			get { return captionVisible == InheritableBoolean.True ? Font.Height + 6 : 0; }
		}

		private Rectangle CloseBox
		{
			get
			{
				int h = CaptionHeight;
				return new Rectangle(Width - h, 0, h, h);
			}
		}

		private void UpdateCaptionPadding()
		{
			Padding = new Padding(0, CaptionHeight, 0, 0);
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			UpdateCaptionPadding();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int h = CaptionHeight;
			if (h == 0)
			{
				return;
			}
			Rectangle caption = new Rectangle(0, 0, Width, h);
			e.Graphics.FillRectangle(SystemBrushes.InactiveCaption, caption);
			TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis
				| (TextAlignment == PanelTextAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
			TextRenderer.DrawText(e.Graphics, Text, Font, caption, SystemColors.InactiveCaptionText, flags);
			if (closeButtonVisible == InheritableBoolean.True)
			{
				TextRenderer.DrawText(e.Graphics, "x", Font, CloseBox, SystemColors.InactiveCaptionText,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Y < CaptionHeight)
			{
				if (closeButtonVisible == InheritableBoolean.True && CloseBox.Contains(e.Location))
				{
					Closed = true;
				}
				else
				{
					Activate();
				}
			}
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			if (parentGroup != null)
			{
				parentGroup.SelectedPanel = this;
			}
		}

		/// <summary>Opens the panel, selects it in its group and gives the focus to its first control (the panel is no container that takes it).</summary>
		public void Activate()
		{
			Closed = false;
			if (parentGroup != null)
			{
				parentGroup.SelectedPanel = this;
			}
			SelectNextControl(null, true, true, true, false);
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	public class UIPanelInnerContainer : Panel
	{
	}

	public class UIPanel : UIPanelBase
	{
		private UIPanelInnerContainer innerContainer;
		private readonly FormatStyle innerContainerFormatStyle = new FormatStyle();

		public UIPanel()
		{
		}

		public UIPanel(string text)
		{
			Text = text;
		}

		public InheritableBoolean AllowPanelDrag { get; set; }
		public InheritableBoolean AllowPanelDrop { get; set; }
		public InheritableBoolean AllowResize { get; set; }
		public InheritableBoolean AutoHideButtonVisible { get; set; }
		public CaptionDoubleClickAction CaptionDoubleClickAction { get; set; }
		public FormatStyle InnerContainerFormatStyle { get { return innerContainerFormatStyle; } }
		public Image Image { get; set; }
		public Image LargeImage { get; set; }
		public int ImageIndex { get; set; }
		public Point FloatingLocation { get; set; }

		/// <summary>The content of the panel, filling it below the caption.</summary>
		public UIPanelInnerContainer InnerContainer
		{
			get
			{
				if (innerContainer == null)
				{
					InnerContainer = new UIPanelInnerContainer();
				}
				return innerContainer;
			}
			set
			{
				if (innerContainer != null)
				{
					Controls.Remove(innerContainer);
				}
				innerContainer = value;
				if (value != null)
				{
					value.Dock = DockStyle.Fill;
					Controls.Add(value);
				}
			}
		}
	}

	/// <summary>
	/// Group of panels. HorizontalTiles: tiled top to bottom, each with the share of height its panel info
	/// gave it. Tab / OutlookNavigator: only the selected panel shows, above a tab strip / a stack of
	/// buttons (text and image) that select the panels.
	/// </summary>
	public class UIPanelGroup : UIPanelBase
	{
		private readonly UIPanelCollection panels;
		private readonly PanelTabStrip strip = new PanelTabStrip();
		private UIPanelBase selectedPanel;
		private List<UIPanelBase> stripPanels = new List<UIPanelBase>();
		private bool layingOut;

		public UIPanelGroup()
		{
			panels = new UIPanelCollection(null, this);
			strip.Visible = false;
			strip.TabMouseDown += delegate(int index, MouseEventArgs e)
			{
				if (e.Button == MouseButtons.Left)
				{
					stripPanels[index].Activate();
				}
			};
			Controls.Add(strip);
		}

		public event PanelActionEventHandler SelectedPanelChanged;

		public UIPanelCollection Panels { get { return panels; } }
		public PanelGroupStyle GroupStyle { get; set; }
		public bool StaticGroup { get; set; }

		public UIPanelBase SelectedPanel
		{
			get { return selectedPanel; }
			set
			{
				if (selectedPanel == value)
				{
					return;
				}
				selectedPanel = value;
				PerformLayout();
				if (SelectedPanelChanged != null)
				{
					SelectedPanelChanged(this, new PanelActionEventArgs(value));
				}
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if (panels == null || layingOut)
			{
				return;
			}
			List<UIPanelBase> open = panels.Where(p => !p.Closed).ToList();
			Rectangle area = DisplayRectangle;
			layingOut = true;
			try
			{
				strip.Visible = GroupStyle != PanelGroupStyle.HorizontalTiles;
				if (GroupStyle != PanelGroupStyle.HorizontalTiles)
				{
					stripPanels = open;
					strip.Stacked = GroupStyle == PanelGroupStyle.OutlookNavigator;
					int h = strip.SetTabs(open.Select(p => p.Text).ToArray(), open.Select(p => p is UIPanel ? ((UIPanel)p).Image : null).ToArray(),
						open.IndexOf(selectedPanel));
					strip.SetBounds(area.Left, Math.Max(area.Top, area.Bottom - h), area.Width, h);
					foreach (UIPanelBase panel in open)
					{
						panel.Visible = panel == selectedPanel;
						panel.Dock = DockStyle.None;
						panel.SetBounds(area.Left, area.Top, area.Width, Math.Max(0, area.Height - h));
					}
					return;
				}
				LayoutTiles(open, area);
			}
			finally
			{
				layingOut = false;
			}
		}

		private void LayoutTiles(List<UIPanelBase> open, Rectangle area)
		{
			if (open.Count == 0)
			{
				return;
			}
			int total = open.Sum(p => Math.Max(1, p.tileSize > 0 ? p.tileSize : p.Height));
			int y = area.Top;
			for (int i = 0; i < open.Count; i++)
			{
				int weight = Math.Max(1, open[i].tileSize > 0 ? open[i].tileSize : open[i].Height);
				int height = i == open.Count - 1 ? area.Bottom - y : area.Height * weight / total;
				open[i].Dock = DockStyle.None;
				open[i].SetBounds(area.Left, y, area.Width, Math.Max(0, height));
				y += height;
			}
		}
	}

	/// <summary>Saved state of the panels: which are closed or auto-hidden, and their sizes.</summary>
	public class UIPanelLayout
	{
		internal readonly Dictionary<Guid, PanelState> states = new Dictionary<Guid, PanelState>();

		internal class PanelState
		{
			public bool Closed;
			public bool AutoHide;
			public Size Size;
		}

		public string Key { get; set; }

		public UIPanelLayout CloneLayout(bool copyKey)
		{
			UIPanelLayout clone = new UIPanelLayout();
			if (copyKey)
			{
				clone.Key = Key;
			}
			foreach (KeyValuePair<Guid, PanelState> state in states)
			{
				clone.states[state.Key] = new PanelState { Closed = state.Value.Closed, AutoHide = state.Value.AutoHide, Size = state.Value.Size };
			}
			return clone;
		}

		public void Save(Stream stream)
		{
			XElement root = new XElement("PanelLayout", new XAttribute("Key", Key ?? string.Empty),
				states.Select(s => new XElement("Panel",
					new XAttribute("Id", s.Key),
					new XAttribute("Closed", s.Value.Closed),
					new XAttribute("AutoHide", s.Value.AutoHide),
					new XAttribute("Width", s.Value.Size.Width),
					new XAttribute("Height", s.Value.Size.Height))));
			root.Save(stream);
		}

		public static UIPanelLayout FromStream(Stream stream)
		{
			XElement root = XElement.Load(stream);
			UIPanelLayout layout = new UIPanelLayout();
			layout.Key = (string)root.Attribute("Key");
			foreach (XElement panel in root.Elements("Panel"))
			{
				layout.states[new Guid((string)panel.Attribute("Id"))] = new PanelState
				{
					Closed = (bool)panel.Attribute("Closed"),
					AutoHide = (bool)panel.Attribute("AutoHide"),
					Size = new Size((int)panel.Attribute("Width"), (int)panel.Attribute("Height"))
				};
			}
			return layout;
		}
	}

	public class UIPanelLayoutCollection : JanusCollection<UIPanelLayout>
	{
		/// <summary>The layout with the given key, or null.</summary>
		public UIPanelLayout this[string key]
		{
			get { return this.FirstOrDefault(l => l.Key == key); }
		}
	}

	public class UIPanelManager : Component, ISupportInitialize
	{
		private class DockInfo
		{
			public PanelDockStyle DockStyle;
			public Size Size;
		}

		private readonly UIPanelCollection panels;
		private readonly UIPanelLayoutCollection layouts = new UIPanelLayoutCollection();
		private readonly PanelPadding panelPadding = new PanelPadding();
		private readonly PanelsBuiltInTextCollection builtInTexts = new PanelsBuiltInTextCollection();
		private readonly Dictionary<Guid, DockInfo> dockInfos = new Dictionary<Guid, DockInfo>();
		private readonly Dictionary<Guid, int> tileSizes = new Dictionary<Guid, int>();
		private UIPanelLayout currentLayout;
		private bool initializing;
		private PanelTabStrip mdiTabs;
		private MdiClient mdiClient;
		private readonly List<Form> mdiChildren = new List<Form>();
		private List<Form> mdiTabForms = new List<Form>();

		public UIPanelManager()
		{
			panels = new UIPanelCollection(this, null);
		}

		public UIPanelManager(IContainer container) : this()
		{
			if (container != null)
			{
				container.Add(this);
			}
		}

		public event PanelActionEventHandler PanelClosedChanged;
		public event MdiTabMouseEventHandler MdiTabMouseDown;

		/// <summary>When set, a tab strip above the container form's MDI area shows one tab per MDI child.</summary>
		public bool TabbedMdi { get; set; }

		public Control ContainerControl { get; set; }
		public ImageList ImageList { get; set; }
		public PanelPadding PanelPadding { get { return panelPadding; } }
		public PanelsBuiltInTextCollection BuiltInTexts { get { return builtInTexts; } }
		public UIPanelCollection Panels { get { return panels; } }
		public UIPanelLayoutCollection Layouts { get { return layouts; } }

		/// <summary>
		/// The layout in effect. Setting it applies it to the panels; when none was set, the
		/// panels' present state is taken as the current layout and added to Layouts.
		/// </summary>
		public UIPanelLayout CurrentLayout
		{
			get
			{
				if (currentLayout == null)
				{
					currentLayout = GetLayout();
					layouts.Add(currentLayout);
				}
				return currentLayout;
			}
			set
			{
				currentLayout = value;
				if (value != null)
				{
					ApplyLayout(value);
				}
			}
		}

		internal void OnPanelClosedChanged(PanelActionEventArgs e)
		{
			if (PanelClosedChanged != null)
			{
				PanelClosedChanged(this, e);
			}
		}

		public void BeginPanelInfo()
		{
			dockInfos.Clear();
			tileSizes.Clear();
		}

		public void AddDockPanelInfo(Guid panelId, PanelDockStyle dockStyle, Size size, bool visible)
		{
			dockInfos[panelId] = new DockInfo { DockStyle = dockStyle, Size = size };
		}

		public void AddDockPanelInfo(Guid groupId, PanelGroupStyle groupStyle, PanelDockStyle dockStyle, bool selected, Size size, bool visible)
		{
			dockInfos[groupId] = new DockInfo { DockStyle = dockStyle, Size = size };
		}

		public void AddDockPanelInfo(Guid panelId, Guid groupId, int size, bool visible)
		{
			tileSizes[panelId] = size;
		}

		public void AddDockPanelInfo(Guid groupId, Guid parentGroupId, PanelGroupStyle groupStyle, bool selected, int size, bool visible)
		{
			tileSizes[groupId] = size;
		}

		public void AddFloatingPanelInfo(Guid panelId, Point location, Size size, bool visible)
		{
		}

		public void AddFloatingPanelInfo(Guid groupId, PanelGroupStyle groupStyle, bool selected, Point location, Size size, bool visible)
		{
		}

		public void EndPanelInfo()
		{
			if (!initializing)
			{
				ApplyPanelInfo();
			}
		}

		/// <summary>Docks the top-level panels in the container and sizes the tiles of the groups.</summary>
		private void ApplyPanelInfo()
		{
			foreach (UIPanelBase panel in AllPanels())
			{
				int tile;
				if (tileSizes.TryGetValue(panel.Id, out tile))
				{
					panel.tileSize = tile;
				}
			}
			foreach (UIPanelBase panel in panels)
			{
				if (panel.Parent == null && ContainerControl != null)
				{
					ContainerControl.Controls.Add(panel);
				}
				DockInfo info;
				if (!dockInfos.TryGetValue(panel.Id, out info))
				{
					continue;
				}
				switch (info.DockStyle)
				{
					case PanelDockStyle.Left:
						panel.Dock = DockStyle.Left;
						panel.Width = info.Size.Width;
						break;
					case PanelDockStyle.Right:
						panel.Dock = DockStyle.Right;
						panel.Width = info.Size.Width;
						break;
					case PanelDockStyle.Top:
					case PanelDockStyle.Bottom:
						panel.Dock = info.DockStyle == PanelDockStyle.Top ? DockStyle.Top : DockStyle.Bottom;
						panel.Height = info.Size.Height;
						break;
					default:
						panel.Dock = DockStyle.Fill;
						panel.BringToFront();
						break;
				}
			}
			SetupMdiTabs();
		}

		/// <summary>Puts the MDI tab strip between the docked panels and the MDI area, and follows the MDI children.</summary>
		private void SetupMdiTabs()
		{
			Form form = ContainerControl as Form;
			if (!TabbedMdi || form == null || !form.IsMdiContainer)
			{
				return;
			}
			if (mdiTabs == null)
			{
				mdiClient = form.Controls.OfType<MdiClient>().FirstOrDefault();
				if (mdiClient == null)
				{
					return;
				}
				mdiTabs = new PanelTabStrip();
				mdiTabs.Dock = DockStyle.Top;
				mdiTabs.TabMouseDown += OnMdiTabMouseDown;
				mdiClient.ControlAdded += delegate(object sender, ControlEventArgs e)
				{
					Form child = e.Control as Form;
					if (child != null && !mdiChildren.Contains(child))
					{
						mdiChildren.Add(child);
						// Tabbed documents fill the MDI area, without a frame of their own (nor maximized state).
						child.FormBorderStyle = FormBorderStyle.None;
						child.Dock = DockStyle.Fill;
						child.SizeChanged += OnMdiChildSizeChanged;
						child.TextChanged += OnMdiChildrenChanged;
						child.VisibleChanged += OnMdiChildrenChanged;
					}
					UpdateMdiTabs();
				};
				mdiClient.ControlRemoved += delegate(object sender, ControlEventArgs e)
				{
					Form child = e.Control as Form;
					if (child != null && mdiChildren.Remove(child))
					{
						child.TextChanged -= OnMdiChildrenChanged;
						child.VisibleChanged -= OnMdiChildrenChanged;
						child.SizeChanged -= OnMdiChildSizeChanged;
					}
					UpdateMdiTabs();
				};
				form.MdiChildActivate += OnMdiChildrenChanged;
				form.Controls.Add(mdiTabs);
			}
			// Docked after the panels, just before the MDI area: right after it in the controls when
			// it comes first (.NET), else first (Mono keeps the MDI area last and docks it last).
			form.Controls.SetChildIndex(mdiTabs, form.Controls.GetChildIndex(mdiClient) == 0 ? 1 : 0);
			UpdateMdiTabs();
		}

		private void OnMdiChildrenChanged(object sender, EventArgs e)
		{
			UpdateMdiTabs();
		}

		private static void OnMdiChildSizeChanged(object sender, EventArgs e)
		{
			Form child = (Form)sender;
			if (child.WindowState != FormWindowState.Normal)
			{
				child.WindowState = FormWindowState.Normal;
				Form parent = child.MdiParent;
				parent.BeginInvoke((MethodInvoker)delegate { parent.PerformLayout(); });
			}
		}

		private void UpdateMdiTabs()
		{
			mdiTabForms = mdiChildren.Where(f => f.Visible).ToList();
			Form active = ((Form)ContainerControl).ActiveMdiChild;
			mdiTabs.Height = mdiTabs.SetTabs(mdiTabForms.Select(f => f.Text).ToArray(), new Image[mdiTabForms.Count], mdiTabForms.IndexOf(active));
			mdiTabs.Visible = mdiTabForms.Count > 0;
		}

		/// <summary>A left click activates the tab's child; every click raises MdiTabMouseDown.</summary>
		private void OnMdiTabMouseDown(int index, MouseEventArgs e)
		{
			Form child = mdiTabForms[index];
			if (e.Button == MouseButtons.Left)
			{
				child.Activate();
			}
			if (MdiTabMouseDown != null)
			{
				MdiTabMouseDown(this, new MdiTabMouseEventArgs(new MdiTab { Form = child }, e.Button, e.Clicks, e.X, e.Y, e.Delta));
			}
		}

		private IEnumerable<UIPanelBase> AllPanels()
		{
			Stack<UIPanelBase> pending = new Stack<UIPanelBase>(panels);
			while (pending.Count > 0)
			{
				UIPanelBase panel = pending.Pop();
				yield return panel;
				UIPanelGroup group = panel as UIPanelGroup;
				if (group != null)
				{
					foreach (UIPanelBase child in group.Panels)
					{
						pending.Push(child);
					}
				}
			}
		}

		/// <summary>The present state of every panel, as a new layout without a key.</summary>
		public UIPanelLayout GetLayout()
		{
			UIPanelLayout layout = new UIPanelLayout();
			foreach (UIPanelBase panel in AllPanels())
			{
				layout.states[panel.Id] = new UIPanelLayout.PanelState { Closed = panel.Closed, AutoHide = panel.AutoHide, Size = panel.Size };
			}
			return layout;
		}

		private void ApplyLayout(UIPanelLayout layout)
		{
			foreach (UIPanelBase panel in AllPanels())
			{
				UIPanelLayout.PanelState state;
				if (!layout.states.TryGetValue(panel.Id, out state))
				{
					continue;
				}
				panel.Closed = state.Closed;
				panel.AutoHide = state.AutoHide;
				if (panel.parentGroup == null && (panel.Dock == DockStyle.Left || panel.Dock == DockStyle.Right))
				{
					panel.Width = state.Size.Width;
				}
				else if (panel.parentGroup == null && (panel.Dock == DockStyle.Top || panel.Dock == DockStyle.Bottom))
				{
					panel.Height = state.Size.Height;
				}
				else if (panel.parentGroup != null)
				{
					panel.tileSize = state.Size.Height;
				}
			}
		}

		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			initializing = false;
			ApplyPanelInfo();
		}
	}
}
