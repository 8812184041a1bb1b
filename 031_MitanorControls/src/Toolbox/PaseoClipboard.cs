using System;
using System.Collections;

using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.Controls.Toolbox
{
	/// <summary>
	/// Oggetto di appoggio per i copia/incolla degli elementi del diagramma di flusso
	/// </summary>
	public class PaseoClipboard
	{
		#region variabili private
		private string sourceScenario;
		private ArrayList copiedNodes;
		private ArrayList copiedLinks;
		private VariableCollection copiedVariables;
		#endregion

		#region Properties
		/// <summary>
		/// Restituisce il numero di oggetti (nodi + link) copiati
		/// </summary>
		public int Count{ get{return copiedNodes.Count + copiedLinks.Count;} }
		/// <summary>
		/// Restituisce il numero di nodi copiati
		/// </summary>
		public int CountNodes{ get{return copiedNodes.Count;} }
		/// <summary>
		/// Restituisce il numero di link copiati 
		/// </summary>
		public int CountLinks{ get{return copiedLinks.Count;} }
		/// <summary>
		/// Restituisce o imposta lo scenario d'origine degli oggetti copiati
		/// </summary>
		public string SourceScenario
		{
			get{return this.sourceScenario;}
			set{this.sourceScenario = value;}
		}

		/// <summary>
		/// Restiutisce o imposta l'array con i nodi del diagramma copiati
		/// </summary>
		public ArrayList CopiedNodes
		{
			get{return this.copiedNodes;}
			set{this.copiedNodes = value;}
		}

		/// <summary>
		/// Restiutisce o imposta l'array con i link del diagramma copiati
		/// </summary>
		public ArrayList CopiedLinks
		{
			get{return this.copiedLinks;}
			set{this.copiedLinks = value;}
		}

		/// <summary>
		/// Restiutisce o imposta l'array con le variabili del diagramma copiate
		/// </summary>
		public VariableCollection CopiedVariables
		{
			get{return this.copiedVariables;}
			set{this.copiedVariables = value;}
		}
		#endregion

		#region Costruttore
		public PaseoClipboard()
		{
			// Count and CountNodes/CountLinks read these lists directly, so assigning null through
			// the setters makes them throw.
			this.copiedNodes	= new ArrayList();
			this.copiedLinks	= new ArrayList();
			this.copiedVariables = new VariableCollection();
		}
		#endregion

		#region Metodi

		/// <summary>
		/// Pulisce il contenuto degli oggetti copiati
		/// </summary>
		public void Clear()
		{
			this.copiedNodes.Clear();
			this.copiedLinks.Clear();
			// The variable collection is replaced rather than emptied, so a reference taken
			// earlier from CopiedVariables keeps its contents. The node and link lists are emptied
			// in place, so earlier references to them see the clear.
			this.copiedVariables = new VariableCollection();

			// The scenario starts as null after construction but becomes an empty string after
			// Clear, so callers checking for "no source" must handle both.
			this.sourceScenario = String.Empty;
			return;
		}
		#endregion
	}
}
