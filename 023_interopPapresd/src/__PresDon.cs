using System.Runtime.InteropServices;

namespace interop.Papresd
{
    /// <summary>
    /// Source interface: the component raises Progress and Complete on it through IDispatch, by
    /// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
    /// </summary>
    [ComImport, Guid("DAD450E7-C137-43D1-955A-F28650295536"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __PresDon
    {
        [DispId(1)]
        void Progress();
        [DispId(2)]
        void Complete();
    }

    public delegate void __PresDon_ProgressEventHandler();
    public delegate void __PresDon_CompleteEventHandler();

    /// <summary>
    /// Add and remove pairs for the Complete and Progress events, served by the event provider.
    /// </summary>
    internal interface __PresDon_Event
    {
        void add_Complete(__PresDon_CompleteEventHandler handler);
        void remove_Complete(__PresDon_CompleteEventHandler handler);
        void add_Progress(__PresDon_ProgressEventHandler handler);
        void remove_Progress(__PresDon_ProgressEventHandler handler);
    }

    /// <summary>
    /// Sink advised on the connection point. Each sink carries one delegate; a call for the other
    /// event finds a null delegate and is dropped.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __PresDon_SinkHelper : __PresDon
    {
        public __PresDon_CompleteEventHandler m_CompleteDelegate;
        public __PresDon_ProgressEventHandler m_ProgressDelegate;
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
