using System;

namespace Mitanor.MelnoRen.PaseoObjects
{
	/// <summary>
	/// Collection of the properties (parameters) of a treatment.
	/// </summary>
	[Serializable]
	public sealed class PropertyCollection : PaseoObjectCollection
	{
		#region Indexer
		/// <summary>
		/// Property by position; XmlSerializer needs this typed indexer.
		/// </summary>
		public Property this[int index]
		{
			get
			{
				return (Property) objects[index];
			}
		}

		/// <summary>
		/// Property by name, or null when the collection has none of that name.
		/// </summary>
		public Property this[string name]
		{
			get
			{
				foreach (Property p in objects)
				{
					// Names match whatever their case: the plug-ins write "type", the documentation reads "Type".
					if (String.Compare(p.Name, name, true) == 0)
					{
						return p;
					}
				}
				return null;
			}
		}
		#endregion

		#region Constructors
		public PropertyCollection()
		{
		}

		public PropertyCollection(Property[] properties)
		{
			this.AddRange(properties);
		}
		#endregion

		#region Methods
		/// <summary>
		/// The treatment type is the wrapper code held by the "type" property; 0 when there is none.
		/// </summary>
		public int GetTypeProperty()
		{
			Property type = this["type"];
			if (type == null)
			{
				return 0;
			}
			return Convert.ToInt32(type.Value);
		}

		/// <summary>
		/// Each property is cloned, so the copy does not share Property objects with the source.
		/// </summary>
		public override object Clone()
		{
			PropertyCollection newList = new PropertyCollection();
			foreach (Property p in this.objects)
			{
				newList.Add(p.Clone());
			}
			return newList;
		}
		#endregion
	}
}
