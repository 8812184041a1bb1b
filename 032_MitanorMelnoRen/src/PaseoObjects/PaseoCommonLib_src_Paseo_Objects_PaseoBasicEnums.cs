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
        [XmlEnum(Name = "Error")] Error = 5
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
        [XmlEnum(Name = "CatalogEntry")] CatalogEntry = 11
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
    #endregion
}
