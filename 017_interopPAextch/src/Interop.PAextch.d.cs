/*
 * Declares managed views of a COM component's interfaces so .NET code can call it and receive its
 * notifications; the runtime supplies every method body, so none of these members runs managed
 * logic. __ExtractionChaine is a dispatch-only interface with two argument-less calls, Progress
 * and Complete, and the two delegates share their no-argument void shape so handlers can be bound
 * to them. _ExtractionChaine and ExtractionChaine___v1 expose the same task methods under the same
 * DispIds, and v1 adds seven read-write properties and a write-only Run. Both are dual, so their
 * member order decides which vtable slot each early-bound call uses.
 */
namespace interop.PAextch
{
	using System.Runtime.InteropServices;
	using System;
	using System.Runtime.CompilerServices;
		
	/// <summary>
	/// InterfaceIsIDispatch makes every call go through IDispatch::Invoke with the DispId, so
	/// member order here does not affect binding, but changing a DispId stops a DispId-based caller
	/// from reaching that method.
	/// </summary>
	[ComImport, Guid("6F05D2F0-20C8-4B2F-A457-711DB3CED3E8"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface __ExtractionChaine
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
		void Progress();
		[DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Complete();
	}
	
	/// <summary>
	/// ComVisible(false) keeps this delegate hidden from COM; its empty void signature matches
	/// Progress, so a handler of this type fits that notification.
	/// </summary>
	[ComVisible(false)]
	public delegate void __ExtractionChaine_ProgressEventHandler();
	/// <summary>
	/// Same shape as the Progress delegate, matching Complete's empty void signature.
	/// </summary>
	[ComVisible(false)]
	public delegate void __ExtractionChaine_CompleteEventHandler();
	
	/// <summary>
	/// No InterfaceType attribute, so the runtime treats this as dual: early-bound calls use vtable
	/// slots in declaration order after the IUnknown and IDispatch entries, while late-bound
	/// callers go by DispId.
	/// </summary>
	[ComImport, Guid("CF97FC32-F9B2-4BAD-B8FA-A2D1DE426779"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface _ExtractionChaine
	{
		/// <summary>
		/// _VtblGap1_20 is not a real method: the runtime treats it as 20 placeholder vtable slots,
		/// so RunT lands in the right slot of the dual interface. Changing the count or moving
		/// members shifts every later call onto the wrong native function.
		/// </summary>
		void _VtblGap1_20(); // Reserve

		/// <summary>
		/// Without PreserveSig, a failing HRESULT from the component is raised as a managed
		/// exception, and a declared return type stands for the native out-value; vData is a 16-bit
		/// short, so larger values need an explicit narrowing cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809347)]
        void RunT([In] short vData);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809349)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetTaskDescription();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809351)]
		short Affiche();
		/// <summary>
		/// On a COM interface, bool is marshaled as VARIANT_BOOL by default, so the native true and
		/// false values map to C# true and false.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809353)]
        bool IsTrigger();
		/// <summary>
		/// [In, Out] ref passes the int by reference, so any value the component writes into
		/// lngActionType is visible to the caller afterward; pass a variable whose value may
		/// change.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809354)]
        bool IsActionSupported([In, Out] ref int lngActionType);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809355)]
        int ShowWrapper();
		/// <summary>
		/// The picture arrives as a COM interface pointer wrapped in a runtime callable wrapper,
		/// which holds the native object until the wrapper is released or collected.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809356)]
        [return: MarshalAs(UnmanagedType.Interface)]
        stdole.StdPicture GetPicture();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809357)]
        int GetStatus();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809358)]
		[return: MarshalAs(UnmanagedType.BStr)]
        string GetSummary();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809359)]
		[return: MarshalAs(UnmanagedType.BStr)]
        string GetTitle();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809360)]
        int GetWrapperType();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809361)]
		[return: MarshalAs(UnmanagedType.BStr)]
        string GetActions();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809362)]
        int GetWorkingMode();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809363)]
		[return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
		/// <summary>
		/// This and the setters below take their value by reference, so each needs a variable, and
		/// the component may write back into it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809364)]
        void SetLanguage([In, Out] ref int lngLanguage);
		/// <summary>
		/// BStr marshaling converts the string to a BSTR for the call and back into a managed
		/// string afterward; a null string is passed as a null BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809365)]
        void SetName([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strName);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809366)]
        void SetRegistryRoot([In, Out] ref int lngRegistryRoot);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809367)]
        void SetRegistrySubKey([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRegistrySubKey);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809368)]
        void SetReportFilePath([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strReportFilePath);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809369)]
        void SetScenario([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strScenario);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809370)]
        void SetWorkingMode([In, Out] ref int lngWorkingMode);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809375)]
        void ExecuteTache();
		/// <summary>
		/// Takes name, scenario and language in one call, with the same types and by-reference
		/// passing as SetName, SetScenario and SetLanguage.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809380)]
        void InitializeProperties([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strName, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strScenario, [In, Out] ref int lngLanguage);
	}
	
	/// <summary>
	/// Also dual by default, so its order matters too; the DispIds of the methods it shares with
	/// _ExtractionChaine match, so a late-bound call by DispId reaches the same member through
	/// either interface.
	/// </summary>
	[ComImport, Guid("4CD01546-A7AB-40EC-9ED9-6A6CD8F9651A"), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface ExtractionChaine___v1
	{
		/// <summary>
		/// The property and both accessors carry one DispId, since a late-bound property get and
		/// put share a DispId and differ only in the invoke kind.
		/// </summary>
		[DispId(1073938432)]
		string Nom
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1073938432)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1073938432)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		/// <summary>
		/// Regst is a 32-bit int while Etat below is a 16-bit short, so an int value for Etat needs
		/// an explicit narrowing cast.
		/// </summary>
		[DispId(1073938433)]
		int Regst
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1073938433)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1073938433)]
			[param: In]
			set;
		}
		[DispId(1073938434)]
		string RegstCle
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1073938434)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1073938434)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(1073938435)]
		short Etat
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1073938435)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1073938435)]
			[param: In]
			set;
		}
		[DispId(1073938436)]
		string Rapport
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1073938436)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1073938436)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(1073938437)]
		string Scen
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1073938437)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1073938437)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		/// <summary>
		/// Marshaled as IDispatch in both directions, so an assigned object must be exposable
		/// through IDispatch, and the returned object is meant for late-bound use.
		/// </summary>
		[DispId(1073938438)]
		object Bouton
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1073938438)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1073938438)]
			[param: In, MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// The gap sits after the seven properties here too; with those properties taking their own
		/// 14 slots, the gap's 6 slots keep RunT and the methods after it in the same slots as in
		/// _ExtractionChaine.
		/// </summary>
		void _VtblGap1_6(); // Reserve

		/// <summary>
		/// Same DispId as RunT on _ExtractionChaine, so late-bound calls through either interface
		/// reach the same member.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809347)]
		void RunT([In] short vData);
		/// <summary>
		/// Run is write-only: only a setter is declared, so reading it from C# does not compile. It
		/// takes a short like RunT but has its own DispId, so setting Run and calling RunT are
		/// separate calls to the component.
		/// </summary>
		[DispId(1745027072)]
		short Run
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027072)]
			[param: In]
			set;
		}
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809349)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetTaskDescription();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809351)]
		short Affiche();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809353)]
		bool IsTrigger();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809354)]
		bool IsActionSupported([In, Out] ref int lngActionType);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809355)]
		int ShowWrapper();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809356)]
		[return: MarshalAs(UnmanagedType.Interface)]
		stdole.StdPicture GetPicture();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809357)]
		int GetStatus();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809358)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetSummary();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809359)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetTitle();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809360)]
		int GetWrapperType();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809361)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetActions();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809362)]
		int GetWorkingMode();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809363)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetName();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809364)]
		void SetLanguage([In, Out] ref int lngLanguage);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809365)]
		void SetName([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strName);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809366)]
		void SetRegistryRoot([In, Out] ref int lngRegistryRoot);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809367)]
		void SetRegistrySubKey([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRegistrySubKey);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809368)]
		void SetReportFilePath([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strReportFilePath);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809369)]
		void SetScenario([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strScenario);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809370)]
		void SetWorkingMode([In, Out] ref int lngWorkingMode);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809375)]
		void ExecuteTache();
		/// <summary>
		/// Each by-reference argument may be rewritten by the component, so reuse these variables
		/// after the call only if their contents are checked again.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809380)]
		void InitializeProperties([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strName, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strScenario, [In, Out] ref int lngLanguage);
	}
}
