using System.Windows.Forms;

namespace Mitanor.Controls.ListView
{
	/// <summary>
	/// Raised when the editing of a sub item ends: the text that was entered and whether the edit
	/// was cancelled.
	/// </summary>
	public class SubItemEndEditingEventArgs : SubItemEventArgs
	{
		private string displayText;
		private bool cancel;

		public string DisplayText { get { return this.displayText; } set { this.displayText = value; } }
		public bool Cancel { get { return this.cancel; } set { this.cancel = value; } }

		public SubItemEndEditingEventArgs(ListViewItem item, int subItem, string displayText, bool cancel)
			: base(item, subItem)
		{
			this.displayText = displayText;
			this.cancel = cancel;
		}
	}
}
