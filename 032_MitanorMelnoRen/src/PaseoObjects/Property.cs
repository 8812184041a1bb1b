using System;

namespace Mitanor.MelnoRen.PaseoObjects
{
	/// <summary>
	/// Property is a PaseoTypedObject used to define the properties of a PaseoWrapper
	/// </summary>
	[Serializable]
	public sealed class Property : PaseoTypedObject, System.ICloneable
	{
		public Property()
		{
		}

		public Property(string name, string Value, PaseoCustomType type): base(name, Value, type)
		{
		}

		#region ICloneable Members

		public object Clone()
		{
			// Name, Value and Type are passed by reference into the copy, so a mutable Type is
			// shared.
			return new Property(this.Name, this.Value, this.Type);
		}

		#endregion
	}
}
