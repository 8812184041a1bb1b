using System.Runtime.InteropServices;

namespace interop.SyraTra
{
    /// <summary>
    /// Source interface: the component raises Progress and Complete on it through IDispatch, by
    /// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
    /// </summary>
    [ComImport, Guid("88AEE975-8151-419F-9609-E1FFB0B979AC"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __FTPproc
    {
        [DispId(1)]
        void Progress();
        [DispId(2)]
        void Complete();
    }

    public delegate void __FTPproc_ProgressEventHandler();
    public delegate void __FTPproc_CompleteEventHandler();

    /// <summary>
    /// The Complete and Progress events, served by the event provider.
    /// </summary>
    internal interface __FTPproc_Event
    {
        event __FTPproc_CompleteEventHandler Complete;
        event __FTPproc_ProgressEventHandler Progress;
    }

    /// <summary>
    /// Sink advised on the connection point. Each sink carries one delegate; a call for the other
    /// event finds a null delegate and is dropped.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __FTPproc_SinkHelper : __FTPproc
    {
        public __FTPproc_CompleteEventHandler m_CompleteDelegate;
        public __FTPproc_ProgressEventHandler m_ProgressDelegate;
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
