namespace Mitanor.MelnoRen.PaseoObjects
{
	using System;
	using System.Xml.Serialization;

	/// <summary>
	/// Collection of deploiement's treatments
	/// </summary>
	[Serializable]
	public sealed class TreatmentCollection : PaseoObjectCollection
	{
		
		/// <summary>
		/// Retreive an object with a given index of the collection.
		/// </summary>
		public Treatment this[int index] 
		{
			get 
			{
				// An out-of-range index throws, and so does an element that is not a Treatment.
				return (Treatment)this.objects[index]; 
			}
		}
		/// <summary>
		/// Retreive an object with a given id of the collection.
		/// </summary>
		public Treatment this[string id] 
		{
			get 
			{
				// The comparison is exact and case-sensitive; the first match wins, and null means
				// not found.
				foreach (Treatment trt in this.objects) 
				{
					if (trt.ID == id)
					{
						return trt;
					}
				}
				return null;
			}
		}
		/// <summary>
		/// Retreive an object with a given id of the collection.
		/// </summary>
		public Treatment this[Guid id] 
		{
			get 
			{
				// The Guid is formatted with default "D" formatting, lowercase with hyphens, so
				// IDs stored in another form do not match.
				return this[id.ToString()];
			}
		}
		/// <summary>
		/// Initializes a new instance of TreatmentCollection class.
		/// </summary>
		public TreatmentCollection() { }
		/// <summary>
		/// Retrieve the first object of the collection having the specified name.
		/// </summary>
		/// <param name="name">Name of the object to retreive.</param>
		/// <returns>The first corresponding treatment, null if none is found.</returns>
		public Treatment GetTreatmentByName(string name) 
		{
			foreach (Treatment trt in this.objects) 
			{
				if (trt.Name == name)
				{
					return trt;
				} 
			}
			return null;
		}
		#region ICloneable Members
		public override object Clone()
		{
			TreatmentCollection clone = new TreatmentCollection();
			foreach (Treatment trt in this.objects)
			{
				// This is a deep copy: each treatment is cloned, so changing the clone leaves the
				// source untouched.
				clone.Add(trt.Clone());
			}
			return clone;
		}
		#endregion
	}
}
