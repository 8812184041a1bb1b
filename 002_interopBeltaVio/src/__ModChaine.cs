using System.Runtime.InteropServices;

namespace interop.BeltaVio
{
    /// <summary>
    /// Source interface: the component raises Progress and Complete on it through IDispatch, by
    /// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
    /// </summary>
    [ComImport, Guid("8478AF04-D8C4-493B-A1E1-584AE3AC4458"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __ModChaine
    {
        [DispId(1)]
        void Progress();
        [DispId(2)]
        void Complete();
    }

    public delegate void __ModChaine_ProgressEventHandler();
    public delegate void __ModChaine_CompleteEventHandler();

    /// <summary>
    /// Add and remove pairs for the Complete and Progress events, served by the event provider.
    /// </summary>
    internal interface __ModChaine_Event
    {
        void add_Complete(__ModChaine_CompleteEventHandler handler);
        void remove_Complete(__ModChaine_CompleteEventHandler handler);
        void add_Progress(__ModChaine_ProgressEventHandler handler);
        void remove_Progress(__ModChaine_ProgressEventHandler handler);
    }

    /// <summary>
    /// Sink advised on the connection point. Each sink carries one delegate; a call for the other
    /// event finds a null delegate and is dropped.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __ModChaine_SinkHelper : __ModChaine
    {
        public __ModChaine_CompleteEventHandler m_CompleteDelegate;
        public __ModChaine_ProgressEventHandler m_ProgressDelegate;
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
