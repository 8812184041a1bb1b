using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.Interfaces
{
	/// <summary>
	/// A run-time wrapper; RuntimeAssemblyManager finds it by this interface's full name and
	/// RuntimeWrapper calls these members.
	/// </summary>
	public interface IRuntimeWrapper : ICommonWrapper
	{
		void Execute();
		PaseoStatus GetStatus();
		Log GetLog();
	}
}
