using System.Runtime.InteropServices;

namespace interop.PAdecpi
{
    /// <summary>
    /// Source interface: the component raises Progress and Complete on it through IDispatch, by
    /// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
    /// </summary>
    [ComImport, Guid("39873C83-6022-4FE1-B94D-35C748388E77"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __DecPing
    {
        [DispId(1)]
        void Progress();
        [DispId(2)]
        void Complete();
    }

    public delegate void __DecPing_ProgressEventHandler();
    public delegate void __DecPing_CompleteEventHandler();

    /// <summary>
    /// The Complete and Progress events, served by the event provider.
    /// </summary>
    internal interface __DecPing_Event
    {
        event __DecPing_CompleteEventHandler Complete;
        event __DecPing_ProgressEventHandler Progress;
    }

    /// <summary>
    /// Sink advised on the connection point. Each sink carries one delegate; a call for the other
    /// event finds a null delegate and is dropped.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __DecPing_SinkHelper : __DecPing
    {
        public __DecPing_CompleteEventHandler m_CompleteDelegate;
        public __DecPing_ProgressEventHandler m_ProgressDelegate;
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
