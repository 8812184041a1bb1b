namespace Mitanor.Controls.EditBox.Timeout
{
    #region Enums

    /// <summary>
    /// It defines which time units are displayed
    /// </summary>
    public enum TimeUnitsDisplayed
    {
        /// <summary>
        /// The combinations list which units show; All covers seconds, minutes and hours.
        /// </summary>
        All,
        SecondsAndMinutes,
        SecondsAndHours,
        MinutesAndHours,
        OnlySeconds,
        OnlyMinutes,
        OnlyHours
    }

    #endregion
}
