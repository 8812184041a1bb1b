using System;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;
using Mitanor.MelnoRen.RegistryOps;

namespace Mitanor.MelnoRen.PaseoObjects
{
	/// <summary>
	/// La classe modèle de lien GFX
	/// </summary>
	public class GFXLinkModel : ICloneable
	{
		private string name;
		private string id;
		private string description;
		private Color color;

		#region Name
		/// <summary>
		/// Nom du modèle de lien
		/// </summary>
		[XmlElement("Name")]
		public string Name
		{
			get{return name;}
			set{name = value;}
		}
		#endregion
	
		#region ID
		/// <summary>
		/// L'ID du modèle de lien
		/// </summary>
		[XmlElement("LinkModelID")]
		public string ID
		{
			get{return id;}
			set{id = value;}
		}
		#endregion
	
		#region Description
		/// <summary>
		/// La description du lien
		/// </summary>
		[XmlElement("Description")]
		public string Description
		{
			get{return description;}
			set{description = value;}
		}
		#endregion
	
		#region LinkColor
		/// <summary>
		/// Indique la couleur associée aux liens
		/// </summary>
		[XmlIgnore]
		public Color LinkColor
		{
			// This is not written to XML. The color is saved through ModelColor as HTML text
			// instead.
			get{return color;}
			set{color = value;}
		}
		#endregion
	
		#region ModelColor
		/// <summary>
		/// Indique la couleur de dessin du lien
		/// </summary>
		[XmlElement("LinkModelColor")]
		public string ModelColor
		{
			// The color is saved as HTML text through ColorTranslator. A value it cannot parse
			// makes the setter throw.
			get{return ColorTranslator.ToHtml(color);}
			set{color = ColorTranslator.FromHtml(value);}
		}
		#endregion

		#region ICloneable Members

		object ICloneable.Clone()
		{
			// Calling Clone through ICloneable always throws.
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion
	}
}
