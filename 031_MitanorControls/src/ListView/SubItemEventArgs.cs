/*
 * Event data pairing a list view item with one sub-item index, both set by the constructor and
 * exposed read-only.
 */
using System;

using System.Windows.Forms;

namespace Mitanor.Controls.ListView {
	public class SubItemEventArgs : EventArgs {
		private ListViewItem item;
		/// <summary>
		/// The constructor always overwrites this -1 initializer with its argument.
		/// </summary>
		private int subItemIndex = -1;

		public int SubItem { get { return this.subItemIndex; }}
		public ListViewItem Item { get { return this.item; }}

		public SubItemEventArgs(ListViewItem item,int subItem)
		{
			this.subItemIndex = subItem;
			this.item = item;
		}  
	}
}
