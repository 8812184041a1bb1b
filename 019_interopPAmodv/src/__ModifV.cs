using System.Runtime.InteropServices;

namespace interop.PAmodv
{
	/// <summary>
	/// Source interface: the component raises Progress and Complete on it through IDispatch, by
	/// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
	/// </summary>
	[ComImport, Guid("9D48416B-FC08-4E0D-A1D6-044A93C89E67"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface __ModifV
	{
		[DispId(1)]
		void Progress();
		[DispId(2)]
		void Complete();
	}

	public delegate void __ModifV_ProgressEventHandler();
	public delegate void __ModifV_CompleteEventHandler();

	/// <summary>
	/// Add and remove pairs for the Complete and Progress events, served by the event provider.
	/// </summary>
	internal interface __ModifV_Event
	{
		void add_Complete(__ModifV_CompleteEventHandler handler);
		void remove_Complete(__ModifV_CompleteEventHandler handler);
		void add_Progress(__ModifV_ProgressEventHandler handler);
		void remove_Progress(__ModifV_ProgressEventHandler handler);
	}

	/// <summary>
	/// Sink advised on the connection point. Each sink carries one delegate; a call for the other
	/// event finds a null delegate and is dropped.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __ModifV_SinkHelper : __ModifV
	{
		public __ModifV_CompleteEventHandler m_CompleteDelegate;
		public __ModifV_ProgressEventHandler m_ProgressDelegate;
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
