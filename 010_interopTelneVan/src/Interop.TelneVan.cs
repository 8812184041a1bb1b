/*
 * Declares the managed view of a COM component: a dispatch interface, a creatable class whose
 * method bodies live on the COM side, and an event sink that hands COM notifications to .NET
 * delegates. The sink has one delegate field per event method and calls the matching delegate only
 * when one has been set. Calls on the interface or the class go straight to the COM object: each
 * member carries a dispatch id, and string, object and picture values are converted at the
 * boundary as each member's MarshalAs attribute says. The sink and the class share no state in the
 * code shown.
 */
#pragma warning disable CS1591

namespace interop.TelneVan
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// Classe de support d'évènement pour interop.TelneVan.CalculVarClass
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __CalculVar_SinkHelper : __CalculVar
	{
		
		/// <summary>
		/// Target of Progress(). While it is null, a Progress notification is dropped without
		/// error.
		/// </summary>
		public __CalculVar_ProgressEventHandler m_ProgressDelegate;
		
		/// <summary>
		/// Target of Complete(). It follows the same null rule as the other delegate fields.
		/// </summary>
		public __CalculVar_CompleteEventHandler m_CompleteDelegate;
		
		/// <summary>
		/// Target of ReportLineWritten(). It receives both arguments by reference, so it can change
		/// them.
		/// </summary>
		public __CalculVar_ReportLineWrittenEventHandler m_ReportLineWrittenDelegate;
		
		/// <summary>
		/// Public integer kept beside the delegates. The constructor sets it to zero.
		/// </summary>
		public int m_dwCookie;
		
		/// <summary>
		/// Internal, so only code in this assembly can create a sink. It spells out the default
		/// values so that a new sink starts with no handlers and a zero cookie.
		/// </summary>
		internal __CalculVar_SinkHelper()
		{
			m_dwCookie = 0;
			m_ProgressDelegate = null;
			m_CompleteDelegate = null;
			m_ReportLineWrittenDelegate = null;
		}
		
		/// <summary>
		/// Takes no arguments and hands the call to the delegate as it is. With no delegate set,
		/// the call returns without doing anything.
		/// </summary>
		public void Progress()
		{
			if ((m_ProgressDelegate != null))
			{
				m_ProgressDelegate();
			}
		}
		
		/// <summary>
		/// Works like Progress: it calls the completion delegate only when one is assigned.
		/// </summary>
		public void Complete()
		{
			if ((m_CompleteDelegate != null))
			{
				m_CompleteDelegate();
			}
		}
		
		/// <summary>
		/// Both parameters are ref, so a value the handler writes to a or b reaches whoever called
		/// this method. With no handler, both keep the values they came in with.
		/// </summary>
		public void ReportLineWritten(ref string a, ref short b)
		{
			if ((m_ReportLineWrittenDelegate != null))
			{
				m_ReportLineWrittenDelegate(ref a, ref b);
			}
		}
	}
	
	/// <summary>
	/// Marked ComImport, so the runtime takes its members from the COM type with this Guid rather
	/// than from managed code. Each getter and setter repeats its property's DispId, so both halves
	/// resolve to the same dispatch member.
	/// </summary>
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[Guid("D76D762C-472A-474A-8A41-9426DB2D01A7")]
	public interface CalculVar___v0
	{
		
		/// <summary>
		/// The string is marshalled as a BSTR in both directions. The same holds for RegstCle,
		/// Rapport and Scen.
		/// </summary>
		[DispId(1073938462)]
		string Nom
		{
			[DispId(1073938462)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1073938462)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// A plain 32-bit integer, so no MarshalAs is needed. Etat uses a 16-bit short in the same
		/// way.
		/// </summary>
		[DispId(1073938463)]
		int Regst
		{
			[DispId(1073938463)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1073938463)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		
		[DispId(1073938464)]
		string RegstCle
		{
			[DispId(1073938464)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1073938464)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		[DispId(1073938465)]
		short Etat
		{
			[DispId(1073938465)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1073938465)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		
		[DispId(1073938466)]
		string Rapport
		{
			[DispId(1073938466)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1073938466)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		[DispId(1073938467)]
		string Scen
		{
			[DispId(1073938467)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1073938467)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// Marshalled as IDispatch, so any value assigned here must be an object that COM can
		/// expose through IDispatch.
		/// </summary>
		[DispId(1073938468)]
		object Bouton
		{
			[DispId(1073938468)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1073938468)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}
		
		/// <summary>
		/// Takes a 16-bit short by value, so changes the COM side makes to it do not return to the
		/// caller.
		/// </summary>
		[DispId(1610809375)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RunT([In()] short vData);
		
		/// <summary>
		/// Has a setter only, so callers can assign Run but cannot read it back through this
		/// interface.
		/// </summary>
		[DispId(1745027102)]
		short Run
		{
			[DispId(1745027102)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		
		[DispId(1610809379)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetTaskDescription();
		
		[DispId(1610809381)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ExecuteTache();
		
		[DispId(1610809382)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		short Affiche();
		
		[DispId(1610809384)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsTrigger();
		
		/// <summary>
		/// The [In, Out] ref int sends the caller's value to the COM object and copies back
		/// whatever it leaves there. The caller's variable may therefore change, as well as the
		/// bool being returned.
		/// </summary>
		[DispId(1610809385)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsActionSupported([In()] [Out()] ref int lngActionType);
		
		[DispId(1610809386)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int ShowWrapper();
		
		/// <summary>
		/// Returns the stdole.StdPicture COM interface, so callers need a reference to the stdole
		/// assembly.
		/// </summary>
		[DispId(1610809387)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		stdole.StdPicture GetPicture();
		
		[DispId(1610809388)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetStatus();
		
		[DispId(1610809389)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetSummary();
		
		[DispId(1610809390)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetTitle();
		
		[DispId(1610809391)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetWrapperType();
		
		[DispId(1610809392)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetActions();
		
		[DispId(1610809393)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetWorkingMode();
		
		[DispId(1610809394)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetName();
		
		/// <summary>
		/// Like each Set* method below, it takes its argument as an [In, Out] ref. Callers must
		/// pass a variable rather than a literal, and should expect that variable may be rewritten
		/// after the call.
		/// </summary>
		[DispId(1610809395)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetLanguage([In()] [Out()] ref int lngLanguage);
		
		[DispId(1610809396)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetName([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string strName);
		
		[DispId(1610809397)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetRegistryRoot([In()] [Out()] ref int lngRegistryRoot);
		
		[DispId(1610809398)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetRegistrySubKey([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string strRegistrySubKey);
		
		[DispId(1610809399)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetReportFilePath([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string strReportFilePath);
		
		[DispId(1610809400)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetScenario([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string strScenario);
		
		[DispId(1610809401)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetWorkingMode([In()] [Out()] ref int lngWorkingMode);
		
		/// <summary>
		/// Passes all three values in one call, each as [In, Out], so any of the caller's three
		/// variables may be replaced when it returns.
		/// </summary>
		[DispId(1610809402)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InitializeProperties([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string strName, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string strScenario, [In()] [Out()] ref int lngLanguage);
	}
	
	/// <summary>
	/// ComImport, the Guid and FCanCreate mean that constructing this class activates the COM class
	/// with that id. The method bodies are extern, so every call runs on the COM side.
	/// ComSourceInterfaces names the event source interface as a list that ends with two null
	/// characters.
	/// </summary>
	[ComImport()]
	[Guid("AEEEA266-F998-4FC8-B261-5E5023D8A00D")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("interop.TelneVan.__CalculVar\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class CalculVarClass : _CalculVar, CalculVar, __CalculVar_Event
	{
		
		/// <summary>
		/// These DispIds equal those of the same-named members in CalculVar___v0. Keep both
		/// declarations matched if an id changes.
		/// </summary>
		[DispId(1610809375)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RunT([In()] short vData);
		
		[DispId(1610809379)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetTaskDescription();
		
		[DispId(1610809381)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ExecuteTache();
		
		[DispId(1610809382)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern short Affiche();
		
		[DispId(1610809384)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool IsTrigger();
		
		[DispId(1610809385)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool IsActionSupported([In()] [Out()] ref int lngActionType);
		
		[DispId(1610809386)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int ShowWrapper();
		
		[DispId(1610809387)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern stdole.StdPicture GetPicture();
		
		[DispId(1610809388)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetStatus();
		
		[DispId(1610809389)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetSummary();
		
		[DispId(1610809390)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetTitle();
		
		[DispId(1610809391)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetWrapperType();
		
		[DispId(1610809392)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetActions();
		
		[DispId(1610809393)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetWorkingMode();
		
		[DispId(1610809394)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetName();
		
		[DispId(1610809395)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetLanguage([In()] [Out()] ref int lngLanguage);
		
		[DispId(1610809396)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetName([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string strName);
		
		[DispId(1610809397)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetRegistryRoot([In()] [Out()] ref int lngRegistryRoot);
		
		[DispId(1610809398)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetRegistrySubKey([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string strRegistrySubKey);
		
		[DispId(1610809399)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetReportFilePath([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string strReportFilePath);
		
		[DispId(1610809400)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetScenario([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string strScenario);
		
		[DispId(1610809401)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetWorkingMode([In()] [Out()] ref int lngWorkingMode);
		
		/// <summary>
		/// Declared like the interface method: the same DispId and the same three [In, Out] refs,
		/// two of them BSTR strings and one an int.
		/// </summary>
		[DispId(1610809402)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InitializeProperties([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string strName, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string strScenario, [In()] [Out()] ref int lngLanguage);
	}
}
#pragma warning restore CS1591
