/*
 * Declares managed views of COM objects so .NET code can call them. _CalculVar is the interface
 * callers invoke. __CalculVar is the outgoing interface whose three members the COM object calls
 * as events, and the three delegates give those events managed signatures. Every method is marked
 * InternalCall, so the runtime routes each call to the COM object instead of running a managed
 * body. The Guid on each interface must match the registered COM interface, or casting a COM
 * object to it fails.
 */
namespace interop.TelneVan {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// FDual with no InterfaceType attribute makes the runtime treat this as a dual interface.
    /// Early-bound calls go through vtable slots taken from declaration order, so reordering,
    /// adding or removing members shifts the slots and calls the wrong native method. Late-bound
    /// callers depend on each DispId instead.
    /// </summary>
    [ComImport()]
    [Guid("5AAAE4D7-AA3E-45AA-819A-1AE55D2F8575")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    public interface _CalculVar {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003001F)]
        void RunT([In] short vData);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030023)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTaskDescription();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030025)]
        void ExecuteTache();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030026)]
        short Affiche();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030028)]
        bool IsTrigger();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030029)]
        bool IsActionSupported([In] [Out] ref int lngActionType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003002A)]
        int ShowWrapper();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003002B)]
        [return: MarshalAs(UnmanagedType.Interface)]
        stdole.StdPicture GetPicture();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003002C)]
        int GetStatus();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003002D)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSummary();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003002E)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTitle();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003002F)]
        int GetWrapperType();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030030)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetActions();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030031)]
        int GetWorkingMode();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030032)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030033)]
        void SetLanguage([In] [Out] ref int lngLanguage);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030034)]
        void SetName([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030035)]
        void SetRegistryRoot([In] [Out] ref int lngRegistryRoot);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030036)]
        void SetRegistrySubKey([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strRegistrySubKey);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030037)]
        void SetReportFilePath([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strReportFilePath);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030038)]
        void SetScenario([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strScenario);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030039)]
        void SetWorkingMode([In] [Out] ref int lngWorkingMode);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003003A)]
        void InitializeProperties([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strName, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strScenario, [In] [Out] ref int lngLanguage);
    }
    
    /// <summary>
    /// Dispatch-only interface: the COM object raises its events through IDispatch with DispIds 1,
    /// 2 and 3. Those numbers, not member order, bind each call to Progress, Complete and
    /// ReportLineWritten.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden)]
    [Guid("EEDEBD92-CBDD-4DED-9F9D-67C47511B692")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __CalculVar {
        /// <summary>
        /// PreserveSig keeps the method signature exactly as written, with no translation of an
        /// HRESULT into a managed exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(1)]
        void Progress();
        
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(2)]
        void Complete();
        
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(3)]
        void ReportLineWritten([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string reportLine, [In] [Out] ref short style);
    }
    
    /// <summary>
    /// ComVisible(false) keeps the delegate out of COM's view, and its empty parameter list matches
    /// Progress, so a handler of this type fits that event.
    /// </summary>
    [ComVisible(false)]
    public delegate void __CalculVar_ProgressEventHandler();
    
    /// <summary>
    /// Matches the empty signature of Complete, so a handler of this type fits that event.
    /// </summary>
    [ComVisible(false)]
    public delegate void __CalculVar_CompleteEventHandler();
    
    /// <summary>
    /// Mirrors ReportLineWritten exactly, including ref, the BStr marshaling and the short style,
    /// because a handler's signature must match the event member for the call to bind.
    /// </summary>
    [ComVisible(false)]
    public delegate void __CalculVar_ReportLineWrittenEventHandler([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string reportLine, [In] [Out] ref short style);
}
