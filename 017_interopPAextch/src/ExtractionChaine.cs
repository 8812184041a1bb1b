using System.Runtime.InteropServices;

namespace interop.PAextch
{
    /// <summary>
    /// Coclass interface of the component: it carries the IID of _ExtractionChaine, and
    /// "new ExtractionChaine()" creates an ExtractionChaineClass.
    /// </summary>
    [ComImport, Guid("CF97FC32-F9B2-4BAD-B8FA-A2D1DE426779"), CoClass(typeof(ExtractionChaineClass))]
    public interface ExtractionChaine : _ExtractionChaine, __ExtractionChaine_Event
    {
    }

    /// <summary>
    /// Event interface of ExtractionChaineClass. It declares no members, because the class
    /// (ComImport) declares no event accessors; __ExtractionChaine_EventProvider holds the add and
    /// remove methods.
    /// </summary>
    public interface __ExtractionChaine_Event
    {
    }
}
