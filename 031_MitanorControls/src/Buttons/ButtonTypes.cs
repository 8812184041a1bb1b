namespace Mitanor.Controls.Buttons
{
    #region Delegates

    /// <summary>
    /// A delegate to notify that the selected names have changed
    /// </summary>
    /// <param name="sender">the sender</param>
    /// <param name="e">the event arguments</param>
    public delegate void SelectedNamesChanged(object sender, PaseoEllipsisButtonEventArgs e);

    #endregion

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
