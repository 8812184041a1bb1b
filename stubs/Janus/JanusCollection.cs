// Stand-in for the Janus Windows Forms controls suite, written from the project's callers.
// Shared list base of the suite's collections: Add returns the index and AddRange takes an array.
using System.Collections.ObjectModel;

namespace Janus.Windows
{
	public class JanusCollection<T> : Collection<T>
	{
		public new int Add(T item)
		{
			base.Add(item);
			return Count - 1;
		}

		public void AddRange(T[] items)
		{
			foreach (T item in items)
			{
				Add(item);
			}
		}
	}
}
