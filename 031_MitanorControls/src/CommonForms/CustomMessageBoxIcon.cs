namespace Mitanor.Controls.CommonForms
{
    #region Enums

    /// <summary>
    /// It defines all message box icons
    /// </summary>
    public enum CustomMessageBoxIcon
    {
        /// <summary>
        /// Three severity levels for the custom message box.
        /// </summary>
        Information,
        Warning,
        Error
    }

    #endregion
}
