/*
 * Groups a formula function's name, help text and overloads, taking the help strings from
 * PaseoRessourcesManager through keys built from the name. Signatures are kept in the order they
 * were added.
 */
using System.Collections;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.PaseoObjects;
 
namespace Mitanor.MelnoRen.ToolBox
{
	/// <summary>
	/// Context des fonctions.
	/// </summary>
	public class FunctionContext
	{
		private string name;
		public string Name
		{
			get{return name;}
		}


		private string helpText;
		public string HelpText
		{
			get{return helpText;}
		}


		private ArrayList signatures;
		public ArrayList Signatures
		{
			get{return signatures;}
		}


		private PaseoRessourcesManager resMgr;


		public FunctionContext(string name)
		{
			this.name = name;
			this.signatures = new ArrayList();
			this.resMgr = new PaseoRessourcesManager();
			this.helpText = resMgr.GetRessource(string.Format("Formula.Help.{0}",this.name));
		}

		public FunctionContext(string name, Signature signature):this(name)
		{
			this.signatures.Add(signature);			
			// The first signature always uses index 0 in its help key.
			string txt = this.resMgr.GetRessource(string.Format("Formula.Help.{0}.Signature{1}",this.name, 0));
			if (txt != null)
				signature.HelpText = txt;
		}

		public void AddSignature(PaseoCustomType returnType, string text, int paramsNumber)
		{
			Signature s = new Signature(text, returnType, paramsNumber);
			this.signatures.Add(s);
			// The index is the count minus one, so the help key matches the new signature's
			// position; for a function named Sum, the second signature reads
			// "Formula.Help.Sum.Signature1".
			string txt = this.resMgr.GetRessource(string.Format("Formula.Help.{0}.Signature{1}",this.name, this.Signatures.Count-1));
			if (txt != null)
				s.HelpText = txt;
		}

		public void AddSignature(Signature s)
		{
			// This overload sets no help text on the signature.
			this.signatures.Add(s);
		}

	}
}
