using System.Runtime.InteropServices;

namespace interop.DalbeRia
{
    /// <summary>
    /// Source interface: the component raises Progress and Complete on it through IDispatch, by
    /// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
    /// </summary>
    [ComImport, Guid("6F5B1AC7-7C8A-49DC-BF77-091A7326BE31"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __WordXl
    {
        [DispId(1)]
        void Progress();
        [DispId(2)]
        void Complete();
    }

    public delegate void __WordXl_ProgressEventHandler();
    public delegate void __WordXl_CompleteEventHandler();

    /// <summary>
    /// Add and remove pairs for the Complete and Progress events, served by the event provider.
    /// </summary>
    internal interface __WordXl_Event
    {
        void add_Complete(__WordXl_CompleteEventHandler handler);
        void remove_Complete(__WordXl_CompleteEventHandler handler);
        void add_Progress(__WordXl_ProgressEventHandler handler);
        void remove_Progress(__WordXl_ProgressEventHandler handler);
    }

    /// <summary>
    /// Sink advised on the connection point. Each sink carries one delegate; a call for the other
    /// event finds a null delegate and is dropped.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __WordXl_SinkHelper : __WordXl
    {
        public __WordXl_CompleteEventHandler m_CompleteDelegate;
        public __WordXl_ProgressEventHandler m_ProgressDelegate;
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
