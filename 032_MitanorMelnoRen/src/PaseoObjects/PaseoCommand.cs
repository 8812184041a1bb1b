/*
 * Defines the XML root "Paseo" document of a command, made of a header, a scenario and a footer,
 * plus a typed collection of Log entries. The constructor fills all three parts, and Clone builds
 * a new command from a copy of each part.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Mitanor.MelnoRen.PaseoObjects
{
	[SerializableAttribute()]
	[XmlRoot("Paseo")]
	public sealed class PaseoCommand : System.ICloneable
	{
		#region PrivateVariables
		private Header header;
		private Scenario scenario;
		private Footer footer;
		#endregion PrivateVariables

		#region Properties
		[XmlElement("Header")] 
		public Header Header 
		{
			get { return header;} 
			set { header = value;} 
		}
		[XmlElement("Scenario")] 
		public Scenario Scenario 
		{
			get { return scenario;} 
			set { scenario = value;} 
		}
		[XmlElement("Footer")]
		public Footer Footer 
		{
			get { return footer;} 
			set { footer = value;} 
		}
		#endregion Properties
		#region methods
		/// <summary>
		/// Clone dereferences header, scenario and footer, so setting any of them to null before
		/// cloning would throw a NullReferenceException.
		/// </summary>
		public PaseoCommand()
		{
			header = new Header();
			scenario = new Scenario();
			footer = new Footer();
		}
		#endregion methods
		#region ICloneable Membres
		public object Clone() 
		{
			PaseoCommand userClone = new PaseoCommand();
			Header headerClone = new Header();
			// The header copy is a new Header carrying over only TaskType.
			headerClone.TaskType = this.header.TaskType;
			userClone.header = headerClone;
			//scenario
			Scenario scenClone = (Scenario)this.scenario.Clone();
			userClone.scenario = scenClone;
			Footer footerClone = (Footer)this.footer.Clone();
			userClone.footer = footerClone;
			return userClone;
		}
		#endregion ICloneable Membres
	}
	[Serializable]
	public sealed class LogCollection : PaseoObjectCollection
	{
		public Log this[int index]
		{
			get 
			{
				// The cast throws InvalidCastException if the stored element is not a Log.
				return (Log)objects[index];
			}
		}
		public LogCollection()
		{
		}
		/// <summary>
		/// Builds a new collection, passing each Log to Add in the order it is stored.
		/// </summary>
		public override object Clone()
		{
			LogCollection coll = new LogCollection();
			foreach (Log obj in this.objects)
			{
				coll.Add(obj);
			}
			return coll;
		}
	}
}
