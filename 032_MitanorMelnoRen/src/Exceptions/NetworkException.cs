/*
 * Network failure exception; an optional caller text is kept in SpecialErrorMessage, apart from
 * the localized Message.
 */
namespace Mitanor.MelnoRen.Exceptions
{
	public class NetworkException: PaseoException
	{
		private string specialErrorMessage;
		
		public string SpecialErrorMessage
		{
			get { return specialErrorMessage; }
		}
		
		public NetworkException()
		{
			PaseoErrorNumber = PaseoException.ERROR_NETWORK;
			if (RessMgr != null)
			{
				LocalizedMessage = RessMgr.GetRessource("Exceptions.Network");
			}
		}

		/// <summary>
		/// Runs the default constructor first, so the number and localized text are already set.
		/// </summary>
		public NetworkException(string customMessage): this()
		{
			specialErrorMessage = customMessage;
		}
	}
}
