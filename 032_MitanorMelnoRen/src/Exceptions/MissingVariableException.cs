
namespace Mitanor.MelnoRen.Exceptions
{
	/// <summary>
	/// Occurs when a variable is missing in the specified scenario
	/// </summary>
	public class MissingVariableException : MissingEntryException
	{
		public MissingVariableException(string scenarioName, string variableName): base()
		{
			// Message arguments are the variable name first, then the scenario.
			this.PaseoErrorNumber	= ERROR_MISSING_VARIABLE;

			if(RessMgr != null) 
			{
				LocalizedMessage		= string.Format( RessMgr.GetRessource("Exceptions.Missing.Variable"), variableName, scenarioName ); 
			}
		}
	}
}
