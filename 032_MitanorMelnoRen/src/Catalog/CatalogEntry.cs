/*
 * Holds one entry of the template scenario catalog and is meant for XmlSerializer. Code and
 * Technology are written as XML attributes, and the date, the two encoded images, the edition and
 * the French and English texts are written as elements. FileName is kept out of the XML. Both
 * image getters go through ToBitmap, which hands the encoded text and the entry's code, as a
 * string, to IconsToolbox.ConvertStringToBitmap. The localized getters ask PaseoRessourcesManager
 * for the active language and return French text only for French, and English text for every other
 * value.
 */
using System;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.ToolBox;
using System.Drawing;

namespace Mitanor.MelnoRen.Catalog
{
	/// <summary>
	/// Décrit une entrée dans le catalogue des scénarios types.
	/// </summary>
	[Serializable]
	public class CatalogEntry
	{
		#region code
		/// <summary>
		/// Besides identifying the entry, the code is passed as the second argument of every image
		/// conversion done by ToBitmap.
		/// </summary>
		private int code;
		[System.Xml.Serialization.XmlAttribute("code")]
		public int Code
		{
			get
			{
				return this.code;
			}
			set
			{
				code = value;	
			}
		}
		#endregion
		#region technology
		private Technology technology;
		[System.Xml.Serialization.XmlAttribute("technology")]
		public Technology Technology
		{
			get
			{
				return this.technology;
			}
			set
			{
				technology = value;	
			}
		}
		#endregion
		#region publicationDate
		private DateTime publicationDate;
		[System.Xml.Serialization.XmlElement("PublicationDate")]
		public DateTime PublicationDate
		{
			get
			{
				return this.publicationDate;
			}
			set
			{
				publicationDate = value;	
			}
		}
		#endregion

		#region smallImageData
		/// <summary>
		/// Holds the small image as encoded text; it is turned into a bitmap only when
		/// GetSmallBitmap or ToBitmap is called, never at load time.
		/// </summary>
		private string smallImageData;
		[System.Xml.Serialization.XmlElement("SmallImageData")]
		public string SmallImageData
		{
			get
			{
				return this.smallImageData;
			}
			set
			{
				smallImageData = value;	
			}
		}
		#endregion
		#region largeImageData
		private string largeImageData;
		[System.Xml.Serialization.XmlElement("LargeImageData")]
		public string LargeImageData
		{
			get
			{
				return this.largeImageData;
			}
			set
			{
				largeImageData = value;	
			}
		}
		#endregion
		#region edition
		private PaseoObjects.PaseoEditions edition;
		[System.Xml.Serialization.XmlElement("Edition")]
		public PaseoObjects.PaseoEditions Edition
		{
			get
			{
				return this.edition;
			}
			set
			{
				edition = value;	
			}
		}
		#endregion
		#region frenchTitle
		private string frenchTitle;
		[System.Xml.Serialization.XmlElement("FrenchTitle")]
		public string FrenchTitle
		{
			get
			{
				return this.frenchTitle;
			}
			set
			{
				frenchTitle = value;	
			}
		}
		#endregion
		#region frenchSummary
		private string frenchSummary;
		[System.Xml.Serialization.XmlElement("FrenchSummary")]
		public string FrenchSummary
		{
			get
			{
				return this.frenchSummary;
			}
			set
			{
				frenchSummary = value;	
			}
		}
		#endregion


		#region englishTitle
		private string englishTitle;
		[System.Xml.Serialization.XmlElement("EnglishTitle")]
		public string EnglishTitle
		{
			get
			{
				return this.englishTitle;
			}
			set
			{
				englishTitle = value;	
			}
		}
		#endregion
		#region englishSummary
		private string englishSummary;
		[System.Xml.Serialization.XmlElement("EnglishSummary")]
		public string EnglishSummary
		{
			get
			{
				return this.englishSummary;
			}
			set
			{
				englishSummary = value;	
			}
		}
		#endregion

		#region fileName
		private string fileName;
		/// <summary>
		/// XmlSerializer neither writes nor reads this value, so after deserialization it stays
		/// null unless the caller sets it.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string FileName
		{
			get
			{
				return this.fileName;
			}
			set
			{
				fileName = value;	
			}
		}
		#endregion

		#region initializations
		/// <summary>
		/// Initialisations.
		/// </summary>
		public CatalogEntry()
		{
			// XmlSerializer builds objects through this parameterless constructor, so the current
			// time stays as the date only when the XML has no PublicationDate element.
			publicationDate = DateTime.Now;
		}

		/// <summary>
		/// Initialisations.
		/// </summary>
        public CatalogEntry(int code)
            : this()
		{
			// Chaining to this() means an entry built from a code also gets its publication date
			// set to now.
			this.code = code;
		}


		#endregion
		#region public methodes
		/// <summary>
		/// Retourne une bitmap 32 bits obtenu à partir de la l'image grand format encodée dans largeImageData.
		/// </summary>
		/// <returns></returns>
		public Bitmap GetLargeBitmap()
		{
			// The result depends on the current code, because ToBitmap passes it along; changing
			// Code changes what is handed to the converter.
			return ToBitmap(largeImageData);
		}

		/// <summary>
		/// Retourne une bitmap 32 bits obtenu à partir de la l'image petit format encodée dans smallImageData.
		/// </summary>
		/// <returns></returns>
		public Bitmap GetSmallBitmap()
		{
			return ToBitmap(smallImageData);
		}

		/// <summary>
		/// Retourne un résumé dans la langue active.
		/// </summary>
		/// <returns></returns>
		public string GetLocalizedSummary()
		{
			switch (Ressources.PaseoRessourcesManager.GetPaseoLanguage())
			{
				case Ressources.PaseoLanguage.French:
					return this.FrenchSummary;
				case Ressources.PaseoLanguage.English:
				// Any language other than French falls through to English, including values added
				// to the language enumeration later.
				default:
					return this.EnglishSummary;
			}
		}

		/// <summary>
		/// Retourne un titre dans la langue active.
		/// </summary>
		/// <returns></returns>
		public string GetLocalizedTitle()
		{
			switch (Ressources.PaseoRessourcesManager.GetPaseoLanguage())
			{
				case Ressources.PaseoLanguage.French:
					return this.FrenchTitle;
				case Ressources.PaseoLanguage.English:
				default:
					return this.EnglishTitle;
			}
		}

        /// <summary>
        /// The code is passed in decimal text form; for example, code 42 is sent as "42".
        /// </summary>
        public Bitmap ToBitmap(string imageData)
        {
            return Mitanor.MelnoRen.ToolBox.IconsToolbox.ConvertStringToBitmap(imageData, code.ToString());
        }

		#endregion
	}
}
