/*
 * Abstract exception base that marks errors as missing entries and adds a localized message when a
 * resource manager exists.
 */
using Mitanor.MelnoRen.Exceptions;

namespace Mitanor.MelnoRen.Exceptions
{
	public abstract class MissingEntryException:PaseoException
	{
		public MissingEntryException():base()
		{
			// Subclass constructors run after this one and replace this number and message with
			// their own.
			this.PaseoErrorNumber = PaseoException.ERROR_MISSING_ENTRY;
			if (RessMgr != null)
			{
				LocalizedMessage = RessMgr.GetRessource("Exceptions.Missing.Entry");
			}
		}//MissinEntryException()


	}//MissingEntryException
}//namespace
