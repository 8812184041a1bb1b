using System.Runtime.InteropServices;

namespace interop.LantaDor
{
	/// <summary>
	/// Source interface: the component raises Progress and Complete on it through IDispatch, by
	/// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
	/// </summary>
	[ComImport, Guid("FABC4676-1E84-4CE3-921E-2658B0B6E7BE"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface __PopCli
	{
		[DispId(1)]
		void Progress();
		[DispId(2)]
		void Complete();
	}

	public delegate void __PopCli_ProgressEventHandler();
	public delegate void __PopCli_CompleteEventHandler();

	/// <summary>
	/// Add and remove pairs for the Complete and Progress events, served by the event provider.
	/// </summary>
	internal interface __PopCli_Event
	{
		void add_Complete(__PopCli_CompleteEventHandler handler);
		void remove_Complete(__PopCli_CompleteEventHandler handler);
		void add_Progress(__PopCli_ProgressEventHandler handler);
		void remove_Progress(__PopCli_ProgressEventHandler handler);
	}

	/// <summary>
	/// Sink advised on the connection point. Each sink carries one delegate; a call for the other
	/// event finds a null delegate and is dropped.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __PopCli_SinkHelper : __PopCli
	{
		public __PopCli_CompleteEventHandler m_CompleteDelegate;
		public __PopCli_ProgressEventHandler m_ProgressDelegate;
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
