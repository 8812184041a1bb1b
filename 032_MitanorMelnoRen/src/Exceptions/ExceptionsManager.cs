/*
 * Defines two exceptions that each set an error number from constants of the base exception and,
 * when a resource manager is available, load a localized message by a fixed key. The bracket
 * exception also records how many opening and closing brackets were counted, so a catcher can
 * report the mismatch.
 */
namespace Mitanor.MelnoRen.Exceptions
{
    public class XmlV6FormatException : PaseoException
	{
		public XmlV6FormatException():base()
		{
			base.PaseoErrorNumber=PaseoException.ERROR_XMLV6_BAD_FORMAT;
			// The lookup is skipped when no resource manager exists, so the localized message is
			// not set here.
			if(base.RessMgr!=null)
				base.LocalizedMessage=base.RessMgr.GetRessource("Exceptions.BadFormat.XmlV6");
		}
	}

	#region Les exceptions pour les formules

	public class BracketNumberException: FormulaSyntaxException
	{
		#region Les attributs
		
		private int openedBracketsNumber;
		private int closedBracketsNumber;

		#endregion

		#region Les properties
		
		public int OpenedBracketsNumber
		{
			get{return this.openedBracketsNumber;}
			set{this.openedBracketsNumber=value;}
		}

		public int ClosedBracketsNumber
		{
			get{return this.closedBracketsNumber;}
			set{this.closedBracketsNumber=value;}
		}

		#endregion

		#region Constructeurs

		/// <summary>
		/// Cette exception est envoyée lorsqu'il y a une erreur de syntaxe comme :
		///		- nombre incorrect de ( ou )
		/// </summary>
		public BracketNumberException():this(0, 0){}
		/// <summary>
		/// Passes an empty message to the base, so readable text comes only from the resource
		/// lookup below. The parameterless constructor records zero for both counts.
		/// </summary>
		public BracketNumberException(int openedBracketsNumber, int closedBracketsNumber):base(string.Empty)
		{
			base.PaseoErrorNumber=PaseoException.ERROR_NUMBER_BRACKETS;
			this.openedBracketsNumber=openedBracketsNumber;
			this.closedBracketsNumber=closedBracketsNumber;
			if(RessMgr!=null)
				LocalizedMessage=RessMgr.GetRessource("Exceptions.Syntax.Brackets");
		}

		#endregion
	}

	#endregion
}
