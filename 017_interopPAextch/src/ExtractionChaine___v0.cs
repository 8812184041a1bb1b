/*
 * Describes a hidden COM interface of the same component by vtable order: the runtime binds each
 * member to a slot by its position in this declaration, counting from the end of IDispatch, while
 * DispIds serve late-bound calls. Seven read-write properties come first, each taking a getter
 * slot then a setter slot, followed by a reserved gap, RunT, a write-only Run property and the
 * same methods that ExtractionChaineClass exposes. No member has a managed body, so every call and
 * property access goes to the component. Adding, removing or reordering members shifts every slot
 * after the change.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace interop.PAextch
{
    /// <summary>
    /// FHidden marks the interface as hidden in the type library, and the Guid must equal the
    /// component's interface identifier or casting a COM object to this type fails.
    /// </summary>
    [ComImport]
    [Guid("1CC95687-AFB5-4A20-8439-7C8E9FFEC33E")]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface ExtractionChaine___v0
    {
        /// <summary>
        /// Strings cross as BSTRs both ways; the setter's In-only parameter means the component's
        /// copy of the value is never copied back. Getter then setter take two slots in that order,
        /// the pattern for every property here.
        /// </summary>
        [DispId(0x40030000)]
        string Nom
        {
            [DispId(0x40030000)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x40030000)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        /// <summary>
        /// An int passed by value, so no marshaling attribute is needed; its two accessors are
        /// slots three and four after IDispatch.
        /// </summary>
        [DispId(0x40030001)]
        int Regst
        {
            [DispId(0x40030001)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(0x40030001)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(0x40030002)]
        string RegstCle
        {
            [DispId(0x40030002)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x40030002)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        /// <summary>
        /// A 16-bit value; assigning an int outside the short range does not compile without a
        /// cast, so wider values must be narrowed before setting.
        /// </summary>
        [DispId(0x40030003)]
        short Etat
        {
            [DispId(0x40030003)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(0x40030003)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(0x40030004)]
        string Rapport
        {
            [DispId(0x40030004)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x40030004)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(0x40030005)]
        string Scen
        {
            [DispId(0x40030005)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x40030005)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        /// <summary>
        /// Typed as object but marshaled as IDispatch, so the getter hands back a late-bound COM
        /// object and the setter expects one that can be passed as IDispatch. Its accessors are
        /// slots 13 and 14, the last before the gap.
        /// </summary>
        [DispId(0x40030006)]
        object Bouton
        {
            [DispId(0x40030006)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [DispId(0x40030006)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [param: In]
            set;
        }

        /// <summary>
        /// This placeholder reserves the 6 vtable slots the component defines but this interface does
        /// not expose: with the 14 accessor slots above, RunT comes 20 slots after IDispatch, as in
        /// _ExtractionChaine. Removing or moving it puts every following member on the wrong slot.
        /// </summary>
        [SpecialName]
        void _VtblGap1_6();

        /// <summary>
        /// RunT has a method DispId while the Run property below has its own, so late-bound callers
        /// reach them as two separate members.
        /// </summary>
        [DispId(0x60030003)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RunT([In] short vData);

        /// <summary>
        /// Write-only: only a setter is declared, so managed code can assign a short but never read
        /// it back through this interface; it takes one slot right after RunT.
        /// </summary>
        [DispId(0x68030000)]
        short Run
        {
            [DispId(0x68030000)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// From here to the end, the members repeat ExtractionChaineClass in the same order with
        /// the same DispIds; changing one list without the other leaves the two declarations
        /// describing the component differently.
        /// </summary>
        [DispId(0x60030005)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTaskDescription();

        [DispId(0x60030007)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        short Affiche();

        [DispId(0x60030009)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsTrigger();

        [DispId(0x6003000a)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsActionSupported([In][Out] ref int lngActionType);

        [DispId(0x6003000b)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int ShowWrapper();

        [DispId(0x6003000c)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        stdole.StdPicture GetPicture();

        [DispId(0x6003000d)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int GetStatus();

        [DispId(0x6003000e)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSummary();

        [DispId(0x6003000f)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTitle();

        [DispId(0x60030010)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int GetWrapperType();

        [DispId(0x60030011)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetActions();

        [DispId(0x60030012)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int GetWorkingMode();

        [DispId(0x60030013)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();

        /// <summary>
        /// The Set methods take ref parameters although they only pass a value in, so the component
        /// works on the caller's variable and may write through it.
        /// </summary>
        [DispId(0x60030014)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetLanguage([In][Out] ref int lngLanguage);

        [DispId(0x60030015)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetName([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strName);

        [DispId(0x60030016)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetRegistryRoot([In][Out] ref int lngRegistryRoot);

        [DispId(0x60030017)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetRegistrySubKey([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strRegistrySubKey);

        [DispId(0x60030018)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetReportFilePath([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strReportFilePath);

        [DispId(0x60030019)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetScenario([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strScenario);

        [DispId(0x6003001a)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetWorkingMode([In][Out] ref int lngWorkingMode);

        [DispId(0x6003001f)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ExecuteTache();

        /// <summary>
        /// Last declared member and therefore the last slot; members appended after it do not move
        /// any earlier slot.
        /// </summary>
        [DispId(0x60030024)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void InitializeProperties([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strName, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string strScenario, [In][Out] ref int lngLanguage);
    }
}
