using System.Xml;
using System.Xml.Serialization;
using Mitanor.MelnoRen.RegistryOps;
namespace Mitanor.MelnoRen.PaseoObjects
{
	/// <summary>
	/// Cette classe permet de stocker le résultat d'un traitement
	/// </summary>
	public class TreatmentResult
	{
		/// <summary>
		/// Stores a step's outcome. Both fields are saved as XML attributes.
		/// </summary>
		private bool hasResult;
		private string returnCode;

		#region HasResult
		/// <summary>
		/// Indique si le traitement possède un résultat
		/// </summary>
		[XmlAttribute("hasResult")]
		public bool HasResult
		{
			get{return hasResult;}
			set{hasResult = value;}
		}
		#endregion

		#region ReturnCode
		/// <summary>
		/// Le code de retour du traitement
		/// </summary>
		[XmlAttribute("returnCode")]
		public string ReturnCode
		{
			get{return returnCode;}
			set{returnCode = value;}
		}
		#endregion

		/// <summary>
		/// Le constructeur standard de la classe
		/// </summary>
		public TreatmentResult() : this(false, "none")
		{
		}

		/// <summary>
		/// Le constructeur spécifique  de la classe permettant d'instancier les membres de la classe
		/// </summary>
		/// <param name="hasResult">Le statut du résultat</param>
		/// <param name="returnCode">Le code de retour du résultat</param>
		public TreatmentResult(bool hasResult, string returnCode)
		{
			this.hasResult = hasResult;
			this.returnCode = returnCode;
		}
	}
}
