/*
 * Describes a function signature for display: return type, text, parameter count and help text;
 * the shorter constructors default to Numeric, zero parameters and a fixed help string.
 */
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.ToolBox
{
	public class Signature
	{
		private string text;
		private string helpText;
		private int parametersNumber;
		private PaseoCustomType returnType;

		public PaseoCustomType ReturnType
		{
			get { return returnType; }
		}

		public string Text
		{
			get { return text; }
		}

		public string HelpText
		{
			get { return helpText; }
			set { helpText = value; }
		}

		public int ParametersNumber
		{
			get { return parametersNumber; }
		}


		public Signature(string text): this(text, PaseoCustomType.Numeric, 0, "Aide contextuelle à définir ...")
		{
		}
		
		public Signature(string text, int paramsNumber): this(text, PaseoCustomType.Numeric, paramsNumber, "Aide contextuelle à définir ...")
		{
		}

		public Signature(string text, PaseoCustomType returnType, int paramsNumber): this(text, returnType, paramsNumber, "Aide contextuelle à définir ...")
		{
		}


		public Signature(string text, PaseoCustomType returnType, int paramsNumber, string helpText)
		{
			this.helpText = this.text = text;
			this.returnType = returnType;
			this.parametersNumber = paramsNumber;
			this.helpText = helpText;
		}

		public override string ToString()
		{
			// Pads into fixed columns: Numeric becomes "Numeric " (8 chars), then a space, then
			// the text padded to 65, so lists of signatures line up; longer values are not cut.
			return string.Format("{0} {1}", returnType.ToString().PadRight(8), this.text.PadRight(65));
		}
	}
}
