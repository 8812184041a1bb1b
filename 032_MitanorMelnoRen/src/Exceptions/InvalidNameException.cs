namespace Mitanor.MelnoRen.Exceptions
{
	/// <summary>
	/// The InvalidName exception is raised when a name holds forbidden characters.
	/// </summary>
	public class InvalidNameException : InvalidEntryException
	{
		public InvalidNameException()
		{
			base.PaseoErrorNumber = ERROR_INVALID_NAME;
		}
	}
}
