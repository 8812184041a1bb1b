using System.Runtime.InteropServices;

namespace interop.PAprocst
{
	/// <summary>
	/// Source interface: the component raises Progress and Complete on it through IDispatch, by
	/// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
	/// </summary>
	[ComImport, Guid("ED54284D-71B5-4168-8C00-D649BBF7AD27"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface __ProcSt
	{
		[DispId(1)]
		void Progress();
		[DispId(2)]
		void Complete();
	}

	public delegate void __ProcSt_ProgressEventHandler();
	public delegate void __ProcSt_CompleteEventHandler();

	/// <summary>
	/// Add and remove pairs for the Complete and Progress events, served by the event provider.
	/// </summary>
	internal interface __ProcSt_Event
	{
		void add_Complete(__ProcSt_CompleteEventHandler handler);
		void remove_Complete(__ProcSt_CompleteEventHandler handler);
		void add_Progress(__ProcSt_ProgressEventHandler handler);
		void remove_Progress(__ProcSt_ProgressEventHandler handler);
	}

	/// <summary>
	/// Sink advised on the connection point. Each sink carries one delegate; a call for the other
	/// event finds a null delegate and is dropped.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __ProcSt_SinkHelper : __ProcSt
	{
		public __ProcSt_CompleteEventHandler m_CompleteDelegate;
		public __ProcSt_ProgressEventHandler m_ProgressDelegate;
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
