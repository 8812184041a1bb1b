using System.Runtime.InteropServices;

namespace interop.TalsaTec
{
	/// <summary>
	/// Source interface: the component raises Progress and Complete on it through IDispatch, by
	/// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
	/// </summary>
	[ComImport, Guid("771A4329-2F8B-41AB-9817-B379EB82DF63"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface __DecSvc
	{
		[DispId(1)]
		void Progress();
		[DispId(2)]
		void Complete();
	}

	public delegate void __DecSvc_ProgressEventHandler();
	public delegate void __DecSvc_CompleteEventHandler();

	/// <summary>
	/// Add and remove pairs for the Complete and Progress events, served by the event provider.
	/// </summary>
	internal interface __DecSvc_Event
	{
		void add_Complete(__DecSvc_CompleteEventHandler handler);
		void remove_Complete(__DecSvc_CompleteEventHandler handler);
		void add_Progress(__DecSvc_ProgressEventHandler handler);
		void remove_Progress(__DecSvc_ProgressEventHandler handler);
	}

	/// <summary>
	/// Sink advised on the connection point. Each sink carries one delegate; a call for the other
	/// event finds a null delegate and is dropped.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __DecSvc_SinkHelper : __DecSvc
	{
		public __DecSvc_CompleteEventHandler m_CompleteDelegate;
		public __DecSvc_ProgressEventHandler m_ProgressDelegate;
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
