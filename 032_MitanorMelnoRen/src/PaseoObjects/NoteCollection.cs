/*
 * Typed collection of notes kept in the base list, adding lookup by position or by ID and a copy
 * built note by note.
 */
using System;

namespace Mitanor.MelnoRen.PaseoObjects
{
	/// <summary>
	/// Description résumée de NoteCollection.
	/// </summary>
	[Serializable]
	public sealed class NoteCollection : PaseoObjectCollection
	{
		#region Properties
		#region Indexer
		public new Note this[int index]
		{
			get
			{
				return (Note) objects[index];
			}
		}

		public Note this[string id]
		{
			get
			{
				// Linear search that returns the first note whose ID equals id, so the first of
				// any duplicates wins.
				foreach (Note n in objects)
				{
					if (n.ID == id)
					{
						return n;
					}
				}
				// This is also the result for an empty collection.
				return null;
			}
		}
		#endregion
		#endregion

		#region Methods
		#region Constructors

		/// <summary>
        /// Default constructor
		/// </summary>
        public NoteCollection()
		{
		}

		#endregion

		#region ICloneable Members

		public override object Clone()
		{
            NoteCollection newList = new NoteCollection();
			foreach (Note o in this.objects)
			{
				// Each note is cloned and added in the original order.
				newList.Add(o.Clone());
			}
			return newList;
		}
		#endregion
		#endregion
	}
}
