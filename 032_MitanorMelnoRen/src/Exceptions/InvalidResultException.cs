/*
 * Signals an invalid result as a kind of invalid-entry error. It sets the result error number and,
 * when a resource manager exists, a localized message.
 */
using System;

namespace Mitanor.MelnoRen.Exceptions
{
	/// <summary>
	/// Exception de résultat invalide
	/// </summary>
	public class InvalidResultException: InvalidEntryException
	{
		public InvalidResultException():
            base()
		{
            this.PaseoErrorNumber   = ERROR_INVALID_RESULT;
            if (RessMgr != null)
                this.LocalizedMessage = RessMgr.GetRessource("Exceptions.Invalid.Result");
		}
	}
}
