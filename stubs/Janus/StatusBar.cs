// Stand-in for the Janus Windows Forms controls suite (Janus.Windows.UI.StatusBar), written from the project's callers.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.UI;

namespace Janus.Windows.UI.StatusBar
{
	public enum StatusBarPanelType { Headband }

	/// <summary>One panel of a UIStatusBar, found in the bar's Panels by its Key.</summary>
	public class UIStatusBarPanel : ToolStripStatusLabel
	{
		private readonly FormatStyle formatStyle = new FormatStyle();
		private StatusBarPanelAutoSize autoSize = StatusBarPanelAutoSize.None;
		private bool drawBorder;
		private Control control;
		private ToolStripControlHost host;

		public UIStatusBarPanel()
		{
			base.AutoSize = false;
		}

		public string Key
		{
			get { return Name; }
			set { Name = value; }
		}

		public FormatStyle FormatStyle { get { return formatStyle; } }
		public StatusBarPanelType PanelType { get; set; }
		public Color BorderColor { get; set; }
		public int MinWidth { get; set; }
		public int ProgressBarValue { get; set; }

		public new HorizontalAlignment Alignment
		{
			get { return TextAlign == ContentAlignment.MiddleRight ? HorizontalAlignment.Right : TextAlign == ContentAlignment.MiddleCenter ? HorizontalAlignment.Center : HorizontalAlignment.Left; }
			set { TextAlign = value == HorizontalAlignment.Right ? ContentAlignment.MiddleRight : value == HorizontalAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft; }
		}

		public new StatusBarPanelAutoSize AutoSize
		{
			get { return autoSize; }
			set
			{
				autoSize = value;
				Spring = value == StatusBarPanelAutoSize.Spring;
				base.AutoSize = value == StatusBarPanelAutoSize.Contents;
			}
		}

		public bool DrawBorder
		{
			get { return drawBorder; }
			set
			{
				drawBorder = value;
				BorderSides = value ? ToolStripStatusLabelBorderSides.All : ToolStripStatusLabelBorderSides.None;
				BorderStyle = Border3DStyle.SunkenOuter;
			}
		}

		/// <summary>A control shown in place of the panel's text.</summary>
		public Control Control
		{
			get { return control; }
			set
			{
				control = value;
				ToolStrip strip = Owner;
				if (host != null && strip != null)
				{
					strip.Items.Remove(host);
				}
				host = null;
				Visible = value == null;
				if (value != null && strip != null)
				{
					host = new ToolStripControlHost(value) { AutoSize = false, Width = Width };
					strip.Items.Insert(strip.Items.IndexOf(this) + 1, host);
				}
			}
		}
	}

	public class UIStatusBarPanelCollection : JanusCollection<UIStatusBarPanel>
	{
		private readonly ToolStripItemCollection shown;

		internal UIStatusBarPanelCollection(ToolStripItemCollection shown)
		{
			this.shown = shown;
		}

		/// <summary>The panel with the given key, or null.</summary>
		public UIStatusBarPanel this[string key]
		{
			get { return this.FirstOrDefault(p => p.Key == key); }
		}

		protected override void InsertItem(int index, UIStatusBarPanel item)
		{
			base.InsertItem(index, item);
			shown.Add(item);
		}

		protected override void RemoveItem(int index)
		{
			shown.Remove(this[index]);
			base.RemoveItem(index);
		}

		protected override void ClearItems()
		{
			foreach (UIStatusBarPanel item in this)
			{
				shown.Remove(item);
			}
			base.ClearItems();
		}
	}

	public class UIStatusBar : StatusStrip
	{
		private readonly UIStatusBarPanelCollection panels;

		public UIStatusBar()
		{
			panels = new UIStatusBarPanelCollection(Items);
			SizingGrip = false;
		}

		public UIStatusBarPanelCollection Panels { get { return panels; } }
		public Color PanelsBorderColor { get; set; }
	}
}
