/*
 * Names the object a loop points at by its ID and object type, both written as XML attributes; the
 * parameterless constructor lets XmlSerializer create it.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Mitanor.MelnoRen.PaseoObjects
{
	public class LoopTarget
	{
		private string id;
		private PaseoObjectType type;

		[XmlAttribute("id")]
		public string ID
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}		

		[XmlAttribute("ObjectType")]
		public PaseoObjectType ObjectType
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}

		public LoopTarget()
		{
		}

		public LoopTarget(string ID, PaseoObjectType type)
		{
			this.id = ID;
			this.type = type;
		}
	}
}
