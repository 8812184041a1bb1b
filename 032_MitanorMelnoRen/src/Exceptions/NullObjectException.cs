namespace Mitanor.MelnoRen.Exceptions
{
	/// <summary>
	/// Occurs when an object is unexpectedly null in the specified function
	/// </summary>
	public class NullObjectException : PaseoException
	{
		public NullObjectException(string throwingFunction): base()
		{
			// Error number 110 is set even when no resource manager is available.
			this.PaseoErrorNumber	= 110;

			// Without a resource manager the localized message stays at its base default.
			if(RessMgr != null) 
			{
				LocalizedMessage		= string.Format( RessMgr.GetRessource("Exceptions.Generic.NullReference"), throwingFunction ); 
			}
		}
	}
}
