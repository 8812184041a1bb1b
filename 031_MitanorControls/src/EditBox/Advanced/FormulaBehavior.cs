namespace Mitanor.Controls.EditBox.Advanced
{
    #region Enums

    /// <summary>
    /// An enumeration about the behavior of the formula
    /// </summary>
    public enum FormulaBehavior
    {
        /// <summary>
        /// The formula will be processed when leaving from control
        /// </summary>
        Validate,

        /// <summary>
        /// The formula will be processed when the value is changed
        /// </summary>
        Resolve
    }

    /// <summary>
    /// Defines the visual style of the control
    /// </summary>
    public enum PaseoVisualStyle
    {
        /// <summary>
        /// The default visual style
        /// </summary>
        Default,

        /// <summary>
        /// The Office 2003 visual style
        /// </summary>
        Office2003,

        /// <summary>
        /// Thi mode use normal ControlStyle of WindowsFroms, compatible with office 2000/XP systems
        /// </summary>
        Standard
    }

    #endregion
}
