using System;
namespace Mitanor.MelnoRen.Exceptions
{
	/// <summary>
	/// Cette exception spécifique permet de gerer les erreurs de type d'expression
	/// </summary>
	public class InvalidTypeException : InvalidEntryException
	{
		#region Constructeurs
		/// <summary>
		/// Constructeur standard de la classe
		/// </summary>
		public InvalidTypeException()
		{
			// Error number 240 is set in both constructors. The message is filled in only when a
			// resource manager is available; otherwise LocalizedMessage is left unchanged.
			PaseoErrorNumber = 240;
			if(RessMgr != null)
			{
				LocalizedMessage = RessMgr.GetRessource("Exceptions.Invalid.Type");
			}
		}

		/// <summary>
		/// Constructeur spécifique de la classe permettant d'instancier le message relatif à l'execption
		/// </summary>
		/// <param name="expression">L'expression comprenant le type invalide</param>
		public InvalidTypeException(string expression)
		{
			PaseoErrorNumber = 240;
			if(RessMgr != null)
			{
				// The resource text acts as a format string, and {0} receives the expression that
				// contains the bad type.
				LocalizedMessage = string.Format(RessMgr.GetRessource("Exceptions.Invalid.ExpressionMemberType"), expression);
			}
		}
		#endregion
	}
}
