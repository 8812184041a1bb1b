using System.Runtime.InteropServices;

namespace interop.PAracc
{
	/// <summary>
	/// Source interface: the component raises Progress and Complete on it through IDispatch, by
	/// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
	/// </summary>
	[ComImport, Guid("A324D587-1C2A-4606-8B2A-EDB37110422F"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface __Raccourci
	{
		[DispId(1)]
		void Progress();
		[DispId(2)]
		void Complete();
	}

	public delegate void __Raccourci_ProgressEventHandler();
	public delegate void __Raccourci_CompleteEventHandler();

	/// <summary>
	/// Sink advised on the connection point. Each sink carries one delegate; a call for the other
	/// event finds a null delegate and is dropped.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __Raccourci_SinkHelper : __Raccourci
	{
		public __Raccourci_CompleteEventHandler m_CompleteDelegate;
		public __Raccourci_ProgressEventHandler m_ProgressDelegate;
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
