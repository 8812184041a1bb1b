using System.Runtime.InteropServices;

namespace interop.PAdecf
{
    /// <summary>
    /// Source interface: the component raises Progress and Complete on it through IDispatch, by
    /// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
    /// </summary>
    [ComImport, Guid("E36EAC3F-2B55-4F48-9A03-F30881996233"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __DecFichier
    {
        [DispId(1)]
        void Progress();
        [DispId(2)]
        void Complete();
    }

    public delegate void __DecFichier_ProgressEventHandler();
    public delegate void __DecFichier_CompleteEventHandler();

    /// <summary>
    /// Add and remove pairs for the Complete and Progress events, served by the event provider.
    /// </summary>
    internal interface __DecFichier_Event
    {
        void add_Complete(__DecFichier_CompleteEventHandler handler);
        void remove_Complete(__DecFichier_CompleteEventHandler handler);
        void add_Progress(__DecFichier_ProgressEventHandler handler);
        void remove_Progress(__DecFichier_ProgressEventHandler handler);
    }

    /// <summary>
    /// Sink advised on the connection point. Each sink carries one delegate; a call for the other
    /// event finds a null delegate and is dropped.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __DecFichier_SinkHelper : __DecFichier
    {
        public __DecFichier_CompleteEventHandler m_CompleteDelegate;
        public __DecFichier_ProgressEventHandler m_ProgressDelegate;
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
