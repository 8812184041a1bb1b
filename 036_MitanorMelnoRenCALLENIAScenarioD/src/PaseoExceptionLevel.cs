namespace Mitanor.MelnoRen.Exceptions
{
	/// <summary>
	/// Levels of a PaseoException (its Level), as the exception box shows them.
	/// </summary>
	public static class PaseoExceptionLevel
	{
		public const int Information = 0;
		public const int Warning = 1;
		public const int Error = 2;
	}
}
