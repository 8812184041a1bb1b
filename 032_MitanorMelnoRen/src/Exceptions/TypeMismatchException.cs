namespace Mitanor.MelnoRen.Exceptions
{
	using System.Resources;
	using Mitanor.MelnoRen.PaseoObjects;

	/// <summary>
	/// The TypeMismatch exception is raised when the type of two variables are different while the taks can't handle it.
	/// </summary>
	public class TypeMismatchException : PaseoException
	{
		#region Constructors
		/// <summary>
		/// Initializes the TypeMismatch exception by using the formatted string stored in the resource file.
		/// </summary>
		public TypeMismatchException()
		{
			// The number is set before the message, so it stays set even when no resource manager
			// is available and the message is left unset.
			base.PaseoErrorNumber = ERROR_TYPE_MISMATCH;
			if (RessMgr != null)
				base.LocalizedMessage = RessMgr.GetRessource("Exceptions.TypeMismatch");
		}
		#endregion
	}
}
