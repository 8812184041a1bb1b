/*
 * Narrows a network failure to a missing domain, overwriting the error number and message the base
 * constructors set.
 */
namespace Mitanor.MelnoRen.Exceptions
{
	public class DomainNotFoundException: NetworkException
	{
		public DomainNotFoundException()
		{
			PaseoErrorNumber = PaseoException.ERROR_DOMAIN_NOT_FOUND;
			if (RessMgr != null)
			{
				LocalizedMessage = RessMgr.GetRessource("Exceptions.Network.DomainNotFound");
			}
		}
	}
}
