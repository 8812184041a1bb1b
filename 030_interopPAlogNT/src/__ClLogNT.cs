using System.Runtime.InteropServices;

namespace interop.PAlogNT
{
    /// <summary>
    /// Source interface: the component raises Progress and Complete on it through IDispatch, by
    /// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
    /// </summary>
    [ComImport, Guid("49FD99BC-414F-4A00-A4E6-3DB2C8572BCE"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __ClLogNT
    {
        [DispId(1)]
        void Progress();
        [DispId(2)]
        void Complete();
    }

    public delegate void __ClLogNT_ProgressEventHandler();
    public delegate void __ClLogNT_CompleteEventHandler();

    /// <summary>
    /// Add and remove pairs for the Complete and Progress events, served by the event provider.
    /// </summary>
    internal interface __ClLogNT_Event
    {
        void add_Complete(__ClLogNT_CompleteEventHandler handler);
        void remove_Complete(__ClLogNT_CompleteEventHandler handler);
        void add_Progress(__ClLogNT_ProgressEventHandler handler);
        void remove_Progress(__ClLogNT_ProgressEventHandler handler);
    }

    /// <summary>
    /// Sink advised on the connection point. Each sink carries one delegate; a call for the other
    /// event finds a null delegate and is dropped.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __ClLogNT_SinkHelper : __ClLogNT
    {
        public __ClLogNT_CompleteEventHandler m_CompleteDelegate;
        public __ClLogNT_ProgressEventHandler m_ProgressDelegate;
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
