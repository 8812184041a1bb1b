/*
 * Describes one COM interface of the component, ExtTable___v0, whose member order fixes the vtable
 * slot each call goes through. Seven read-write properties come first, then a reserved gap. After
 * the gap come the same methods ExtTableClass exposes, with the same DispIds, plus a write-only
 * Run property placed among them. An early-bound call jumps to the slot given by the member's
 * position, while a late-bound call uses the DispId, so both the order and the DispIds must match
 * the component.
 */
namespace interop.BrisaVio
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection.Emit;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Without an InterfaceType attribute the runtime treats this interface as dual. Its first
    /// declared member therefore sits after the IUnknown and IDispatch slots, and every member can
    /// also be reached by DispId.
    /// </summary>
    [ComImport, Guid("4A0B6D15-29F3-421B-8525-1394B601D252"), TypeLibType((short) 16)]
    public interface ExtTable___v0
    {
        /// <summary>
        /// Each property takes two slots, getter then setter, in declaration order. Adding,
        /// removing or reordering a property, or dropping one accessor, shifts every later slot.
        /// </summary>
        [DispId(0x40030000)]
        string Nom { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030000)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030000)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x40030001)]
        int Regst { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030001)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030001)] [param: In] set; }
        [DispId(0x40030002)]
        string RegstCle { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030002)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030002)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// A 16-bit value, so setting it from an int needs an explicit cast, and anything outside
        /// -32768 to 32767 does not fit.
        /// </summary>
        [DispId(0x40030003)]
        short Etat { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030003)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030003)] [param: In] set; }
        [DispId(0x40030004)]
        string Rapport { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030004)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030004)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x40030005)]
        string Scen { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030005)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030005)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Passed as an IDispatch pointer, so the value read back is a late-bound COM object typed
        /// only as object, to be used through reflection or dynamic.
        /// </summary>
        [DispId(0x40030006)]
        object Bouton { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030006)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030006)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// This placeholder reserves 6 vtable slots so that, after the 14 accessor slots above, RunT
        /// lands 20 slots after IDispatch, the offset the component expects. It is never called, and
        /// removing or moving it misaligns every member below.
        /// </summary>
        [SpecialName]
        void _VtblGap1_6();
        /// <summary>
        /// First slot after the gap. vData is passed by value, so unlike the ref parameters below,
        /// the component cannot change the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030001)]
        void RunT([In] short vData);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030005)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTaskDescription();
        /// <summary>
        /// Write-only because it declares only a setter, so it takes a single slot between
        /// GetTaskDescription and Affiche; ExtTableClass has no matching member.
        /// </summary>
        [DispId(0x68030000)]
        short Run { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030000)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030007)]
        short Affiche();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030009)]
        bool IsTrigger();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000a)]
        bool IsActionSupported([In, Out] ref int lngActionType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000b)]
        int ShowWrapper();
        /// <summary>
        /// Interface marshaling returns a typed stdole.StdPicture reference, so code that calls
        /// this needs the stdole assembly referenced to compile.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000c)]
        [return: MarshalAs(UnmanagedType.Interface)]
        stdole.StdPicture GetPicture();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000d)]
        int GetStatus();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000e)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSummary();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000f)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTitle();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030010)]
        int GetWrapperType();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030011)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetActions();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030012)]
        int GetWorkingMode();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030013)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        /// <summary>
        /// The ref parameters here marshal in and out, so any value the component writes back
        /// replaces the caller's variable after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030014)]
        void SetLanguage([In, Out] ref int lngLanguage);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030015)]
        void SetName([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030016)]
        void SetRegistryRoot([In, Out] ref int lngRegistryRoot);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030017)]
        void SetRegistrySubKey([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRegistrySubKey);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030018)]
        void SetReportFilePath([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strReportFilePath);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030019)]
        void SetScenario([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strScenario);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001a)]
        void SetWorkingMode([In, Out] ref int lngWorkingMode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001e)]
        void ExecuteTache();
        /// <summary>
        /// Occupies the last slot of the interface, so a new member has to go below it for every
        /// existing slot to keep its offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030023)]
        void InitializeProperties([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strName, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strScenario, [In, Out] ref int lngLanguage);
    }
}
