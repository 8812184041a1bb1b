using System.Runtime.InteropServices;

namespace interop.GalvaRix
{
	/// <summary>
	/// Source interface: the component raises Progress and Complete on it through IDispatch, by
	/// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
	/// </summary>
	[ComImport, Guid("659AAA56-695F-4E50-97BA-4A5C4833B3C8"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface __DecChaine
	{
		[DispId(1)]
		void Progress();
		[DispId(2)]
		void Complete();
	}

	public delegate void __DecChaine_ProgressEventHandler();
	public delegate void __DecChaine_CompleteEventHandler();

	/// <summary>
	/// Add and remove pairs for the Complete and Progress events, served by the event provider.
	/// </summary>
	internal interface __DecChaine_Event
	{
		void add_Complete(__DecChaine_CompleteEventHandler handler);
		void remove_Complete(__DecChaine_CompleteEventHandler handler);
		void add_Progress(__DecChaine_ProgressEventHandler handler);
		void remove_Progress(__DecChaine_ProgressEventHandler handler);
	}

	/// <summary>
	/// Sink advised on the connection point. Each sink carries one delegate; a call for the other
	/// event finds a null delegate and is dropped.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __DecChaine_SinkHelper : __DecChaine
	{
		public __DecChaine_CompleteEventHandler m_CompleteDelegate;
		public __DecChaine_ProgressEventHandler m_ProgressDelegate;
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
