

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner
{
    /// <summary>
    /// Kind of a debug item
    /// </summary>
    public enum DebugItemType
    {
        Error,
        Information,
        Warning,
        Debug
    }
}

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
    #region Delegates
    /// <summary>
    /// Event used after a validation of a scenario
    /// </summary>
    public delegate void ScenarioValidationEventHandler(object sender, DebugResults results);
    /// <summary>
    /// Event used to indicate new description autobuild
    /// </summary>
    public delegate void UniqueNodeDescriptionEventHandler(object sender, string htmFilePath);
    /// <summary>
    /// Carries only the sender, with no event data.
    /// </summary>
    public delegate void ExecutionMonitorEventHandler(object sender);
    #endregion

    #region Enums
    /// <summary>
    /// Forms's file exchange mode
    /// </summary>
    public enum FileExchangeMode
    {
        /// <summary>
        /// Get and Put name the two directions of a form's file exchange.
        /// </summary>
        Get,
        Put
    }
    /// <summary>
    /// Reason why execution is stopped
    /// </summary>
    public enum StopExecutionReason
    {
        /// <summary>
        /// A normal end of the scenario, as opposed to the three ways execution is cut short below.
        /// </summary>
        ScenarioComplete,
        StopByUser,
        UserClosing,
        /// <summary>
        /// Separates a stop forced by a fatal error from one the user asked for.
        /// </summary>
        FatalError
    }
    /// <summary>
    /// Form rename mode
    /// </summary>
    public enum RenameFormMode
    {
        /// <summary>
        /// Chooses whether the rename form acts on a scenario or on a treatment.
        /// </summary>
        RenameScenario,
        RenameTreatment
    }
    #endregion
}
