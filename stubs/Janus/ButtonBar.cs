// Stand-in for the Janus Windows Forms controls suite (Janus.Windows.ButtonBar), written from the project's callers.
// An Outlook-style bar: group headers, the selected group's items with their images below its
// header; clicking selects, pressing and moving an item raises DragEnter (data: the ButtonBarItem).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Janus.Windows.ButtonBar
{
	public enum Alignment { Center }
	public enum ButtonBarStyle { OutlookBar }
	public enum ButtonBarView { SmallIcons, LargeIcon, SmallIconsOnly }
	public enum DragMode { WhenImmediate, When_Click_MouseMove }
	public enum ItemAppearance { LargeIcon }
	public enum SelectionArea { Item }

	public class ButtonBarItem
	{
		private bool enabled = true;

		public ButtonBarItem(string text)
		{
			Text = text;
		}

		public string Text { get; set; }
		public string Key { get; set; }
		public Image Image { get; set; }
		public Alignment ImageAlignment { get; set; }
		public Cursor Cursor { get; set; }
		public object Tag { get; set; }
		public string TagString { get; set; }
		public string ToolTipText { get; set; }
		public ButtonBarGroup Group { get; internal set; }

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; if (Group != null) Group.Changed(); }
		}

		/// <summary>Position of the item in its group, or -1.</summary>
		public int Index
		{
			get { return Group == null ? -1 : Group.Items.IndexOf(this); }
		}
	}

	public class ButtonBarItemCollection : JanusCollection<ButtonBarItem>
	{
		private readonly ButtonBarGroup group;

		internal ButtonBarItemCollection(ButtonBarGroup group)
		{
			this.group = group;
		}

		/// <summary>The item with the given key, or null.</summary>
		public ButtonBarItem this[string key]
		{
			get { return this.FirstOrDefault(i => i.Key == key); }
		}

		protected override void InsertItem(int index, ButtonBarItem item)
		{
			base.InsertItem(index, item);
			item.Group = group;
			group.Changed();
		}

		protected override void RemoveItem(int index)
		{
			this[index].Group = null;
			base.RemoveItem(index);
			group.Changed();
		}

		protected override void ClearItems()
		{
			foreach (ButtonBarItem item in this)
			{
				item.Group = null;
			}
			base.ClearItems();
			group.Changed();
		}
	}

	public class ButtonBarGroup
	{
		private readonly ButtonBarItemCollection items;
		private ButtonBarView view = ButtonBarView.LargeIcon;

		public ButtonBarGroup()
		{
			items = new ButtonBarItemCollection(this);
		}

		public ButtonBarGroup(string text) : this()
		{
			Text = text;
		}

		public string Key { get; set; }
		public string Text { get; set; }
		public ButtonBarItemCollection Items { get { return items; } }

		public ButtonBarView View
		{
			get { return view; }
			set { view = value; Changed(); }
		}

		internal ButtonBar Bar { get; set; }

		internal void Changed()
		{
			if (Bar != null)
			{
				Bar.LayoutItems();
			}
		}
	}

	public class ButtonBarGroupCollection : JanusCollection<ButtonBarGroup>
	{
		private readonly ButtonBar bar;

		internal ButtonBarGroupCollection(ButtonBar bar)
		{
			this.bar = bar;
		}

		/// <summary>The group with the given key, or null.</summary>
		public ButtonBarGroup this[string key]
		{
			get { return this.FirstOrDefault(g => g.Key == key); }
		}

		protected override void InsertItem(int index, ButtonBarGroup item)
		{
			base.InsertItem(index, item);
			item.Bar = bar;
			bar.LayoutItems();
		}

		protected override void RemoveItem(int index)
		{
			this[index].Bar = null;
			base.RemoveItem(index);
			bar.LayoutItems();
		}

		protected override void ClearItems()
		{
			foreach (ButtonBarGroup group in this)
			{
				group.Bar = null;
			}
			base.ClearItems();
			bar.LayoutItems();
		}
	}

	public class ButtonBar : Panel
	{
		private const int HeaderHeight = 22;
		private readonly ButtonBarGroupCollection groups;
		private readonly Dictionary<object, Rectangle> bounds = new Dictionary<object, Rectangle>();
		private readonly ToolTip toolTip = new ToolTip();
		private ButtonBarGroup selectedGroup;
		private ButtonBarItem selectedItem;
		private ButtonBarItem hotItem;
		private ButtonBarItem pressedItem;
		private Point pressedAt;

		public ButtonBar()
		{
			groups = new ButtonBarGroupCollection(this);
			AutoScroll = true;
			HeaderGroupVisible = true;
			BackColor = SystemColors.Window;
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
		}

		/// <summary>Raised when SelectedItem changes.</summary>
		public event EventHandler ItemSelected;

		public ButtonBarGroupCollection Groups { get { return groups; } }
		public DragMode DragMode { get; set; }
		public ItemAppearance ItemAppearance { get; set; }
		public SelectionArea SelectionArea { get; set; }
		public bool AllowDragGroups { get; set; }
		public bool HeaderGroupVisible { get; set; }
		public bool KeepSelection { get; set; }
		public bool ShadowOnHover { get; set; }

		public ButtonBarGroup SelectedGroup
		{
			get { return selectedGroup != null && groups.Contains(selectedGroup) ? selectedGroup : groups.FirstOrDefault(); }
			set { selectedGroup = value; LayoutItems(); }
		}

		public ButtonBarItem SelectedItem
		{
			get { return selectedItem; }
			set
			{
				if (selectedItem == value)
				{
					return;
				}
				selectedItem = value;
				if (value != null && value.Group != null)
				{
					selectedGroup = value.Group;
				}
				LayoutItems();
				if (ItemSelected != null)
				{
					ItemSelected(this, EventArgs.Empty);
				}
			}
		}

		public void SetButtonBarStyle(ButtonBarStyle style)
		{
			LayoutItems();
		}

		/// <summary>The item shown at the given client point, or null.</summary>
		public ButtonBarItem GetItemFromPoint(int x, int y)
		{
			Point p = new Point(x - AutoScrollPosition.X, y - AutoScrollPosition.Y);
			return bounds.Where(b => b.Key is ButtonBarItem && b.Value.Contains(p)).Select(b => (ButtonBarItem)b.Key).FirstOrDefault();
		}

		private ButtonBarGroup GetGroupFromPoint(Point client)
		{
			Point p = new Point(client.X - AutoScrollPosition.X, client.Y - AutoScrollPosition.Y);
			return bounds.Where(b => b.Key is ButtonBarGroup && b.Value.Contains(p)).Select(b => (ButtonBarGroup)b.Key).FirstOrDefault();
		}

		/// <summary>Places the group headers and the selected group's items, top to bottom.</summary>
		internal void LayoutItems()
		{
			bounds.Clear();
			int width = ClientSize.Width;
			int y = 0;
			ButtonBarGroup shown = SelectedGroup;
			foreach (ButtonBarGroup group in groups)
			{
				// Like the Outlook bar, a bar of several groups keeps a button per group (the only way to
				// reach the others) even when the header of the selected group is hidden.
				if (HeaderGroupVisible || groups.Count > 1)
				{
					bounds[group] = new Rectangle(0, y, width, HeaderHeight);
					y += HeaderHeight;
				}
				if (group != shown)
				{
					continue;
				}
				int x = 0;
				foreach (ButtonBarItem item in group.Items)
				{
					switch (group.View)
					{
						case ButtonBarView.SmallIconsOnly:
							if (x + 28 > width && x > 0)
							{
								x = 0;
								y += 28;
							}
							bounds[item] = new Rectangle(x, y, 28, 28);
							x += 28;
							break;
						case ButtonBarView.LargeIcon:
							bounds[item] = new Rectangle(0, y, width, 32 + Font.Height + 10);
							y += 32 + Font.Height + 10;
							break;
						default:
							bounds[item] = new Rectangle(0, y, width, 22);
							y += 22;
							break;
					}
				}
				if (x > 0)
				{
					y += 28;
				}
			}
			AutoScrollMinSize = new Size(0, y);
			Invalidate();
		}

		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize(eventargs);
			LayoutItems();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
			foreach (KeyValuePair<object, Rectangle> entry in bounds)
			{
				Rectangle r = entry.Value;
				ButtonBarGroup group = entry.Key as ButtonBarGroup;
				if (group != null)
				{
					ControlPaint.DrawButton(g, r, ButtonState.Normal);
					TextRenderer.DrawText(g, group.Text, Font, r, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
					continue;
				}
				ButtonBarItem item = (ButtonBarItem)entry.Key;
				if (item == selectedItem && (KeepSelection || item == pressedItem))
				{
					g.FillRectangle(SystemBrushes.Highlight, r);
				}
				else if (item == hotItem && ShadowOnHover && item.Enabled)
				{
					g.FillRectangle(SystemBrushes.ControlLight, r);
				}
				Color textColor = !item.Enabled ? SystemColors.GrayText : item == selectedItem && (KeepSelection || item == pressedItem) ? SystemColors.HighlightText : ForeColor;
				ButtonBarView view = item.Group.View;
				int imageSize = view == ButtonBarView.LargeIcon ? 32 : 16;
				Rectangle image = view == ButtonBarView.LargeIcon ? new Rectangle(r.X + (r.Width - 32) / 2, r.Y + 3, 32, 32)
					: view == ButtonBarView.SmallIconsOnly ? new Rectangle(r.X + 6, r.Y + 6, 16, 16)
					: new Rectangle(r.X + 4, r.Y + 3, 16, 16);
				if (item.Image != null)
				{
					if (item.Enabled)
					{
						g.DrawImage(item.Image, image);
					}
					else
					{
						using (Image scaled = new Bitmap(item.Image, imageSize, imageSize))
						{
							ControlPaint.DrawImageDisabled(g, scaled, image.X, image.Y, BackColor);
						}
					}
				}
				if (view == ButtonBarView.LargeIcon)
				{
					TextRenderer.DrawText(g, item.Text, Font, new Rectangle(r.X, image.Bottom + 2, r.Width, Font.Height + 4), textColor,
						TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
				}
				else if (view != ButtonBarView.SmallIconsOnly)
				{
					TextRenderer.DrawText(g, item.Text, Font, new Rectangle(image.Right + 4, r.Y, r.Right - image.Right - 4, r.Height), textColor,
						TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			ButtonBarGroup group = GetGroupFromPoint(e.Location);
			if (group != null)
			{
				SelectedGroup = group;
				return;
			}
			ButtonBarItem item = GetItemFromPoint(e.X, e.Y);
			if (item != null && item.Enabled)
			{
				pressedItem = item;
				pressedAt = e.Location;
				SelectedItem = item;
				Invalidate();
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			ButtonBarItem item = GetItemFromPoint(e.X, e.Y);
			if (item != hotItem)
			{
				hotItem = item;
				toolTip.SetToolTip(this, item == null ? null : item.ToolTipText);
				Cursor = item != null && item.Cursor != null ? item.Cursor : Cursors.Default;
				Invalidate();
			}
			if (pressedItem != null && e.Button == MouseButtons.Left)
			{
				Size slop = DragMode == DragMode.WhenImmediate ? Size.Empty : SystemInformation.DragSize;
				if (Math.Abs(e.X - pressedAt.X) > slop.Width / 2 || Math.Abs(e.Y - pressedAt.Y) > slop.Height / 2)
				{
					// The bar raises DragEnter on itself with the item, and its handler starts the drag;
					// once that has ended the drag has left the bar.
					ButtonBarItem dragged = pressedItem;
					pressedItem = null;
					OnDragEnter(new DragEventArgs(new DataObject(dragged), 0, e.X, e.Y, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None));
					OnDragLeave(EventArgs.Empty);
					Invalidate();
				}
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			pressedItem = null;
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			hotItem = null;
			Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				toolTip.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
