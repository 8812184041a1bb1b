using System.Runtime.InteropServices;

namespace interop.PAreqs
{
	/// <summary>
	/// Source interface: the component raises Progress and Complete on it through IDispatch, by
	/// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
	/// </summary>
	[ComImport, Guid("34492C15-25AB-4501-8652-39C89F708239"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface __ReqSQL
	{
		[DispId(1)]
		void Progress();
		[DispId(2)]
		void Complete();
	}

	public delegate void __ReqSQL_ProgressEventHandler();
	public delegate void __ReqSQL_CompleteEventHandler();

	/// <summary>
	/// Add and remove pairs for the Complete and Progress events, served by the event provider.
	/// </summary>
	internal interface __ReqSQL_Event
	{
		void add_Complete(__ReqSQL_CompleteEventHandler handler);
		void remove_Complete(__ReqSQL_CompleteEventHandler handler);
		void add_Progress(__ReqSQL_ProgressEventHandler handler);
		void remove_Progress(__ReqSQL_ProgressEventHandler handler);
	}

	/// <summary>
	/// Sink advised on the connection point. Each sink carries one delegate; a call for the other
	/// event finds a null delegate and is dropped.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __ReqSQL_SinkHelper : __ReqSQL
	{
		public __ReqSQL_CompleteEventHandler m_CompleteDelegate;
		public __ReqSQL_ProgressEventHandler m_ProgressDelegate;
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
