namespace Mitanor.MelnoRen.PaseoObjects
{
	using System;
	using System.Xml;
	using System.Xml.Serialization;
	using Mitanor.MelnoRen.PaseoObjects;

	/// <summary>
	/// Summary description for BreakPoint.
	/// </summary>
	[Serializable]
	public sealed class BreakPoint : ICloneable
	{
		#region Attributes
		/// <summary>
		/// A new breakpoint starts disabled and untriggered; Clone copies both flags so a cloned
		/// breakpoint keeps its hit state.
		/// </summary>
		private bool enabled;
		private bool triggered;
		#endregion
		
		#region Methods
		/// <summary>
		/// Serialized as the XML attribute "enabled"; renaming the attribute breaks reading files
		/// saved earlier.
		/// </summary>
		[XmlAttribute("enabled")]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				this.enabled = value;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Serialized as the XML attribute "triggered", alongside "enabled", so a saved breakpoint
		/// keeps whether it was hit.
		/// </summary>
		[XmlAttribute("triggered")]
		public bool Triggered
		{
			get
			{
				return this.triggered;
			}
			set
			{
				this.triggered = value;
			}
		}
		#endregion
		#region Methods
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="BreakPoint"/>.
		/// </summary>
		public BreakPoint()
		{
			this.enabled = false;
			this.triggered = false;
		}
		#endregion
		#region Methods
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="BreakPoint"/>.
		/// </summary>
		/// <param name="enabled">Indique si l'instance est activée.</param>
		public BreakPoint(bool enabled) 
		{
			this.enabled = enabled;
			this.triggered = false;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Clone cet objet.
		/// </summary>
		/// <returns>Renvoie un clone de cet objet.</returns>
		public object Clone()
		{
			// The constructor always resets triggered to false, so it is copied by hand
			// afterwards.
			BreakPoint clonedBreakPoint = new BreakPoint(this.Enabled);
			clonedBreakPoint.triggered = this.triggered;
			return clonedBreakPoint;
		}
		#endregion


	}
}
