using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.Interfaces
{
	/// <summary>
	/// A design-time wrapper; DesignAssemblyManager finds it by this interface's full name and
	/// DesignWrapper calls these members.
	/// </summary>
	public interface IDesignWrapper : ICommonWrapper
	{
		void ShowWrapper();
		PropertyCollection GetParams();
		bool IsImplemented();
	}
}
