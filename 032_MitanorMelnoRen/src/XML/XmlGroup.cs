using System;
using System.Collections;

namespace Mitanor.MelnoRen.XML
{
	/// <summary>
	/// A Group of the parameters file, with its parameters keyed by their key.
	/// </summary>
	public class XmlGroup
	{
		#region Member variables

		private string		id;
		private string		resourceKey;
		private GroupType	type;
		private Hashtable	parameters;

		#endregion

		#region properties

		public string ID
		{
			get{ return id; }
			set{ id = value; }
		}

		public string ResourceKey
		{
			get{ return resourceKey; }
			set{ resourceKey = value; }
		}

		public GroupType Type
		{
			get{ return type; }
			set{ type = value; }
		}

		public Hashtable Parameters
		{
			get{ return parameters; }
		}

		/// <summary>
		/// Parameter of that key, or null when the group has none.
		/// </summary>
		public XmlParameter this[string key]
		{
			get{ return (XmlParameter)parameters[key]; }
		}

		#endregion

		public XmlGroup()
		{
			parameters = new Hashtable();
		}

		/// <summary>
		/// A second parameter with the same key replaces the first.
		/// </summary>
		public void AddParameter(XmlParameter parameter)
		{
			parameters[parameter.Key] = parameter;
		}
	}
}
