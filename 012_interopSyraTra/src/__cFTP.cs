using System.Runtime.InteropServices;

namespace interop.SyraTra
{
    /// <summary>
    /// Source interface of cFTP: it raises only FileTransferProgress. The event's argument list and
    /// DispId are not known here, so it is declared without arguments, as DispId 1.
    /// </summary>
    [ComImport, Guid("FEA2AB48-ACA9-4EA1-A5FA-A1B52415D595"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __cFTP
    {
        [DispId(1)]
        void FileTransferProgress();
    }

    public delegate void __cFTP_FileTransferProgressEventHandler();

    internal interface __cFTP_Event
    {
        event __cFTP_FileTransferProgressEventHandler FileTransferProgress;
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __cFTP_SinkHelper : __cFTP
    {
        public __cFTP_FileTransferProgressEventHandler m_FileTransferProgressDelegate;
        public int m_dwCookie;

        public void FileTransferProgress()
        {
            if (m_FileTransferProgressDelegate != null)
                m_FileTransferProgressDelegate();
        }
    }
}
