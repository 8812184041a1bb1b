using System.Runtime.InteropServices;

namespace interop.BelnoTra
{
    /// <summary>
    /// Source interface: the component raises Progress and Complete on it through IDispatch, by
    /// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
    /// </summary>
    [ComImport, Guid("84D84559-B837-4C60-9907-6D55F8F55DF0"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __Ras
    {
        [DispId(1)]
        void Progress();
        [DispId(2)]
        void Complete();
    }

    public delegate void __Ras_ProgressEventHandler();
    public delegate void __Ras_CompleteEventHandler();

    /// <summary>
    /// Add and remove pairs for the Complete and Progress events, served by the event provider.
    /// </summary>
    internal interface __Ras_Event
    {
        void add_Complete(__Ras_CompleteEventHandler handler);
        void remove_Complete(__Ras_CompleteEventHandler handler);
        void add_Progress(__Ras_ProgressEventHandler handler);
        void remove_Progress(__Ras_ProgressEventHandler handler);
    }

    /// <summary>
    /// Sink advised on the connection point. Each sink carries one delegate; a call for the other
    /// event finds a null delegate and is dropped.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __Ras_SinkHelper : __Ras
    {
        public __Ras_CompleteEventHandler m_CompleteDelegate;
        public __Ras_ProgressEventHandler m_ProgressDelegate;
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
