using System;

namespace Mitanor.MelnoRen.Exceptions
{
	/// <summary>
	/// Formula syntax error, code 700. It keeps the offending expression.
	/// </summary>
	public class FormulaSyntaxException: PaseoException
	{
		private string expression;

		/// <summary>
		/// Gets the invalid expression
		/// </summary>
		public string Expression
		{
			get { return expression; }
			set	{ expression = value; }
		}

		/// <summary>
		/// Default constructor for this Exception
		/// </summary>
		/// <param name="expression">Formula that raised the exception</param>
		public FormulaSyntaxException(string expression)
		{
			PaseoErrorNumber = PaseoException.ERROR_SYNTAX_INVALID;
			this.expression = expression;
			if (RessMgr != null)
			{
				// The resource text is used as a format string. Its {0} receives the expression.
				LocalizedMessage = string.Format(RessMgr.GetRessource("Exceptions.Syntax.Formula"), this.expression); 
			}
		}
	}
}
