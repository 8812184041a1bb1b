using System.Runtime.InteropServices;

namespace interop.PAdecp
{
    /// <summary>
    /// Source interface: the component raises Progress and Complete on it through IDispatch, by
    /// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
    /// </summary>
    [ComImport, Guid("A3DE714C-1CF2-4056-B5B9-92957C2E1876"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __CompDecompF
    {
        [DispId(1)]
        void Progress();
        [DispId(2)]
        void Complete();
    }

    public delegate void __CompDecompF_ProgressEventHandler();
    public delegate void __CompDecompF_CompleteEventHandler();

    /// <summary>
    /// Add and remove pairs for the Complete and Progress events, served by the event provider.
    /// </summary>
    internal interface __CompDecompF_Event
    {
        void add_Complete(__CompDecompF_CompleteEventHandler handler);
        void remove_Complete(__CompDecompF_CompleteEventHandler handler);
        void add_Progress(__CompDecompF_ProgressEventHandler handler);
        void remove_Progress(__CompDecompF_ProgressEventHandler handler);
    }

    /// <summary>
    /// Sink advised on the connection point. Each sink carries one delegate; a call for the other
    /// event finds a null delegate and is dropped.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __CompDecompF_SinkHelper : __CompDecompF
    {
        public __CompDecompF_CompleteEventHandler m_CompleteDelegate;
        public __CompDecompF_ProgressEventHandler m_ProgressDelegate;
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
