using System;
using System.Collections;

namespace Mitanor.Controls.AddFlow
{
	/// <summary>
	/// Carries the flow items (nodes and links) an event is about.
	/// </summary>
	public class FlowItemsEventArgs : EventArgs
	{
		private ArrayList items;

		public ArrayList Items
		{ get { return this.items; } }

		public FlowItemsEventArgs(ArrayList items)
		{
			this.items = items;
		}
	}

	/// <summary>
	/// Raised before flow items are removed; setting Cancel keeps them.
	/// </summary>
	public class BeforeRemoveItemsEventArgs : FlowItemsEventArgs
	{
		private bool cancel;

		public bool Cancel
		{
			get { return this.cancel; }
			set { this.cancel = value; }
		}

		public BeforeRemoveItemsEventArgs(ArrayList items) : base(items)
		{
		}
	}
}
