using System.Runtime.InteropServices;

namespace interop.ValbeRo
{
	/// <summary>
	/// Source interface: the component raises Progress and Complete on it through IDispatch, by
	/// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
	/// </summary>
	[ComImport, Guid("04B756BC-09ED-494D-8CBD-9671A229C8C8"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface __ManipG
	{
		[DispId(1)]
		void Progress();
		[DispId(2)]
		void Complete();
	}

	public delegate void __ManipG_ProgressEventHandler();
	public delegate void __ManipG_CompleteEventHandler();

	/// <summary>
	/// Add and remove pairs for the Complete and Progress events, served by the event provider.
	/// </summary>
	internal interface __ManipG_Event
	{
		void add_Complete(__ManipG_CompleteEventHandler handler);
		void remove_Complete(__ManipG_CompleteEventHandler handler);
		void add_Progress(__ManipG_ProgressEventHandler handler);
		void remove_Progress(__ManipG_ProgressEventHandler handler);
	}

	/// <summary>
	/// Sink advised on the connection point. Each sink carries one delegate; a call for the other
	/// event finds a null delegate and is dropped.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __ManipG_SinkHelper : __ManipG
	{
		public __ManipG_CompleteEventHandler m_CompleteDelegate;
		public __ManipG_ProgressEventHandler m_ProgressDelegate;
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
