/*
 * Declares managed views of a native COM component so .NET code can call it. RlogProc___v1 and
 * _RlogProc are two vtable-bound views of the same task object, and __RlogProc reaches Progress
 * and Complete by DispId alone. No member has a managed body: every call is routed by the runtime
 * to the COM object. Slot order and marshaling attributes, not member names, therefore decide
 * which native entry runs and how BSTR, IDispatch and by-reference arguments cross over.
 */
namespace interop.PArelog
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// No InterfaceType is given, so the runtime treats this interface as dual. Calls from C# go
    /// through vtable slots in declaration order after IDispatch's, and the DispId values serve
    /// only late-bound callers. After Affiche its layout differs from _RlogProc: the write-only Run
    /// property adds one slot before IsTrigger, so from IsTrigger on the two interfaces do not
    /// share slot numbers.
    /// </summary>
    [ComImport, Guid("21272A02-6E0A-4A2E-9228-7ECDE3F93F97"), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface RlogProc___v1
    {
        /// <summary>
        /// Getter and setter share one DispId, as a COM property get/put pair does. Each accessor
        /// still takes its own vtable slot, which is what the gap count below relies on.
        /// </summary>
        [DispId(0x40030000)]
        string Nom
        {
            // BStr marshaling turns the native BSTR into a managed string on read and allocates a
            // new BSTR on write. A null string crosses as a null BSTR.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030000)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030000)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x40030001)]
        int Regst
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030001)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030001)]
            [param: In]
            set;
        }
        [DispId(0x40030002)]
        string RegstCle
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030002)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030002)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x40030003)]
        short Etat
        {
            [DispId(0x40030003)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030003)]
            [param: In]
            set;
        }
        [DispId(0x40030004)]
        string Rapport
        {
            [DispId(0x40030004)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030004)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x40030005)]
        string Scen
        {
            [DispId(0x40030005)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030005)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Marshaled as IDispatch: the getter returns the native object wrapped in a runtime
        /// callable wrapper, or null. The setter hands the native side an IDispatch pointer for the
        /// given object.
        /// </summary>
        [DispId(0x40030006)]
        object Bouton
        {
            [DispId(0x40030006)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030006)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// Placeholder that keeps vtable offsets aligned: with the 14 slots of the property accessors
        /// declared above, its 6 slots make the 20 that _RlogProc reserves, so RunT lands in the slot
        /// the native object expects. Removing or moving this shifts every later method onto the
        /// wrong native entry.
        /// </summary>
        [SpecialName]
        void _VtblGap1_6();
        /// <summary>
        /// First callable slot after the reserved block; vData is passed by value as a 16-bit
        /// integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030001)]
        void RunT([In] short vData);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030005)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTaskDescription();
        [DispId(0x60030007), MethodImpl(MethodImplOptions.InternalCall)]
        short Affiche();
        /// <summary>
        /// Write-only: it has a put accessor and no get, so it takes a single slot. Reading Run
        /// from C# does not compile.
        /// </summary>
        [DispId(0x68030000)]
        short Run
        {
            [DispId(0x68030000)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030009)]
        bool IsTrigger();
        /// <summary>
        /// lngActionType is passed by pointer and copied back, so the caller must pass a variable
        /// and may find it changed. The bool result is marshaled from VARIANT_BOOL, the default for
        /// COM interface members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000a)]
        bool IsActionSupported([In, Out] ref int lngActionType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000b)]
        int ShowWrapper();
        /// <summary>
        /// Returns the native picture as a stdole StdPicture interface, so callers need that
        /// assembly referenced; a null pointer arrives as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000c)]
        [return: MarshalAs(UnmanagedType.Interface)]
        stdole.StdPicture GetPicture();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000d)]
        int GetStatus();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000e)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSummary();
        [DispId(0x6003000f), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTitle();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030010)]
        int GetWrapperType();
        [DispId(0x60030011), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetActions();
        [DispId(0x60030012), MethodImpl(MethodImplOptions.InternalCall)]
        int GetWorkingMode();
        [DispId(0x60030013), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030014)]
        void SetLanguage([In, Out] ref int lngLanguage);
        /// <summary>
        /// The BSTR goes both ways: the marshaler sends the current string and afterwards replaces
        /// the caller's variable with the BSTR the native side leaves there.
        /// </summary>
        [DispId(0x60030015), MethodImpl(MethodImplOptions.InternalCall)]
        void SetName([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strName);
        [DispId(0x60030016), MethodImpl(MethodImplOptions.InternalCall)]
        void SetRegistryRoot([In, Out] ref int lngRegistryRoot);
        [DispId(0x60030017), MethodImpl(MethodImplOptions.InternalCall)]
        void SetRegistrySubKey([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRegistrySubKey);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030018)]
        void SetReportFilePath([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strReportFilePath);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030019)]
        void SetScenario([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strScenario);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001a)]
        void SetWorkingMode([In, Out] ref int lngWorkingMode);
        [DispId(0x6003001e), MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteTache();
        /// <summary>
        /// Takes name, scenario and language in one call, each passed by reference like SetName,
        /// SetScenario and SetLanguage. All three caller variables are written back on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030023)]
        void InitializeProperties([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strName, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strScenario, [In, Out] ref int lngLanguage);
    }

    /// <summary>
    /// Dual interface that declares only methods; its first 20 slots are reserved by _VtblGap1_20
    /// and cannot be called from here. FNonExtensible marks its dispatch member set as fixed, and
    /// FHidden keeps it out of type-library browsers.
    /// </summary>
    [ComImport, Guid("12E7A6DC-BADD-422A-A827-D98CCA1DB928"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _RlogProc
    {
        /// <summary>
        /// Reserves 20 vtable slots that are not callable from C#. RunT therefore binds to the slot
        /// right after them, and changing the count shifts every method below.
        /// </summary>
        [SpecialName]
        void _VtblGap1_20();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030001)]
        void RunT([In] short vData);
        [DispId(0x60030005), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTaskDescription();
        /// <summary>
        /// Here IsTrigger follows Affiche directly, with no Run setter between them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030007)]
        short Affiche();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030009)]
        bool IsTrigger();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000a)]
        bool IsActionSupported([In, Out] ref int lngActionType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000b)]
        int ShowWrapper();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000c)]
        [return: MarshalAs(UnmanagedType.Interface)]
        stdole.StdPicture GetPicture();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000d)]
        int GetStatus();
        [DispId(0x6003000e), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSummary();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000f)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTitle();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030010)]
        int GetWrapperType();
        [DispId(0x60030011), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetActions();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030012)]
        int GetWorkingMode();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030013)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [DispId(0x60030014), MethodImpl(MethodImplOptions.InternalCall)]
        void SetLanguage([In, Out] ref int lngLanguage);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030015)]
        void SetName([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030016)]
        void SetRegistryRoot([In, Out] ref int lngRegistryRoot);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030017)]
        void SetRegistrySubKey([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRegistrySubKey);
        [DispId(0x60030018), MethodImpl(MethodImplOptions.InternalCall)]
        void SetReportFilePath([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strReportFilePath);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030019)]
        void SetScenario([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strScenario);
        [DispId(0x6003001a), MethodImpl(MethodImplOptions.InternalCall)]
        void SetWorkingMode([In, Out] ref int lngWorkingMode);
        [DispId(0x6003001e), MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteTache();
        [DispId(0x60030023), MethodImpl(MethodImplOptions.InternalCall)]
        void InitializeProperties([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strName, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strScenario, [In, Out] ref int lngLanguage);
    }

    /// <summary>
    /// Pure IDispatch interface: calls go through IDispatch::Invoke with DispIds 1 and 2. Those
    /// DispIds, not the declaration order, must match the native side.
    /// </summary>
    [ComImport, Guid("74956C97-B94F-456F-8EB7-375AFFA4FED9"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface __RlogProc
    {
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(1)]
        void Progress();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(2)]
        void Complete();
    }

    /// <summary>
    /// Parameterless void delegate matching the shape of Complete. ComVisible(false) keeps it from
    /// being exposed to COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void __RlogProc_CompleteEventHandler();

    /// <summary>
    /// Same shape for Progress; it carries no progress value, so a handler learns only that the
    /// call happened.
    /// </summary>
    [ComVisible(false)]
    public delegate void __RlogProc_ProgressEventHandler();
}
