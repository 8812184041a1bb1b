using System;

namespace Mitanor.MelnoRen.ToolBox
{
	/// <summary>LinkDescriptor</summary>
	public class LinkDescriptor
	{
		/// <summary>
		/// Holds one link found in a formula: its kind and the step it starts from.
		/// </summary>
		private PaseoObjects.LinkModelType model;
		private string origin;

		/// <summary>Modèle du lien</summary>
		public PaseoObjects.LinkModelType Model
		{
			get
			{
				return model;
			}
			set
			{
				model = value;
			}
		}
		/// <summary>Origine du lien</summary>
		public string Origin
		{
			get
			{
				return origin;
			}
			set
			{
				origin = value;
			}
		}

		/// <summary>Constructeur standard</summary>
		public LinkDescriptor()
		{
			// With no arguments the model is None and Origin stays null.
			model = PaseoObjects.LinkModelType.None;
 		}

		/// <summary>Constructeur spécifique : Type et origine</summary>
		/// <param name="type">Le type du lien</param>
		/// <param name="sourceTreatment">Le nom de la vue sur laquelle le lien est défini</param>
		public LinkDescriptor(PaseoObjects.LinkModelType type, string sourceTreatment)
		{
			model = type;
			origin = sourceTreatment;
		}
	}
}
