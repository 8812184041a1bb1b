namespace interop.TelneVan
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Coclass interface of the component: it carries the IID of _CalculVar, and "new CalculVar()"
	/// creates a CalculVarClass.
	/// </summary>
	[ComImport]
	[Guid("5AAAE4D7-AA3E-45AA-819A-1AE55D2F8575")]
	[CoClass(typeof(CalculVarClass))]
	public interface CalculVar : _CalculVar, __CalculVar_Event
	{
	}

	/// <summary>
	/// Event interface of CalculVarClass. It declares no members, because the class (ComImport)
	/// declares no event accessors; __CalculVar_EventProvider holds the add and remove methods.
	/// </summary>
	public interface __CalculVar_Event
	{
	}
}
