/*
 * A small fixed dialog holding a single-date calendar: the caller positions and shows it, then
 * reads Cancel and SelectedDateTime after it closes. A left double-click on a date closes it with
 * Cancel false, and Escape closes it with Cancel true.
 */
#region Using
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.Schedule;
#endregion
// Namespace Definition
namespace Mitanor.Controls.CommonForms
{
	public class frmCalendarPopup : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private Janus.Windows.Schedule.Calendar calendarPopup;
		private bool cancel;

		#region Initializing Code
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// StartPosition is Manual, so the caller must set Location before showing the form;
		/// KeyPreview lets the form see Escape even while the calendar has focus.
		/// </summary>
		private void InitializeComponent()
		{
			this.calendarPopup = new Janus.Windows.Schedule.Calendar();
			((System.ComponentModel.ISupportInitialize)(this.calendarPopup)).BeginInit();
			this.SuspendLayout();
			// 
			// calendarPopup
			// 
			this.calendarPopup.CurrentDate = new System.DateTime(2006, 3, 2, 0, 0, 0, 0);
			this.calendarPopup.FirstMonth = new System.DateTime(2006, 3, 1, 0, 0, 0, 0);
			this.calendarPopup.HideSelection = Janus.Windows.Schedule.HideSelection.HighlightInactive;
			this.calendarPopup.Location = new System.Drawing.Point(0, 0);
			this.calendarPopup.Name = "calendarPopup";
			this.calendarPopup.Size = new System.Drawing.Size(152, 136);
			this.calendarPopup.TabIndex = 0;
			this.calendarPopup.VisualStyle = Janus.Windows.Schedule.VisualStyle.VS2005;
			this.calendarPopup.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.calendarPopup_MouseDoubleClick);
			// 
			// frmCalendarPopup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(152, 136);
			this.ControlBox = false;
			this.Controls.Add(this.calendarPopup);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.Name = "frmCalendarPopup";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCalendarPopup_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.calendarPopup)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region Properties
		public bool Cancel
		{
			get { return this.cancel; }
			set { this.cancel = value; }
		}
		public DateTime SelectedDateTime
		{
			// Reads the calendar's CurrentDate at call time instead of storing a value.
			get { return this.calendarPopup.CurrentDate; }
		}
		#endregion

		#region Constructors
		public frmCalendarPopup()
		{
			this.InitializeComponent();
			this.calendarPopup.SelectionStyle = CalendarSelectionStyle.SelectSingleDate;
		}
		#endregion

		#region Internal Events
		private void calendarPopup_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				DateTime selectedDateTime = this.calendarPopup.GetDateAt(e.X, e.Y);
				// A double-click that does not yield a date later than DateTime.MinValue is
				// ignored, and the popup stays open.
				if(selectedDateTime > DateTime.MinValue)
				{
					this.cancel = false;
					this.Close();
				}
			}
		}
		private void frmCalendarPopup_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.Escape:
				{
					this.cancel = true;
					this.Close();
					break;
				}
			}
		}
		#endregion		
	}
}
