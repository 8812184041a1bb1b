#region Imports

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Mitanor.Controls.EditBox.Network
{
	/// <summary>
	/// An IPv4 address box: four fields of up to three digits separated by dots. Typing a third
	/// digit or a dot moves to the next field, Backspace in an empty field to the previous one.
	/// Text reads and writes the whole address ("a.b.c.d"). With AutoSize the height follows the
	/// font.
	/// </summary>
	[Designer(typeof(PaseoIPAdressDesigner))]
	public class PaseoIPAdress : UserControl
	{
		private const int FIELD_COUNT = 4;

		private FieldBox[] fields = new FieldBox[FIELD_COUNT];
		private Label[] dots = new Label[FIELD_COUNT - 1];
		private bool autoSize = true;

		/// <summary>
		/// Raised when the text of one field changes.
		/// </summary>
		public event FieldChangedHandler FieldChanged;

		public PaseoIPAdress()
		{
			this.BackColor = SystemColors.Window;
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			for (int i = 0; i < FIELD_COUNT; i++)
			{
				fields[i] = new FieldBox(i);
				fields[i].CedeFocus += new CedeFocusHandler(OnCedeFocus);
				fields[i].FieldTextChanged += new TextChangedHandler(OnFieldTextChanged);
				this.Controls.Add(fields[i]);
				if (i < FIELD_COUNT - 1)
				{
					dots[i] = new Label();
					dots[i].Text = ".";
					dots[i].AutoSize = false;
					dots[i].TextAlign = ContentAlignment.MiddleCenter;
					this.Controls.Add(dots[i]);
				}
			}
			this.Size = new Size(120, 20);
		}

		[DefaultValue(true)]
		public override bool AutoSize
		{
			get { return autoSize; }
			set { autoSize = value; AdjustSize(); }
		}

		[Browsable(true)]
		public override string Text
		{
			get { return string.Join(".", Array.ConvertAll<FieldBox, string>(fields, delegate(FieldBox f) { return f.Text; })); }
			set
			{
				string[] parts = (value == null ? string.Empty : value).Split('.');
				for (int i = 0; i < FIELD_COUNT; i++)
				{
					fields[i].Text = i < parts.Length ? parts[i] : string.Empty;
				}
			}
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			AdjustSize();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			LayoutFields();
		}

		private void AdjustSize()
		{
			if (autoSize && this.IsHandleCreated)
			{
				Size textSize = Utility.CalculateStringSize(this.Handle, this.Font, "888");
				this.Height = textSize.Height + this.Height - this.ClientSize.Height + 2;
			}
		}

		private void LayoutFields()
		{
			int dotWidth = 6;
			int fieldWidth = Math.Max(1, (this.ClientSize.Width - dotWidth * (FIELD_COUNT - 1)) / FIELD_COUNT);
			int left = 0;
			for (int i = 0; i < FIELD_COUNT; i++)
			{
				fields[i].SetBounds(left, 1, fieldWidth, this.ClientSize.Height - 2);
				left += fieldWidth;
				if (i < FIELD_COUNT - 1)
				{
					dots[i].SetBounds(left, 0, dotWidth, this.ClientSize.Height);
					left += dotWidth;
				}
			}
		}

		private bool OnCedeFocus(int fieldId, Direction direction, Selection selection)
		{
			int next = direction == Direction.Forward ? fieldId + 1 : fieldId - 1;
			if (next < 0 || next >= FIELD_COUNT)
			{
				return false;
			}
			fields[next].Focus();
			if (selection == Selection.All)
			{
				fields[next].SelectAll();
			}
			else
			{
				fields[next].SelectionStart = direction == Direction.Forward ? 0 : fields[next].TextLength;
			}
			return true;
		}

		private void OnFieldTextChanged(int fieldId, string newText)
		{
			if (FieldChanged != null)
			{
				FieldChanged(fieldId, newText);
			}
			base.OnTextChanged(EventArgs.Empty);
		}

		/// <summary>
		/// One field: digits only, at most 255.
		/// </summary>
		private class FieldBox : TextBox
		{
			private int fieldId;

			public event CedeFocusHandler CedeFocus;
			public event TextChangedHandler FieldTextChanged;

			public FieldBox(int fieldId)
			{
				this.fieldId = fieldId;
				this.BorderStyle = System.Windows.Forms.BorderStyle.None;
				this.MaxLength = 3;
				this.TextAlign = HorizontalAlignment.Center;
			}

			protected override void OnKeyPress(KeyPressEventArgs e)
			{
				if (e.KeyChar == '.')
				{
					e.Handled = true;
					if (this.TextLength > 0 && CedeFocus != null)
					{
						CedeFocus(fieldId, Direction.Forward, Selection.All);
					}
				}
				else if (e.KeyChar == '\b')
				{
					if (this.TextLength == 0 && CedeFocus != null)
					{
						CedeFocus(fieldId, Direction.Backward, Selection.None);
					}
				}
				else if (!char.IsDigit(e.KeyChar))
				{
					e.Handled = true;
				}
				base.OnKeyPress(e);
			}

			protected override void OnTextChanged(EventArgs e)
			{
				int value;
				if (int.TryParse(this.Text, out value) && value > 255)
				{
					this.Text = "255";
					return;
				}
				base.OnTextChanged(e);
				if (FieldTextChanged != null)
				{
					FieldTextChanged(fieldId, this.Text);
				}
				if (this.TextLength == this.MaxLength && this.Focused && CedeFocus != null)
				{
					CedeFocus(fieldId, Direction.Forward, Selection.All);
				}
			}
		}
	}
}
