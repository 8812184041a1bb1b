using System.Runtime.InteropServices;

namespace interop.PArelog
{
	/// <summary>
	/// Add and remove pairs for the Complete and Progress events, served by the event provider.
	/// </summary>
	internal interface __RlogProc_Event
	{
		void add_Complete(__RlogProc_CompleteEventHandler handler);
		void remove_Complete(__RlogProc_CompleteEventHandler handler);
		void add_Progress(__RlogProc_ProgressEventHandler handler);
		void remove_Progress(__RlogProc_ProgressEventHandler handler);
	}

	/// <summary>
	/// Sink advised on the connection point. Each sink carries one delegate; a call for the other
	/// event finds a null delegate and is dropped.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __RlogProc_SinkHelper : __RlogProc
	{
		public __RlogProc_CompleteEventHandler m_CompleteDelegate;
		public __RlogProc_ProgressEventHandler m_ProgressDelegate;
		public int m_dwCookie;

		public void Progress()
		{
			if (m_ProgressDelegate != null)
				m_ProgressDelegate();
		}

		public void Complete()
		{
			if (m_CompleteDelegate != null)
				m_CompleteDelegate();
		}
	}
}
