namespace Mitanor.MelnoRen.Exceptions
{
	/// <summary>
	/// A function got fewer or more parameters than its signature takes.
	/// </summary>
	public class MissingParameterException:MissingEntryException
	{
		public MissingParameterException():base()
		{
			this.PaseoErrorNumber = PaseoException.ERROR_MISSING_PARAMETER;
		}//MissingParameterException()

	}//MissingParameterException
}//namespace
