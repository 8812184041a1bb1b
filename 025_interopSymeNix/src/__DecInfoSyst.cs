using System.Runtime.InteropServices;

namespace interop.SymeNix
{
	/// <summary>
	/// Source interface: the component raises Progress and Complete on it through IDispatch, by
	/// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
	/// </summary>
	[ComImport, Guid("0EC06AAC-C008-43A9-A9A5-C57F9F3924B7"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface __DecInfoSyst
	{
		[DispId(1)]
		void Progress();
		[DispId(2)]
		void Complete();
	}

	public delegate void __DecInfoSyst_ProgressEventHandler();
	public delegate void __DecInfoSyst_CompleteEventHandler();

	/// <summary>
	/// Add and remove pairs for the Complete and Progress events, served by the event provider.
	/// </summary>
	internal interface __DecInfoSyst_Event
	{
		void add_Complete(__DecInfoSyst_CompleteEventHandler handler);
		void remove_Complete(__DecInfoSyst_CompleteEventHandler handler);
		void add_Progress(__DecInfoSyst_ProgressEventHandler handler);
		void remove_Progress(__DecInfoSyst_ProgressEventHandler handler);
	}

	/// <summary>
	/// Sink advised on the connection point. Each sink carries one delegate; a call for the other
	/// event finds a null delegate and is dropped.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __DecInfoSyst_SinkHelper : __DecInfoSyst
	{
		public __DecInfoSyst_CompleteEventHandler m_CompleteDelegate;
		public __DecInfoSyst_ProgressEventHandler m_ProgressDelegate;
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
