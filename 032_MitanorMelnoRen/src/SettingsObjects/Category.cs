using System;
using System.Collections;
using System.Xml.Serialization;

namespace Mitanor.MelnoRen.SettingsObjects
{
	/// <summary>
	/// A wrappers category of the designer: an ID, a 1-based icon index, a name and the codes of
	/// the wrappers it holds.
	/// </summary>
	[Serializable()]
	public class Category : ICloneable
	{
		private int id;
		private int iconIndex;
		private string name;
		private ArrayList codes;

		[XmlAttribute("id")]
		public int ID
		{
			get { return this.id; }
			set { this.id = value; }
		}

		[XmlAttribute("iconIndex")]
		public int IconIndex
		{
			get { return this.iconIndex; }
			set { this.iconIndex = value; }
		}

		[XmlAttribute("name")]
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		[XmlArray("Codes")]
		[XmlArrayItem("Code", typeof(int))]
		public ArrayList Codes
		{
			get { return this.codes; }
			set { this.codes = value; }
		}

		public Category()
		{
			this.codes = new ArrayList();
		}

		public Category(int id, int iconIndex, string name) : this()
		{
			this.id = id;
			this.iconIndex = iconIndex;
			this.name = name;
		}

		public object Clone()
		{
			Category category = new Category(this.id, this.iconIndex, this.name);
			category.codes.AddRange(this.codes);
			return category;
		}
	}
}
