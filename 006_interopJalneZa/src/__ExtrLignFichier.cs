using System.Runtime.InteropServices;

namespace interop.JalneZa
{
    /// <summary>
    /// Source interface: the component raises Progress and Complete on it through IDispatch, by
    /// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
    /// </summary>
    [ComImport, Guid("73130AFB-6217-430E-AE04-C61E7973D3A7"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __ExtrLignFichier
    {
        [DispId(1)]
        void Progress();
        [DispId(2)]
        void Complete();
    }

    public delegate void __ExtrLignFichier_ProgressEventHandler();
    public delegate void __ExtrLignFichier_CompleteEventHandler();

    /// <summary>
    /// Add and remove pairs for the Complete and Progress events, served by the event provider.
    /// </summary>
    internal interface __ExtrLignFichier_Event
    {
        void add_Complete(__ExtrLignFichier_CompleteEventHandler handler);
        void remove_Complete(__ExtrLignFichier_CompleteEventHandler handler);
        void add_Progress(__ExtrLignFichier_ProgressEventHandler handler);
        void remove_Progress(__ExtrLignFichier_ProgressEventHandler handler);
    }

    /// <summary>
    /// Sink advised on the connection point. Each sink carries one delegate; a call for the other
    /// event finds a null delegate and is dropped.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __ExtrLignFichier_SinkHelper : __ExtrLignFichier
    {
        public __ExtrLignFichier_CompleteEventHandler m_CompleteDelegate;
        public __ExtrLignFichier_ProgressEventHandler m_ProgressDelegate;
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
