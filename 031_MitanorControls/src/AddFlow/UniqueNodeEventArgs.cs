using System;

namespace Mitanor.Controls.AddFlow
{
	public class UniqueNodeEventArgs
	{
		#region Members

		private UniqueNode uniqueNode;

		public UniqueNode UniqueNode
		{ get { return this.uniqueNode; } }

		#endregion

		#region Constructors

		/// <summary>
		/// Passing the node's own text makes the second constructor's text assignment a no-op.
		/// </summary>
		public UniqueNodeEventArgs(UniqueNode un) : this (un, un.Text)
		{}

		public UniqueNodeEventArgs(UniqueNode un, String text)
		{
			uniqueNode = un;
			// Constructing the event args rewrites the node's Text.
			uniqueNode.Text = text;
		}

		#endregion
	}
}
