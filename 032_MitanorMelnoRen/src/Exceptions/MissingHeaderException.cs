namespace Mitanor.MelnoRen.Exceptions
{
	/// <summary>
	/// Entete de commande manquante
	/// </summary>
	internal class MissingHeaderException:MissingEntryException
	{
		public MissingHeaderException():base()
		{
			// This runs after the base constructor, so this number and message replace the
			// missing-entry ones.
			this.PaseoErrorNumber = PaseoException.ERROR_MISSING_HEADER;
			if (RessMgr != null)
			{
				LocalizedMessage = RessMgr.GetRessource("Exceptions.Missing.Header");
			}
		}//MissingHeaderException()

	}//MissingHeaderException
}//namespace
