// Stand-in for the Janus Windows Forms controls suite (Janus.Windows.EditControls), written from the project's callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.EditControls
{
	public enum BackgroundStyle { Control, ControlGroupBox, ControlPanel, Custom, ExplorerBarBackground, None, Panel, PanelInformation, VerticalGradient }
	public enum ButtonStyle { ImageAndText }
	public enum ComboStyle { Combo, Dropdown, DropDownList }
	public enum FrameStyle { Top, None }
	public enum ImageHorizontalAlignment { Left, Center, Right }
	public enum TextAlignment { Center }

	public class UIButton : Button
	{
		private Icon icon;
		private ImageHorizontalAlignment imageHorizontalAlignment = ImageHorizontalAlignment.Center;
		private readonly Janus.Windows.UI.StateStyles stateStyles = new Janus.Windows.UI.StateStyles();

		public ButtonStyle ButtonStyle { get; set; }
		public Color FlatBorderColor { get; set; }
		public bool HighlightActiveButton { get; set; }
		public bool ShowFocusRectangle { get; set; }
		public Janus.Windows.UI.VisualStyle VisualStyle { get; set; }
		public Janus.Windows.UI.StateStyles StateStyles { get { return stateStyles; } }

		public Icon Icon
		{
			get { return icon; }
			set
			{
				icon = value;
				Image = value == null ? null : value.ToBitmap();
			}
		}

		public ImageHorizontalAlignment ImageHorizontalAlignment
		{
			get { return imageHorizontalAlignment; }
			set
			{
				imageHorizontalAlignment = value;
				switch (value)
				{
					case ImageHorizontalAlignment.Left:
						ImageAlign = ContentAlignment.MiddleLeft;
						TextImageRelation = TextImageRelation.ImageBeforeText;
						break;
					case ImageHorizontalAlignment.Right:
						ImageAlign = ContentAlignment.MiddleRight;
						TextImageRelation = TextImageRelation.TextBeforeImage;
						break;
					default:
						ImageAlign = ContentAlignment.MiddleCenter;
						TextImageRelation = TextImageRelation.Overlay;
						break;
				}
			}
		}

		protected override bool ShowFocusCues
		{
			get { return ShowFocusRectangle && base.ShowFocusCues; }
		}

		/// <summary>Mono draws no text on a button lower than the font height + 9: the text is drawn here then.</summary>
		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			if (Height < Font.Height + 9 && Type.GetType("Mono.Runtime") != null)
			{
				TextRenderer.DrawText(pevent.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
			}
		}
	}

	public class UICheckBox : CheckBox
	{
		public Janus.Windows.UI.VisualStyle VisualStyle { get; set; }
		public bool ShowFocusRectangle { get; set; }
	}

	public class UIRadioButton : RadioButton
	{
		public Janus.Windows.UI.VisualStyle VisualStyle { get; set; }
		public Size ImageSize { get; set; }
	}

	public class UIProgressBar : ProgressBar
	{
		private readonly Janus.Windows.UI.FormatStyle backgroundFormatStyle = new Janus.Windows.UI.FormatStyle();
		private readonly Janus.Windows.UI.FormatStyle progressFormatStyle = new Janus.Windows.UI.FormatStyle();

		public new Janus.Windows.UI.BorderStyle BorderStyle { get; set; }
		public Janus.Windows.UI.FormatStyle BackgroundFormatStyle { get { return backgroundFormatStyle; } }
		public Janus.Windows.UI.FormatStyle ProgressFormatStyle { get { return progressFormatStyle; } }
		public Janus.Windows.UI.VisualStyle VisualStyle { get; set; }
		public Color FlatBorderColor { get; set; }
		public bool ShowPercentage { get; set; }
		public bool UseThemes { get; set; }
	}

	/// <summary>Group box whose frame is a caption line along the top, or nothing.</summary>
	public class UIGroupBox : Panel, ISupportInitialize
	{
		private FrameStyle frameStyle = FrameStyle.Top;

		public UIGroupBox()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public BackgroundStyle BackgroundStyle { get; set; }
		public Janus.Windows.UI.Dock.PanelVisualStyle VisualStyle { get; set; }

		public FrameStyle FrameStyle
		{
			get { return frameStyle; }
			set { frameStyle = value; Invalidate(); }
		}

		[Browsable(true)]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (frameStyle == FrameStyle.Top)
			{
				int y = Font.Height / 2;
				e.Graphics.DrawLine(SystemPens.ControlDark, 0, y, Width, y);
				if (!string.IsNullOrEmpty(Text))
				{
					Size size = TextRenderer.MeasureText(Text, Font);
					e.Graphics.FillRectangle(new SolidBrush(BackColor), 6, 0, size.Width, size.Height);
					TextRenderer.DrawText(e.Graphics, Text, Font, new Point(6, 0), ForeColor);
				}
			}
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	public class UIComboBoxItem
	{
		public UIComboBoxItem()
		{
			ImageIndex = -1;
		}

		public UIComboBoxItem(string text, object value) : this()
		{
			Text = text;
			Value = value;
		}

		public UIComboBoxItem(string text, object value, int imageIndex) : this(text, value)
		{
			ImageIndex = imageIndex;
		}

		public string Text { get; set; }
		public object Value { get; set; }
		public int ImageIndex { get; set; }

		public override string ToString()
		{
			return Text ?? string.Empty;
		}
	}

	/// <summary>Items of a UIComboBox, kept in step with the list the combo box shows.</summary>
	public class UIComboBoxItemCollection : JanusCollection<UIComboBoxItem>
	{
		private readonly ComboBox.ObjectCollection shown;

		internal UIComboBoxItemCollection(ComboBox.ObjectCollection shown)
		{
			this.shown = shown;
		}

		public int Add(string text, object value)
		{
			return Add(new UIComboBoxItem(text, value));
		}

		/// <summary>The item at the given position (declared here so that Items[0] does not bind to this[object]).</summary>
		public new UIComboBoxItem this[int index]
		{
			get { return base[index]; }
			set { base[index] = value; }
		}

		/// <summary>The item whose Value equals the given value, or null.</summary>
		public UIComboBoxItem this[object value]
		{
			get
			{
				foreach (UIComboBoxItem item in this)
				{
					if (Equals(item.Value, value))
					{
						return item;
					}
				}
				return null;
			}
		}

		protected override void InsertItem(int index, UIComboBoxItem item)
		{
			base.InsertItem(index, item);
			shown.Insert(index, item);
		}

		protected override void SetItem(int index, UIComboBoxItem item)
		{
			base.SetItem(index, item);
			shown[index] = item;
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			shown.RemoveAt(index);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			shown.Clear();
		}
	}

	/// <summary>Combo box of UIComboBoxItem entries, drawn with their images when an ImageList is set.</summary>
	public class UIComboBox : ComboBox
	{
		private readonly UIComboBoxItemCollection items;
		private ComboStyle comboStyle = ComboStyle.Combo;
		private ImageList imageList;

		public UIComboBox()
		{
			items = new UIComboBoxItemCollection(base.Items);
		}

		public event EventHandler SelectedItemChanged;

		public new UIComboBoxItemCollection Items { get { return items; } }
		public Janus.Windows.UI.VisualStyle VisualStyle { get; set; }
		public TextAlignment TextAlignment { get; set; }

		public new UIComboBoxItem SelectedItem
		{
			get { return base.SelectedItem as UIComboBoxItem; }
			set { base.SelectedItem = value; }
		}

		public new object SelectedValue
		{
			get { return SelectedItem == null ? null : SelectedItem.Value; }
			set { SelectedItem = items[value]; }
		}

		public ComboStyle ComboStyle
		{
			get { return comboStyle; }
			set
			{
				comboStyle = value;
				DropDownStyle = value == ComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
			}
		}

		public ImageList ImageList
		{
			get { return imageList; }
			set
			{
				imageList = value;
				DrawMode = value == null ? DrawMode.Normal : DrawMode.OwnerDrawFixed;
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (SelectedItemChanged != null)
			{
				SelectedItemChanged(this, e);
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0 && e.Index < items.Count)
			{
				UIComboBoxItem item = items[e.Index];
				int x = e.Bounds.X + 1;
				if (imageList != null && item.ImageIndex >= 0 && item.ImageIndex < imageList.Images.Count)
				{
					imageList.Draw(e.Graphics, x, e.Bounds.Y + (e.Bounds.Height - imageList.ImageSize.Height) / 2, item.ImageIndex);
					x += imageList.ImageSize.Width + 2;
				}
				TextRenderer.DrawText(e.Graphics, item.Text, e.Font, new Rectangle(x, e.Bounds.Y, e.Bounds.Right - x, e.Bounds.Height),
					e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			}
			e.DrawFocusRectangle();
		}
	}

	public class UIColorEntry
	{
		public UIColorEntry(Color color, string colorName)
		{
			Color = color;
			ColorName = colorName;
		}

		public Color Color { get; set; }
		public string ColorName { get; set; }
	}

	public class UIColorEntryCollection : JanusCollection<UIColorEntry>
	{
	}

	/// <summary>The colour choice a UIColorButton offers.</summary>
	public class ColorPicker : Control
	{
		public Color AutomaticColor { get; set; }
		public Color SelectedColor { get; set; }
		public bool ShowMoreColorsButton { get; set; }
		public string AutomaticButtonText { get; set; }
	}

	/// <summary>Button showing the selected colour; a click opens a colour dialog.</summary>
	public class UIColorButton : Button
	{
		private readonly ColorPicker colorPicker = new ColorPicker();

		public ColorPicker ColorPicker { get { return colorPicker; } }
		public Janus.Windows.UI.VisualStyle VisualStyle { get; set; }
		public Color ImageReplaceableColor { get; set; }
		public Size ImageSize { get; set; }
		public bool HighlightActiveButton { get; set; }

		public Color SelectedColor
		{
			get { return colorPicker.SelectedColor; }
			set { colorPicker.SelectedColor = value; Invalidate(); }
		}

		protected override void OnClick(EventArgs e)
		{
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = SelectedColor;
				dialog.AllowFullOpen = colorPicker.ShowMoreColorsButton;
				if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
				{
					SelectedColor = dialog.Color;
				}
			}
			base.OnClick(e);
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			Rectangle swatch = new Rectangle(4, 4, Math.Max(0, Width - 8), Math.Max(0, Height - 8));
			using (SolidBrush brush = new SolidBrush(SelectedColor))
			{
				pevent.Graphics.FillRectangle(brush, swatch);
			}
			pevent.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
		}
	}

	/// <summary>Colour chooser used as a list-view cell editor.</summary>
	public class UIColorPicker : UIColorButton
	{
	}
}
