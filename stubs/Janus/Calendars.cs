// Stand-in for the Janus Windows Forms controls suite (Janus.Windows.CalendarCombo and Janus.Windows.Schedule), written from the project's callers.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Janus.Windows.CalendarCombo
{
	public enum DateFormat { ShortDateTime }

	/// <summary>Date and time picker.</summary>
	public class CalendarCombo : DateTimePicker
	{
		private DateFormat dateFormat;

		public DateFormat DateFormat
		{
			get { return dateFormat; }
			set
			{
				dateFormat = value;
				Format = DateTimePickerFormat.Custom;
				CustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " "
					+ System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
			}
		}
	}
}

namespace Janus.Windows.Schedule
{
	public enum HideSelection { HighlightInactive }
	public enum VisualStyle { VS2005 }
	public enum CalendarSelectionStyle { SelectSingleDate }

	/// <summary>Month calendar with a current date.</summary>
	public class Calendar : MonthCalendar, ISupportInitialize
	{
		private CalendarSelectionStyle selectionStyle;

		public HideSelection HideSelection { get; set; }
		public VisualStyle VisualStyle { get; set; }

		public CalendarSelectionStyle SelectionStyle
		{
			get { return selectionStyle; }
			set
			{
				selectionStyle = value;
				MaxSelectionCount = 1;
			}
		}

		public DateTime CurrentDate
		{
			get { return SelectionStart; }
			set { SetDate(value); }
		}

		/// <summary>First month to show; only kept: the calendar shows the month of its selection.</summary>
		public DateTime FirstMonth { get; set; }

		/// <summary>The date shown at the given point, or DateTime.MinValue outside the days.</summary>
		public DateTime GetDateAt(int x, int y)
		{
			HitTestInfo hit = HitTest(x, y);
			return hit.HitArea == HitArea.Date ? hit.Time : DateTime.MinValue;
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
