/*
 * Event data carrying an array of selected names; the default constructor makes a one-slot array.
 */
using System;

namespace Mitanor.Controls.Buttons
{
	public class SysarelEllipsisButtonEventArgs : EventArgs
	{
		private string[] selectedNames;
		public string[] SelectedNames
		{
			get
			{
				return selectedNames;
			}
		}
		public SysarelEllipsisButtonEventArgs() : base()
		{
			selectedNames = new string[1];
		}

		public SysarelEllipsisButtonEventArgs(string[] selectedNames) : this()
		{
			// Replaces the default array with the caller's reference.
			this.selectedNames = selectedNames;
		}

		public SysarelEllipsisButtonEventArgs(string selectedName) : this()
		{
			// Fills the default one-slot array.
			this.selectedNames[0] = selectedName;
		}
	}
}
