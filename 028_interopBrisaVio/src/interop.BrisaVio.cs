/*
 * Declares the managed side of a COM component. ExtTableClass is a ComImport class whose extern
 * methods forward each call to the COM object the runtime creates for its Guid.
 * __ExtTable_SinkHelper receives that component's outgoing Complete and Progress notifications.
 * The sink holds one delegate per notification and calls it only when one has been assigned, so a
 * caller hooks an event by setting the matching field before the component raises it. The two
 * types share no state in this file.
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
    /// ClassInterfaceType.None means COM reaches this object only through __ExtTable, the interface
    /// it implements, so the component can call Complete and Progress on it but gets no automatic
    /// class interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __ExtTable_SinkHelper : __ExtTable {
        // Fields
        public __ExtTable_CompleteEventHandler m_CompleteDelegate;
        public __ExtTable_ProgressEventHandler m_ProgressDelegate;
        public int m_dwCookie;

        // Methods
        internal __ExtTable_SinkHelper()
        {
            // These resets match the defaults of a new object, so a fresh sink starts with no
            // handlers and a zero cookie.
            this.m_dwCookie = 0;
            this.m_CompleteDelegate = null;
            this.m_ProgressDelegate = null;
        }

        public void Complete()
        {
            // With no handler assigned, the notification from the component is dropped without
            // error; the handler is called with no arguments because the component passes none.
            if (this.m_CompleteDelegate != null)
            {
                this.m_CompleteDelegate();
            }
        }

        public void Progress()
        {
            // Same guard as Complete: while m_ProgressDelegate is null, each Progress call does
            // nothing.
            if (this.m_ProgressDelegate != null)
            {
                this.m_ProgressDelegate();
            }
        }
    }

    /// <summary>
    /// With ComImport and the Guid, constructing this class makes the runtime create the COM object
    /// registered under that class id. ComSourceInterfaces names __ExtTable as the interface the
    /// object raises events through, written as a null-separated list that holds one name.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType((short) 2), Guid("F47715DB-E9C4-42D7-9126-DBA993FC2589"), ComSourceInterfaces("interop.BrisaVio.__ExtTable\0\0")]
    public class ExtTableClass : _ExtTable, ExtTable, __ExtTable_Event {
        // Methods
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030001)]
		public virtual extern void RunT([In] short vData);
		/// <summary>
		/// Strings on this class cross the boundary as BSTRs, as each MarshalAs declares, and the
		/// runtime converts them to and from .NET strings.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030005)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetTaskDescription();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030007)]
		public virtual extern short Affiche();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030009)]
		public virtual extern bool IsTrigger();
		/// <summary>
		/// lngActionType is passed by reference in both directions, so the component may change the
		/// caller's variable as well as read it; every [In, Out] ref parameter below behaves the
		/// same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000a)]
		public virtual extern bool IsActionSupported([In, Out] ref int lngActionType);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000b)]
		public virtual extern int ShowWrapper();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000c)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern stdole.StdPicture GetPicture();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000d)]
		public virtual extern int GetStatus();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000e)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetSummary();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000f)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetTitle();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030010)]
		public virtual extern int GetWrapperType();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030011)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetActions();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030012)]
		public virtual extern int GetWorkingMode();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030013)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetName();
		/// <summary>
		/// Although named as setters, these take their argument by reference, so a literal cannot
		/// be passed; the caller must hold the value in a variable, as in int lang = 1;
		/// SetLanguage(ref lang);.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030014)]
		public virtual extern void SetLanguage([In, Out] ref int lngLanguage);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030015)]
		public virtual extern void SetName([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strName);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030016)]
		public virtual extern void SetRegistryRoot([In, Out] ref int lngRegistryRoot);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030017)]
		public virtual extern void SetRegistrySubKey([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRegistrySubKey);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030018)]
		public virtual extern void SetReportFilePath([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strReportFilePath);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030019)]
		public virtual extern void SetScenario([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strScenario);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001a)]
		public virtual extern void SetWorkingMode([In, Out] ref int lngWorkingMode);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001e)]
		public virtual extern void ExecuteTache();
		/// <summary>
		/// Takes name, scenario and language in one call, all by reference, so all three of the
		/// caller's variables may hold new values when it returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030023)]
		public virtual extern void InitializeProperties([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strName, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strScenario, [In, Out] ref int lngLanguage);
    }
}
