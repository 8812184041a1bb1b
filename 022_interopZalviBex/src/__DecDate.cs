using System.Runtime.InteropServices;

namespace interop.ZalviBex
{
    /// <summary>
    /// Source interface: the component raises Progress and Complete on it through IDispatch, by
    /// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
    /// </summary>
    [ComImport, Guid("85BF3E16-EB10-44E2-B6BA-FDB2234F16ED"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __DecDate
    {
        [DispId(1)]
        void Progress();
        [DispId(2)]
        void Complete();
    }

    public delegate void __DecDate_ProgressEventHandler();
    public delegate void __DecDate_CompleteEventHandler();

    /// <summary>
    /// Add and remove pairs for the Complete and Progress events, served by the event provider.
    /// </summary>
    internal interface __DecDate_Event
    {
        void add_Complete(__DecDate_CompleteEventHandler handler);
        void remove_Complete(__DecDate_CompleteEventHandler handler);
        void add_Progress(__DecDate_ProgressEventHandler handler);
        void remove_Progress(__DecDate_ProgressEventHandler handler);
    }

    /// <summary>
    /// Sink advised on the connection point. Each sink carries one delegate; a call for the other
    /// event finds a null delegate and is dropped.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __DecDate_SinkHelper : __DecDate
    {
        public __DecDate_CompleteEventHandler m_CompleteDelegate;
        public __DecDate_ProgressEventHandler m_ProgressDelegate;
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
