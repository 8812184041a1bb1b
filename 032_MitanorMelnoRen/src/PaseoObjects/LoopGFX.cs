using System;
using System.Xml.Serialization;
using System.Drawing;

namespace Mitanor.MelnoRen.PaseoObjects
{
	/// <summary>
	/// GFX informations for a Loop
	/// </summary>
	[Serializable]
	public class LoopGFX
	{
		#region Member variables
		
		/// <summary>
		/// The element names keep loop and treatment graphics apart in the XML.
		/// </summary>
		private LoopLocation location;
		private LoopSize size;
		private int imageIndex;

		#endregion

		#region Properties
		
		/// <summary>
		/// Loop GFX location property
		/// </summary>
		[XmlElement("LoopLocation")]
		public LoopLocation Location
		{
			get{ return location; }
			set{ location= value; }
		}

		/// <summary>
		/// Loop GFX size property
		/// </summary>
		[XmlElement("LoopSize")]
		public LoopSize Size
		{
			get{ return size;	}
			set{ size= value;	}
		}

		/// <summary>
		/// Loop GFX image index
		/// </summary>
		[XmlElement("LoopImageIndex")]
		public int ImageIndex
		{
			get{ return imageIndex;	}
			set{ imageIndex= value;	}
		}

		#endregion

		#region Constructor
		
		public LoopGFX()
		{
		}
		
		#endregion
	}
}
