using System.Xml.Serialization;

namespace Mitanor.MelnoRen.PaseoObjects
{
    #region Public Enums
    /// <summary>
    /// The XmlEnum names carry spaces, so saved files hold the spaced text rather than the member
    /// names; renaming either side breaks reading of existing files.
    /// </summary>
    public enum PaseoSubEditions
    {
        [XmlEnum(Name = "Visual Paseo")] VisualPaseo = 0,
        [XmlEnum(Name = "Paseo Express")] PaseoExpress = 1,
        [XmlEnum(Name = "Paseo Advance")] PaseoAdvance = 2
    }
    /// <summary>
    /// Numbers run from widest to narrowest, Scenario 3 down to Property 0; code comparing scopes
    /// by value depends on this order.
    /// </summary>
    public enum PaseoScope
    {
        [XmlEnum(Name = "Scenario")] Scenario = 3,
        [XmlEnum(Name = "Treatment")] Treatment = 2,
        [XmlEnum(Name = "Loop")] Loop = 1,
        [XmlEnum(Name = "Property")] Property = 0
    }
    /// <summary>
    /// None has no XmlEnum name, so it is written by its member name.
    /// </summary>
    public enum PaseoTaskType
    {
        None = 0,
        [XmlEnum(Name = "Execution")] Execution = 1,
        [XmlEnum(Name = "Pause")] Pause = 2,
        [XmlEnum(Name = "Resume")] Resume = 3,
        [XmlEnum(Name = "Stop")] Stop = 4,
        [XmlEnum(Name = "Refresh")] Refresh = 5,
        [XmlEnum(Name = "StopRefresh")] StopRefresh = 6
    }
    /// <summary>
    /// Disable is -1, below Pause at 0; a zero-initialised field reads as Pause, not Disable.
    /// </summary>
    public enum PaseoStatus
    {
        [XmlEnum(Name = "Disable")] Disable = -1,
        [XmlEnum(Name = "Pause")] Pause = 0,
        [XmlEnum(Name = "Waiting")] Waiting = 1,
        [XmlEnum(Name = "Standby")] Standby = 2,
        [XmlEnum(Name = "Running")] Running = 3,
        [XmlEnum(Name = "Complete")] Complete = 4,
        [XmlEnum(Name = "Error")] Error = 5,
        /// <summary>
        /// The engine got no answer for the job; it ends the job like Complete and Error.
        /// </summary>
        [XmlEnum(Name = "NoResponse")] NoResponse = 6,
        /// <summary>
        /// Statuses a .NET runtime plug-in reports: parameters set, started, finished.
        /// </summary>
        [XmlEnum(Name = "ReadyForExecution")] ReadyForExecution = 7,
        [XmlEnum(Name = "Executing")] Executing = 8,
        [XmlEnum(Name = "Ended")] Ended = 9
    }
    public enum Technology
    {
        [XmlEnum(Name = "DotNet")] DotNet = 0,
        [XmlEnum(Name = "Java")] Java = 1,
        [XmlEnum(Name = "Legacy")] Legacy = 2
    }
    /// <summary>
    /// The explicit numbers fix each kind's value; new kinds should take unused numbers rather than
    /// reordering.
    /// </summary>
    public enum PaseoObjectType
    {
        [XmlEnum(Name = "Header")] Header = 0,
        [XmlEnum(Name = "Scenario")] Scenario = 1,
        [XmlEnum(Name = "Treatment")] Treatment = 2,
        [XmlEnum(Name = "Loop")] Loop=3,
        [XmlEnum(Name = "Note")] Note = 4,
        [XmlEnum(Name = "Footer")] Footer=5,
        [XmlEnum(Name = "PaseoCommand")] PaseoCommand=6,
        [XmlEnum(Name = "Preferences")] Preferences=7,
        [XmlEnum(Name = "ProfileManager")] ProfileManager=8,
        [XmlEnum(Name = "ScenarioInfoFile")] ScenarioInfoFile=9,
        [XmlEnum(Name = "UserFolder")] UserFolder=10,
        [XmlEnum(Name = "CatalogEntry")] CatalogEntry = 11,
        [XmlEnum(Name = "DataFile")] DataFile = 12
    }

    /// <summary>
    /// Values are implicit (Minutes 0, Seconds 1, Hours 2), so inserting a member shifts the
    /// numbers but not the XML names.
    /// </summary>
    public enum TimeUnit
    {
        [XmlEnum("Minutes")]
        Minutes,
        [XmlEnum("Seconds")]
        Seconds,
        [XmlEnum("Hours")]
        Hours,
    }

    /// <summary>
    /// Type of a variable or property. The numbers are the "Type" codes that RegistryManager
    /// writes (Text 0 to System 5); Text is 0 so that a new Variable accepts its empty value.
    /// All is only a filter ("every type") and is refused as a value type.
    /// </summary>
    public enum PaseoCustomType
    {
        Text = 0,
        Numeric = 1,
        Boolean = 2,
        Password = 3,
        Date = 4,
        System = 5,
        All = 6,
        /// <summary>
        /// Integer property of a plug-in (the timer stores its code as the "type" property).
        /// </summary>
        PInteger = 7
    }
    /// <summary>
    /// Editions are ordered: a wrapper is available when the product edition is at least the
    /// catalog entry's edition. The registry value "Edition" holds the number.
    /// </summary>
    public enum PaseoEditions
    {
        Free = 0,
        StandardEdition = 1,
        Professional = 2
    }
    /// <summary>
    /// Text files travel as text; Binary files as their bytes joined by the file's separator.
    /// </summary>
    public enum PaseoFileType { Text, Binary }
    public enum NoteType { Information, Warning, Error, Input, Output, Label, System }
    public enum LogMedia { Console }
    /// <summary>
    /// Link models; each system model stands for one condition on the previous treatment (see
    /// FormulaManipulation). None has no condition, Custom is a user-defined formula, and Unknown
    /// is a link the formula parser could not recognise.
    /// </summary>
    public enum LinkModelType { None, Success, Error, Finish, Trigger, UnTrigger, Unknown, Custom, Compensate, CompensatelIndent }
    public enum LinkGraphicalType { Bezier, Line }
    public enum ExecutionMode { Drived, StepByStep }
    #endregion
}
