using System.Xml.Serialization;
using Lassalle.Flow;
using Mitanor.Controls.AddFlow;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.Ressources;

namespace Mitanor.Controls.Toolbox
{
	#region Classe di supporto per copia/incolla collegamenti

	/// <summary>
	/// Holds one copied link. The Original* fields record the endpoints it came from. The New*
	/// fields are left for the code that pastes it.
	/// </summary>
	public class PaseoClipboardLink
	{
		private string text;
		private object tag;
		private string originalLinkOrg;
		private string originalLinkDst;
		private string newLinkOrg;
		private string newLinkDst;

		#region Proprietà
		/// <summary>
		/// Nome del collegamento
		/// </summary>
		public string Text
		{
			get { return this.text; }
			set { this.text = value; }
		}

		/// <summary>
		/// Tag del collegamento
		/// </summary>
		public object Tag
		{
			get { return this.tag; }
			set { this.tag = value; }
		}

		/// <summary>
		/// Primo estremo del collegamento originale
		/// </summary>
		public string OriginalLinkOrg
		{
			get { return this.originalLinkOrg; }
			set { this.originalLinkOrg = value; }
		}

		/// <summary>
		/// Secondo estremo del collegamento originale
		/// </summary>
		public string OriginalLinkDst
		{
			get { return this.originalLinkDst; }
			set { this.originalLinkDst = value; }
		}

		/// <summary>
		/// Primo estremo del collegamento copiato
		/// </summary>
		public string NewLinkOrg
		{
			get { return this.newLinkOrg; }
			set { this.newLinkOrg = value; }
		}

		/// <summary>
		/// Secondo estremo del collegamento copiato
		/// </summary>
		public string NewLinkDst
		{
			get { return this.newLinkDst; }
			set { this.newLinkDst = value; }
		}

		#endregion
		#region Costruttori
		/// <summary>
		/// Leaves every field null. A public parameterless constructor is what XmlSerializer
		/// requires.
		/// </summary>
		public PaseoClipboardLink()
		{

		}

		/// <summary>
		/// A null sourceLink throws on the first line. Tag keeps the same object, not a copy. Each
		/// endpoint id is recorded only when that node is a UniqueNode; otherwise it stays null.
		/// </summary>
		public PaseoClipboardLink(Lassalle.Flow.Link sourceLink)
		{
			this.text = sourceLink.Text;
			if(sourceLink.Tag != null)
				this.tag = sourceLink.Tag;
			if(sourceLink.Dst != null && sourceLink.Dst is UniqueNode)
				this.originalLinkDst = ((UniqueNode)sourceLink.Dst).UniqueIdentifierString;
			if(sourceLink.Org != null && sourceLink.Org is UniqueNode)
				this.originalLinkOrg = ((UniqueNode)sourceLink.Org).UniqueIdentifierString;
		}
		
		#endregion
	}

	#endregion
}
