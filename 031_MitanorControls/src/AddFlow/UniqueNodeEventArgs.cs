using System;

namespace Mitanor.Controls.AddFlow
{
	public class UniqueNodeEventArgs
	{
		#region Members

		private UniqueNode uniqueNode;

		public UniqueNode UniqueNode
		{ get { return this.uniqueNode; } }

		private String text;

		public String Text
		{ get { return this.text; } }

		#endregion

		#region Constructors

		/// <summary>
		/// Passing the node's own text makes the proposed text equal to the current text.
		/// </summary>
		public UniqueNodeEventArgs(UniqueNode un) : this (un, un.Text)
		{}

		public UniqueNodeEventArgs(UniqueNode un, String text)
		{
			uniqueNode = un;
			// Constructing the event args keeps the proposed text without changing the node.
			this.text = text;
		}

		#endregion
	}
}
