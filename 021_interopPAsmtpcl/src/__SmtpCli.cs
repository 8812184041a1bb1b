using System.Runtime.InteropServices;

namespace interop.PAsmtpcl
{
    /// <summary>
    /// Source interface: the component raises Progress and Complete on it through IDispatch, by
    /// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
    /// </summary>
    [ComImport, Guid("9CC8D6C1-8D9C-4BAF-B577-DDF8DF0B1F1E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __SmtpCli
    {
        [DispId(1)]
        void Progress();
        [DispId(2)]
        void Complete();
    }

    public delegate void __SmtpCli_ProgressEventHandler();
    public delegate void __SmtpCli_CompleteEventHandler();

    /// <summary>
    /// Add and remove pairs for the Complete and Progress events, served by the event provider.
    /// </summary>
    internal interface __SmtpCli_Event
    {
        void add_Complete(__SmtpCli_CompleteEventHandler handler);
        void remove_Complete(__SmtpCli_CompleteEventHandler handler);
        void add_Progress(__SmtpCli_ProgressEventHandler handler);
        void remove_Progress(__SmtpCli_ProgressEventHandler handler);
    }

    /// <summary>
    /// Sink advised on the connection point. Each sink carries one delegate; a call for the other
    /// event finds a null delegate and is dropped.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __SmtpCli_SinkHelper : __SmtpCli
    {
        public __SmtpCli_CompleteEventHandler m_CompleteDelegate;
        public __SmtpCli_ProgressEventHandler m_ProgressDelegate;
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
