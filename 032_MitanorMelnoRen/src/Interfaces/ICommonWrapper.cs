using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.Interfaces
{
	/// <summary>
	/// Members of a .NET wrapper (plug-in) that PaseoWrappers.Wrapper calls at design time and at
	/// run time.
	/// </summary>
	public interface ICommonWrapper
	{
		int GetCode();
		void SetParams(PropertyCollection properties, string scenarioID, string treatmentName, int language);
		bool IsTrigger();
	}
}
