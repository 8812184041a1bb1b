using System.Runtime.InteropServices;

namespace interop.QuariVo
{
	/// <summary>
	/// Source interface: the component raises Progress and Complete on it through IDispatch, by
	/// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
	/// </summary>
	[ComImport, Guid("008904FA-3668-46DA-B22D-452EB60D4C5D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface __ImpTable
	{
		[DispId(1)]
		void Progress();
		[DispId(2)]
		void Complete();
	}

	public delegate void __ImpTable_ProgressEventHandler();
	public delegate void __ImpTable_CompleteEventHandler();

	/// <summary>
	/// Add and remove pairs for the Complete and Progress events, served by the event provider.
	/// </summary>
	internal interface __ImpTable_Event
	{
		void add_Complete(__ImpTable_CompleteEventHandler handler);
		void remove_Complete(__ImpTable_CompleteEventHandler handler);
		void add_Progress(__ImpTable_ProgressEventHandler handler);
		void remove_Progress(__ImpTable_ProgressEventHandler handler);
	}

	/// <summary>
	/// Sink advised on the connection point. Each sink carries one delegate; a call for the other
	/// event finds a null delegate and is dropped.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __ImpTable_SinkHelper : __ImpTable
	{
		public __ImpTable_CompleteEventHandler m_CompleteDelegate;
		public __ImpTable_ProgressEventHandler m_ProgressDelegate;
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
