using System.Runtime.InteropServices;

namespace interop.PAaffvsql;

/// <summary>
/// Source interface: the component raises Progress and Complete on it through IDispatch, by
/// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
/// </summary>
[ComImport, Guid("D024C73A-D3CE-4283-ABEE-38CDB0C06116"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface __AffectVarsSQL
{
    [DispId(1)]
    void Progress();
    [DispId(2)]
    void Complete();
}

public delegate void __AffectVarsSQL_ProgressEventHandler();
public delegate void __AffectVarsSQL_CompleteEventHandler();

/// <summary>
/// Add and remove pairs for the Complete and Progress events, served by the event provider.
/// </summary>
internal interface __AffectVarsSQL_Event
{
    void add_Complete(__AffectVarsSQL_CompleteEventHandler handler);
    void remove_Complete(__AffectVarsSQL_CompleteEventHandler handler);
    void add_Progress(__AffectVarsSQL_ProgressEventHandler handler);
    void remove_Progress(__AffectVarsSQL_ProgressEventHandler handler);
}

/// <summary>
/// Sink advised on the connection point. Each sink carries one delegate; a call for the other
/// event finds a null delegate and is dropped.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
public sealed class __AffectVarsSQL_SinkHelper : __AffectVarsSQL
{
    public __AffectVarsSQL_CompleteEventHandler m_CompleteDelegate;
    public __AffectVarsSQL_ProgressEventHandler m_ProgressDelegate;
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
