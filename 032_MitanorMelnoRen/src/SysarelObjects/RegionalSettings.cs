using System;
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;

namespace Mitanor.MelnoRen.PaseoObjects
{
	/// <summary>
	/// La classe RegionalSettings contient les informations differenciant un pays/langage du standard Sysarel
	/// qui est le format US
	/// </summary>
	[Serializable()]
	public class RegionalSettings
	{
		/// <summary>
		/// All values come from the current thread culture when the object is built. Deserializing
		/// then overwrites only the elements present in the XML.
		/// </summary>
		private string culture;
		private string decimalSeparator;
		private int decimalDigits;
		private string groupSeparator;
		private string dateTimeFormat;

		#region Culture
		/// <summary>
		/// La culture utilisée par lafichier de paramètrage
		/// </summary>
		[XmlElement("Culture")]
		public string Culture
		{
			get{return culture;}
			set{culture = value;}
		}
		#endregion
	
		#region DecimalSeparator
		/// <summary>
		/// Permet de personnaliser le séparateur pour les décimales
		/// </summary>
		[XmlElement("DecimalSeparator")]
		public string DecimalSeparator
		{
			get{return decimalSeparator;}
			set{decimalSeparator = value;}
		}
		#endregion
	
		#region DecimalDigits
		/// <summary>
		/// Le nombre de décimales utilisées
		/// </summary>
		[XmlElement("DecimalDigits")]
		public int DecimalDigits
		{
			get{return decimalDigits;}
			set{decimalDigits = value;}
		}
		#endregion
	
		#region GroupSeparator
		/// <summary>
		/// Le separateur de groupe
		/// </summary>
		[XmlElement("GroupSeparator")]
		public string GroupSeparator
		{
			get{return groupSeparator;}
			set{groupSeparator = value;}
		}
		#endregion

		#region DateTimeFormat
		/// <summary>
		/// Le format de date utilisé
		/// </summary>
		[XmlElement("DateTimeFormat")]
		public string DateTimeFormat
		{
			get{return dateTimeFormat;}
			set{dateTimeFormat = value;}
		}
		#endregion

		/// <summary>
		/// Constructeur standard initialisant les valeurs en accord avec les paramètres régionaux demandés
		/// </summary>
		public RegionalSettings()
		{
			this.culture = CultureInfo.CurrentCulture.ToString();
			this.decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			this.decimalDigits = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalDigits;
			this.groupSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;
			// FullDateTimePattern is the long date-and-time pattern of the culture, so the format
			// changes with the machine's regional settings.
			this.dateTimeFormat = CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern;
		}
	}
}
