// Stand-in for the Janus Windows Forms controls suite (Janus.Windows.UI.Tab), written from the project's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.UI;

namespace Janus.Windows.UI.Tab
{
	public enum TabVisualStyle { Standard, Office2003, Office2007, ExcelMobile, Wizard }

	public class TabEventArgs : EventArgs
	{
		public TabEventArgs(UITabPage page)
		{
			Page = page;
		}

		public UITabPage Page { get; private set; }
	}

	public delegate void TabEventHandler(object sender, TabEventArgs e);

	public class UITabPage : TabPage
	{
		private bool tabVisible = true;
		private Image image;

		public UITabPage()
		{
		}

		public UITabPage(string text) : base(text)
		{
		}

		public string Key { get; set; }

		/// <summary>Tab image; it is added to the owning tab control's image list.</summary>
		public Image Image
		{
			get { return image; }
			set
			{
				image = value;
				UITab owner = Owner;
				if (owner != null)
				{
					owner.ShowImage(this);
				}
			}
		}

		/// <summary>Hiding a page takes its tab out of the tab control; showing it puts it back in place.</summary>
		public bool TabVisible
		{
			get { return tabVisible; }
			set
			{
				tabVisible = value;
				UITab owner = Owner;
				if (owner != null)
				{
					owner.SyncPages();
				}
			}
		}

		internal UITab Owner { get; set; }
	}

	/// <summary>All pages of a UITab, hidden ones included, found by index or Key.</summary>
	public class UITabPageCollection : JanusCollection<UITabPage>
	{
		private readonly UITab owner;

		internal UITabPageCollection(UITab owner)
		{
			this.owner = owner;
		}

		public UITabPage this[string key]
		{
			get { return this.FirstOrDefault(p => p.Key == key); }
		}

		public bool Contains(string key)
		{
			return this[key] != null;
		}

		protected override void InsertItem(int index, UITabPage item)
		{
			if (Contains(item))
			{
				return;
			}
			base.InsertItem(index, item);
			item.Owner = owner;
			owner.ShowImage(item);
			owner.SyncPages();
		}

		protected override void RemoveItem(int index)
		{
			UITabPage item = this[index];
			base.RemoveItem(index);
			item.Owner = null;
			owner.SyncPages();
		}

		protected override void ClearItems()
		{
			foreach (UITabPage item in this)
			{
				item.Owner = null;
			}
			base.ClearItems();
			owner.SyncPages();
		}
	}

	public class UITab : TabControl, ISupportInitialize
	{
		private readonly UITabPageCollection tabPages;
		private readonly FormatStyle panelFormatStyle = new FormatStyle();
		private readonly StateStyles tabsStateStyles = new StateStyles();
		private bool syncing;

		public UITab()
		{
			tabPages = new UITabPageCollection(this);
		}

		public event TabEventHandler SelectedTabChanged;

		public new UITabPageCollection TabPages { get { return tabPages; } }
		public FormatStyle PanelFormatStyle { get { return panelFormatStyle; } }
		public StateStyles TabsStateStyles { get { return tabsStateStyles; } }
		public TabVisualStyle VisualStyle { get; set; }
		public bool ShowFocusRectangle { get; set; }

		public new UITabPage SelectedTab
		{
			get { return base.SelectedTab as UITabPage; }
			set { base.SelectedTab = value; }
		}

		/// <summary>Shows in the tab control the pages whose TabVisible is set, in collection order.</summary>
		internal void SyncPages()
		{
			syncing = true;
			try
			{
				List<UITabPage> visible = tabPages.Where(p => p.TabVisible).ToList();
				foreach (TabPage shown in base.TabPages.Cast<TabPage>().ToList())
				{
					if (!visible.Contains(shown as UITabPage))
					{
						base.TabPages.Remove(shown);
					}
				}
				for (int i = 0; i < visible.Count; i++)
				{
					int at = base.TabPages.IndexOf(visible[i]);
					if (at != i)
					{
						if (at >= 0)
						{
							base.TabPages.Remove(visible[i]);
						}
						base.TabPages.Insert(i, visible[i]);
					}
				}
			}
			finally
			{
				syncing = false;
			}
		}

		internal void ShowImage(UITabPage page)
		{
			if (page.Image == null)
			{
				return;
			}
			if (ImageList == null)
			{
				ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
			}
			string key = "page" + page.GetHashCode();
			ImageList.Images.RemoveByKey(key);
			ImageList.Images.Add(key, page.Image);
			page.ImageKey = key;
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			UITabPage page = e.Control as UITabPage;
			if (!syncing && page != null && !tabPages.Contains(page))
			{
				tabPages.Add(page);
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (!syncing && SelectedTabChanged != null)
			{
				SelectedTabChanged(this, new TabEventArgs(SelectedTab));
			}
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
