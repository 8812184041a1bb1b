/*
 * Typed view over the base collection's object list for Loop items, with lookup by position, ID
 * and name, and a Clone that fills a new collection with each loop's clone.
 */
using System;

namespace Mitanor.MelnoRen.PaseoObjects
{
	[Serializable()]
	public sealed class LoopCollection : PaseoObjectCollection
	{
		public Loop this[int index]
		{
			get
			{
				return (Loop) this.objects[index];
			}
		}

		public Loop this[string id]
		{
			get
			{
				// Linear search returning the first loop whose ID matches, or null when none does.
				foreach (Loop l in this.objects)
				{
					if (l.ID == id) { return l; }
				}

				return null;
			}
		}

		public LoopCollection()
		{
		}

		public Loop GetLoopByName(string name)
		{
			foreach (Loop l in this.objects)
			{
				if (l.Name == name) { return l; }
			}

			return null;
		}

		public override object Clone()
		{
			LoopCollection cloneLoops = new LoopCollection();
			foreach (Loop l in this.objects)
			{
				cloneLoops.Add(l.Clone());
			}

			return cloneLoops;
		}
	}
}
