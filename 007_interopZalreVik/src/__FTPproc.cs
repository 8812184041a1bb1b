using System.Runtime.InteropServices;

namespace interop.ZalreVik
{
    /// <summary>
    /// Source interface: the component raises Progress and Complete on it through IDispatch, by
    /// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
    /// </summary>
    [ComImport, Guid("76F77F4A-CC65-4363-9A0A-73964BB13901"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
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
    /// Add and remove pairs for the Complete and Progress events, served by the event provider.
    /// </summary>
    internal interface __FTPproc_Event
    {
        void add_Complete(__FTPproc_CompleteEventHandler handler);
        void remove_Complete(__FTPproc_CompleteEventHandler handler);
        void add_Progress(__FTPproc_ProgressEventHandler handler);
        void remove_Progress(__FTPproc_ProgressEventHandler handler);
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
