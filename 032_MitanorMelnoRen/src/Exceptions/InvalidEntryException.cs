using System.Resources;

namespace Mitanor.MelnoRen.Exceptions
{
	/// <summary>
	/// The InvalidEntry exception is raised when one or more entry has an invalid value.
	/// </summary>
	public class InvalidEntryException : PaseoException
	{
		private string expression;
		public string Expression
		{
			get
			{
				return this.expression;
			}
			set
			{
				this.expression = value;
			}
		}
		#region Constructors
		
		public InvalidEntryException() 
		{
			// This base number 200 is overwritten by each subclass constructor after this one
			// runs.
			base.PaseoErrorNumber = 200;
			if (RessMgr != null)
				base.LocalizedMessage = RessMgr.GetRessource("Exceptions.Invalid.Entry");
		}

		
		/// <summary>
		/// The generic message and number are set first, then the expression text is kept for
		/// callers.
		/// </summary>
		public InvalidEntryException(string expression) : this() 
		{
			this.expression = expression;
		}
		#endregion
	}

	/// <summary>
	/// The InvalidValue exception is raised when an entry has an invalid value.
	/// </summary>
	class InvalidValueException : InvalidEntryException
    {
		#region Constructors
		/// <summary>
		/// Initializes the InvalidValue exception by using the formatted string stored in the resource file.
		/// </summary>
		public InvalidValueException() 
		{
			// Invalid values use 230, invalid IP addresses 210 and invalid operators 250; these
			// are literals, not shared constants.
			base.PaseoErrorNumber = 230;
			if (RessMgr != null)
				base.LocalizedMessage = RessMgr.GetRessource("Exceptions.Invalid.Value");
		}
		#endregion
	}

	/// <summary>
	/// The InvalidIPAdress exception is raised when an entry has an invalid IP adress.
	/// </summary>
	class InvalidIPAdressException : InvalidEntryException
    {
		#region Constructors
		/// <summary>
		/// Initializes the InvalidIPAdress exception by using the formatted string stored in the resource file.
		/// </summary>
		public InvalidIPAdressException() 
		{
			base.PaseoErrorNumber = 210;
			if (RessMgr != null)
				base.LocalizedMessage = RessMgr.GetRessource("Exceptions.Invalid.IPAdress");
		}
		#endregion
	}

	/// <summary>
	/// The InvalidOperator exception is raised when an unknown operator is manipulated.
	/// </summary>
	class InvalidOperatorException : InvalidEntryException
    {
		#region Constructors
		/// <summary>
		/// Initializes the InvalidOperator exception by using the formatted string stored in the resource file.
		/// </summary>
		/// <param name="Operator">Operator name who caused the exception.</param>
		/// <param name="type">Represent the name of the type handled by this operator. 
		/// It is very usefull sometimes to specify the type of the object manipulated.</param>
		public InvalidOperatorException(string Operator, string type)
		{
			base.PaseoErrorNumber = 250;
			if (RessMgr != null)
				base.LocalizedMessage = string.Format(RessMgr.GetRessource("Exceptions.Invalid.Operator"), Operator, type);
		}
		#endregion
	}

	/// <summary>
	/// The InvalidExpression exception is raised when an expression is invalid.
	/// </summary>
	class InvalidExpressionException : InvalidEntryException
    {
		#region Constructors
		/// <summary>
		/// Initializes the InvalidExpression exception by using the formatted string stored in the resource file.
		/// </summary>
		/// <param name="expression">The invalid expression.</param>
		public InvalidExpressionException(string expression)
		{
			// The implicit base constructor sets 200 first; this replaces it. The expression goes
			// into the message only, not into the Expression property.
			base.PaseoErrorNumber = ERROR_INVALID_EXPRESSION;
			if (RessMgr != null)
				base.LocalizedMessage = string.Format(RessMgr.GetRessource("Exceptions.Invalid.Expression"),expression);
		}
		#endregion
	}
}
