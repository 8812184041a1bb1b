using System.Runtime.InteropServices;

namespace interop.PAaffv
{
	/// <summary>
	/// Source interface: the component raises Progress and Complete on it through IDispatch, by
	/// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
	/// </summary>
	[ComImport, Guid("49B0D75F-2343-4F86-B047-E7955BABAF83"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface __AffichV
	{
		[DispId(1)]
		void Progress();
		[DispId(2)]
		void Complete();
	}

	public delegate void __AffichV_ProgressEventHandler();
	public delegate void __AffichV_CompleteEventHandler();

	/// <summary>
	/// Add and remove pairs for the Complete and Progress events, served by the event provider.
	/// </summary>
	internal interface __AffichV_Event
	{
		void add_Complete(__AffichV_CompleteEventHandler handler);
		void remove_Complete(__AffichV_CompleteEventHandler handler);
		void add_Progress(__AffichV_ProgressEventHandler handler);
		void remove_Progress(__AffichV_ProgressEventHandler handler);
	}

	/// <summary>
	/// Sink advised on the connection point. Each sink carries one delegate; a call for the other
	/// event finds a null delegate and is dropped.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __AffichV_SinkHelper : __AffichV
	{
		public __AffichV_CompleteEventHandler m_CompleteDelegate;
		public __AffichV_ProgressEventHandler m_ProgressDelegate;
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
