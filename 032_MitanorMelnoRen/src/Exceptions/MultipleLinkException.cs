/*
 * Exception with error number 120 whose localized message is read from a resource key whenever a
 * resource manager is available.
 */
namespace Mitanor.MelnoRen.Exceptions
{
	public class MultipleLinkException : PaseoException
	{
		public MultipleLinkException() : base()
		{
			#region Error Code

			PaseoErrorNumber = 120;

			#endregion

			#region Error Message

			if (RessMgr != null)
			{
				LocalizedMessage = RessMgr.GetRessource("Exceptions.Generic.MultipleLink");
			}

			#endregion
		}
	}
}
