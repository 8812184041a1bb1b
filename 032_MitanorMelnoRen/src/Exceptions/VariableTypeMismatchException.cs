using System;
using System.Resources;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.Exceptions
{
    /// <summary>
    /// The TypeMismatch exception is raised when the type of two variables are different while the taks can't handle it.
    /// </summary>
    public class VariableTypeMismatchException : TypeMismatchException
    {
        #region Constructors
        /// <summary>
        /// Initializes the TypeMismatch exception by using the formatted string stored in the resource file.
        /// </summary>
        /// <param name="v1">First variable who caused the TypeMismatch exception.</param>
        /// <param name="v2">Second variable who caused the TypeMismatch exception.</param>
        public VariableTypeMismatchException(Variable v1, Variable v2)
            : base()
        {
            // The base constructor has already stored the plain type-mismatch number and message;
            // this overwrites both with the variable-specific ones.
            base.PaseoErrorNumber = ERROR_VARIABLE_TYPE_MISMATCH;
            if (RessMgr != null)
                base.LocalizedMessage = String.Format(RessMgr.GetRessource("Exceptions.TypeMismatch.Variable"),
                    v1.Type.ToString(), v2.Type.ToString());
        }
        /// <summary>
        /// Initializes the VariableTypeMismatch exception by using the formatted string stored in the resource file.
        /// </summary>
        /// <param name="v1">First variable who caused the TypeMismatch exception.</param>
        /// <param name="rightMemberType">Represent the right member of the formatted string message. 
        /// It is very usefull sometimes to specify the type of the second variable in a string format.</param>
        public VariableTypeMismatchException(Variable v1, string rightMemberType)
            : base()
        {
            // Same as above, except that the right side is given as text rather than read from a
            // second variable.
            base.PaseoErrorNumber = ERROR_VARIABLE_TYPE_MISMATCH;
            if (RessMgr != null)
                base.LocalizedMessage = String.Format(RessMgr.GetRessource("Exceptions.TypeMismatch.Variable"),
                    v1.Type.ToString(), rightMemberType);
        }
        /// <summary>
        /// Initializes the VariableTypeMismatch exception by using the formatted string stored in the resource file.
        /// </summary>
        /// <param name="leftMemberType">Left member of the formatted string message. 
        /// It is very usefull sometimes to specify the type of the first variable in a string format.</param>
        /// <param name="rightMemberType">The right member of the formatted string message. 
        /// It is very usefull sometimes to specify the type of the second variable in a string format.</param>
        public VariableTypeMismatchException(string leftMemberType, string rightMemberType)
            : base()
        {
            // Both sides are given as text, so no Variable has to exist for this message.
            base.PaseoErrorNumber = ERROR_VARIABLE_TYPE_MISMATCH;
            if (RessMgr != null)
                base.LocalizedMessage = String.Format(RessMgr.GetRessource("Exceptions.TypeMismatch.Variable"),
                    leftMemberType, rightMemberType);
        }
        #endregion
    }
}
