// Stand-in for the Janus Windows Forms controls suite (Janus.Windows.GridEX and GridEX.EditControls), written from the project's callers.
// Only the enums and the edit controls are used; the grid itself is not.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
	public enum TextAlignment { Default, Near, Center, Far }
	public enum BorderStyle { Flat, FlatBorder }
	public enum UpDownStyle { Combo, Dropdown }
	public enum VisualStyle { Default, Standard, Office2003, Office2007, VS2005 }
	public enum NumericEditFormatMask { General, Currency, Number }
	public enum NumericEditValueType { UInt16 }
	public enum TriState { False }
}

namespace Janus.Windows.GridEX.EditControls
{
	internal static class Align
	{
		internal static HorizontalAlignment ToHorizontal(TextAlignment alignment)
		{
			switch (alignment)
			{
				case TextAlignment.Center: return HorizontalAlignment.Center;
				case TextAlignment.Far: return HorizontalAlignment.Right;
				default: return HorizontalAlignment.Left;
			}
		}
	}

	public class EditBox : TextBox
	{
		private TextAlignment textAlignment;
		private Janus.Windows.GridEX.BorderStyle borderStyle;

		public Size AutoScrollMargin { get; set; }
		public Size AutoScrollMinSize { get; set; }
		public Color FlatBorderColor { get; set; }
		public ImageList ImageList { get; set; }
		public VisualStyle VisualStyle { get; set; }

		public new Janus.Windows.GridEX.BorderStyle BorderStyle
		{
			get { return borderStyle; }
			set
			{
				borderStyle = value;
				base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			}
		}

		public TextAlignment TextAlignment
		{
			get { return textAlignment; }
			set
			{
				textAlignment = value;
				TextAlign = Align.ToHorizontal(value);
			}
		}
	}

	/// <summary>Text box that takes a number; Value is the number typed, or null when empty.</summary>
	public class NumericEditBox : EditBox
	{
		public NumericEditBox()
		{
			DecimalDigits = -1;
		}

		public int DecimalDigits { get; set; }
		public NumericEditFormatMask FormatMask { get; set; }
		public NumericEditValueType ValueType { get; set; }
		public Janus.Windows.GridEX.TriState AllowParentheses { get; set; }

		public object Value
		{
			get
			{
				decimal number;
				if (!decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out number))
				{
					return null;
				}
				if (ValueType == NumericEditValueType.UInt16)
				{
					return Convert.ToUInt16(number);
				}
				return number;
			}
			set { Text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture); }
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '-'
				&& !(ValueType != NumericEditValueType.UInt16 && separator.IndexOf(e.KeyChar) >= 0))
			{
				e.Handled = true;
			}
			base.OnKeyPress(e);
		}
	}

	/// <summary>Up-down box of whole numbers.</summary>
	public class IntegerUpDown : NumericUpDown
	{
		private TextAlignment textAlignment;

		public IntegerUpDown()
		{
			base.Maximum = int.MaxValue;
		}

		public int MaxLength { get; set; }
		public UpDownStyle UpDownStyle { get; set; }
		public VisualStyle VisualStyle { get; set; }

		public new int Maximum
		{
			get { return (int)base.Maximum; }
			set { base.Maximum = value; }
		}

		public new int Minimum
		{
			get { return (int)base.Minimum; }
			set { base.Minimum = value; }
		}

		public new int Value
		{
			get { return (int)base.Value; }
			set { base.Value = value; }
		}

		public TextAlignment TextAlignment
		{
			get { return textAlignment; }
			set
			{
				textAlignment = value;
				// Mono's NumericUpDown draws no value when right-aligned: Far shows left-aligned there.
				HorizontalAlignment align = Align.ToHorizontal(value);
				TextAlign = align == HorizontalAlignment.Right && Type.GetType("Mono.Runtime") != null ? HorizontalAlignment.Left : align;
			}
		}
	}
}
