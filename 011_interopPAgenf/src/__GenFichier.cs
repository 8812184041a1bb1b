using System.Runtime.InteropServices;

namespace interop.PAgenf
{
	/// <summary>
	/// Source interface: the component raises Progress and Complete on it through IDispatch, by
	/// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
	/// </summary>
	[ComImport, Guid("9D3B9EF1-6C3D-46C0-BC69-E62C1ADB53D8"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface __GenFichier
	{
		[DispId(1)]
		void Progress();
		[DispId(2)]
		void Complete();
	}

	public delegate void __GenFichier_ProgressEventHandler();
	public delegate void __GenFichier_CompleteEventHandler();

	/// <summary>
	/// The Complete and Progress events, served by the event provider.
	/// </summary>
	internal interface __GenFichier_Event
	{
		event __GenFichier_CompleteEventHandler Complete;
		event __GenFichier_ProgressEventHandler Progress;
	}

	/// <summary>
	/// Sink advised on the connection point. Each sink carries one delegate; a call for the other
	/// event finds a null delegate and is dropped.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __GenFichier_SinkHelper : __GenFichier
	{
		public __GenFichier_CompleteEventHandler m_CompleteDelegate;
		public __GenFichier_ProgressEventHandler m_ProgressDelegate;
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
