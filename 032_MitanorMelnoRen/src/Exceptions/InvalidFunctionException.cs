/*
 * Reports an unknown function name by setting the invalid-function error number and, when a
 * resource manager is available, a localized message that names the function.
 */
using System;
using System.Resources;
using Mitanor.MelnoRen.ToolBox;

namespace Mitanor.MelnoRen.Exceptions
{
    class InvalidFunctionException : InvalidEntryException
    {
        #region Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="functionName">name of the invalid function</param>
        public InvalidFunctionException(String functionName) : base()
        {
            PaseoErrorNumber = InvalidEntryException.ERROR_INVALID_FUNCTION;
            if (RessMgr != null)
            {
                // The resource text is used as a format string, with the function name filling its
                // {0} placeholder.
                LocalizedMessage = String.Format(RessMgr.GetRessource("Exceptions.Invalid.Function"), functionName);
            }
        }
        #endregion
    }
}
