namespace Mitanor.Controls.Buttons
{
    #region Enums

    /// <summary>
    /// It defines all common dialog selections
    /// </summary>
    public enum CommonDialogSelection
    {
        /// <summary>
        /// None means no common dialog is chosen.
        /// </summary>
        None,
        OpenFile,
        SaveFile,
        SelectDirectory,
        NetworkBrowser
    }

    /// <summary>
    /// It defines all XP styles
    /// </summary>
    public enum XPStyle
    {
        Standard,
        LunaBlue,
        LunaOlive,
        LunaSilver,
        CustomGreen
    }

    #endregion
}
