namespace Mitanor.Controls.Picture
{
    #region Enums

    /// <summary>
    /// It defines all mouse actions
    /// </summary>
    public enum MouseActions
    {
        /// <summary>
        /// The current mouse action on the picture; None means no move or zoom is in progress.
        /// </summary>
        None,
        Move,
        Zoom
    }

    /// <summary>
    /// It defines all mouse button states
    /// </summary>
    public enum MouseButtonsState
    {
        LeftButtonPushed,
        RightButtonPushed,
        /// <summary>
        /// Tracks a single pushed button at a time.
        /// </summary>
        NoButtonPushed
    }

    /// <summary>
    /// It defines all mouse directions
    /// </summary>
    public enum MouseDirection
    {
        None,
        Up,
        Down,
        Left,
        Right
    }

    #endregion
}
