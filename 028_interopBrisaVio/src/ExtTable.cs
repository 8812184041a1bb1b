namespace interop.BrisaVio
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Source interface: the component raises Progress and Complete on it through IDispatch, by
    /// DispId. Its GUID is the event IID that the event provider's Init() asks the container for.
    /// </summary>
    [ComImport, Guid("C4DF92FA-EDC2-44C8-906E-B1D9DA3F8BAE"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __ExtTable
    {
        [DispId(1)]
        void Progress();
        [DispId(2)]
        void Complete();
    }

    public delegate void __ExtTable_ProgressEventHandler();
    public delegate void __ExtTable_CompleteEventHandler();

    /// <summary>
    /// Event interface of ExtTableClass. It declares no members, because the class (ComImport)
    /// declares no event accessors; __ExtTable_EventProvider holds the add and remove methods.
    /// </summary>
    public interface __ExtTable_Event
    {
    }

    /// <summary>
    /// Default interface of ExtTableClass, with the members the class implements. Its IID is not
    /// in this folder, so it is neither ComImport nor given a Guid: an early-bound call through it
    /// cannot reach the component. The wrapper loaders call members by name on ExtTableClass.
    /// </summary>
    public interface _ExtTable
    {
        [DispId(0x60030001)] void RunT([In] short vData);
        [DispId(0x60030005)] [return: MarshalAs(UnmanagedType.BStr)] string GetTaskDescription();
        [DispId(0x60030007)] short Affiche();
        [DispId(0x60030009)] bool IsTrigger();
        [DispId(0x6003000a)] bool IsActionSupported([In, Out] ref int lngActionType);
        [DispId(0x6003000b)] int ShowWrapper();
        [DispId(0x6003000c)] [return: MarshalAs(UnmanagedType.Interface)] stdole.StdPicture GetPicture();
        [DispId(0x6003000d)] int GetStatus();
        [DispId(0x6003000e)] [return: MarshalAs(UnmanagedType.BStr)] string GetSummary();
        [DispId(0x6003000f)] [return: MarshalAs(UnmanagedType.BStr)] string GetTitle();
        [DispId(0x60030010)] int GetWrapperType();
        [DispId(0x60030011)] [return: MarshalAs(UnmanagedType.BStr)] string GetActions();
        [DispId(0x60030012)] int GetWorkingMode();
        [DispId(0x60030013)] [return: MarshalAs(UnmanagedType.BStr)] string GetName();
        [DispId(0x60030014)] void SetLanguage([In, Out] ref int lngLanguage);
        [DispId(0x60030015)] void SetName([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strName);
        [DispId(0x60030016)] void SetRegistryRoot([In, Out] ref int lngRegistryRoot);
        [DispId(0x60030017)] void SetRegistrySubKey([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRegistrySubKey);
        [DispId(0x60030018)] void SetReportFilePath([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strReportFilePath);
        [DispId(0x60030019)] void SetScenario([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strScenario);
        [DispId(0x6003001a)] void SetWorkingMode([In, Out] ref int lngWorkingMode);
        [DispId(0x6003001e)] void ExecuteTache();
        [DispId(0x60030023)] void InitializeProperties([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strName, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strScenario, [In, Out] ref int lngLanguage);
    }

    /// <summary>
    /// Coclass interface of the component, named by ExtTableClass. It would carry the IID of
    /// _ExtTable, which is not here, so it is not ComImport and "new ExtTable()" is not available.
    /// </summary>
    public interface ExtTable : _ExtTable, __ExtTable_Event
    {
    }
}
