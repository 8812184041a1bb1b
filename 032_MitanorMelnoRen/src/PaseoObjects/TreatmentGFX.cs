using System;
using System.Xml.Serialization;
using System.Drawing;

namespace Mitanor.MelnoRen.PaseoObjects
{
	/// <summary>
	/// GFX informations for a Treatment
	/// </summary>
	[Serializable]
	public class TreatmentGFX
	{
		#region Member variables
		
		private TreatmentLocation location;
		private TreatmentSize size;
		private int imageIndex;

		#endregion

		#region Properties
		
		/// <summary>
		/// Treatment GFX location property
		/// </summary>
		[XmlElement("TreatmentLocation")]
		public TreatmentLocation Location
		{
			get{ return location; }
			set{ location= value; }
		}

		/// <summary>
		/// Treatment GFX size property
		/// </summary>
		[XmlElement("TreatmentSize")]
		public TreatmentSize Size
		{
			get{ return size;	}
			set{ size= value;	}
		}

		/// <summary>
		/// Treatment GFX image index
		/// </summary>
		[XmlElement("TreatmentImageIndex")]
		public int ImageIndex
		{
			get{ return imageIndex;	}
			set{ imageIndex= value;	}
		}

		#endregion

		#region Constructor
		
		/// <summary>
		/// Parameterless constructor needed by XML serialization.
		/// </summary>
		public TreatmentGFX()
		{
		}
		
		#endregion
	}
}
