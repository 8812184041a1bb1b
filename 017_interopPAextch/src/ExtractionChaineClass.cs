/*
 * Declares the managed, creatable face of a COM component: every method is extern with code
 * supplied by the runtime, so a call on an instance is routed by the interop layer to the
 * component and not run in C#. The class adds no interface of its own (ClassInterfaceType.None)
 * and takes its members from _ExtractionChaine, ExtractionChaine and __ExtractionChaine_Event.
 * ComSourceInterfaces names __ExtractionChaine as the event interface, which
 * __ExtractionChaine_SinkHelper implements to receive Complete and Progress callbacks. Each DispId
 * must match the component's type library, because late-bound calls find members by that number.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace interop.PAextch
{
    /// <summary>
    /// ComImport and the Guid tie this class to the component's registered class identifier, so
    /// creating it with new asks COM for an instance, and FCanCreate marks the type as creatable.
    /// </summary>
    [ComImport]
    [ComSourceInterfaces("interop.PAextch.__ExtractionChaine\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("204253AE-E285-4057-965A-CAB0BF58E27D")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ExtractionChaineClass : _ExtractionChaine, ExtractionChaine, __ExtractionChaine_Event
    {
        /// <summary>
        /// The 20 reserved slots match the count given in ExtractionChaine___v0, where 14 property
        /// accessors and a 6-slot gap come before RunT; it carries no DispId, unlike every member
        /// after it.
        /// </summary>
        public extern virtual void _VtblGap1_20(); // Reserve
        /// <summary>
        /// RunT passes its short by value and In only, so nothing the component does to it comes
        /// back; the settable Run property in ExtractionChaine___v0 has a DispId of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x60030003)]
        public extern virtual void RunT([In] short vData);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x60030005)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetTaskDescription();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x60030007)]
        public extern virtual short Affiche();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x60030009)]
        public extern virtual bool IsTrigger();
        
        /// <summary>
        /// The action type goes by reference in both directions, so the caller must pass a
        /// variable, and the component may overwrite it before the boolean answer comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x6003000a)]
        public extern virtual bool IsActionSupported([In][Out] ref int lngActionType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x6003000b)]
        public extern virtual int ShowWrapper();
        
        /// <summary>
        /// The result comes back as a COM interface pointer wrapped as stdole.StdPicture; a null
        /// pointer from the component arrives as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x6003000c)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual stdole.StdPicture GetPicture();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x6003000d)]
        public extern virtual int GetStatus();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x6003000e)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetSummary();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x6003000f)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetTitle();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x60030010)]
        public extern virtual int GetWrapperType();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x60030011)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetActions();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x60030012)]
        public extern virtual int GetWorkingMode();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x60030013)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetName();
        
        /// <summary>
        /// Like every Set method below, this takes its argument by reference in and out, so a
        /// literal cannot be passed directly and the variable may hold a changed value afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x60030014)]
        public extern virtual void SetLanguage([In][Out] ref int lngLanguage);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x60030015)]
        public extern virtual void SetName([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strName);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x60030016)]
        public extern virtual void SetRegistryRoot([In][Out] ref int lngRegistryRoot);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x60030017)]
        public extern virtual void SetRegistrySubKey([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strRegistrySubKey);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x60030018)]
        public extern virtual void SetReportFilePath([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strReportFilePath);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x60030019)]
        public extern virtual void SetScenario([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strScenario);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x6003001a)]
        public extern virtual void SetWorkingMode([In][Out] ref int lngWorkingMode);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x6003001f)]
        public extern virtual void ExecuteTache();
        
        /// <summary>
        /// Passes name, scenario and language in one call, each by reference, so all three
        /// variables may come back changed; the same three values also have separate setters above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x60030024)]
        public extern virtual void InitializeProperties([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strName, 
                                                            [In][Out][MarshalAs(UnmanagedType.BStr)] ref string strScenario, 
                                                            [In][Out] ref int lngLanguage);
    }
}
