namespace Mitanor.MelnoRen.Interfaces
{
	/// <summary>
	/// Service life cycle, driven by the Windows service host.
	/// </summary>
	public interface IServiceControl
	{
		void Start();
		void Stop();
		void Pause();
		void Resume();
		void ShutDown();
	}
}
