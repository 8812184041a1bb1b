namespace Mitanor.Controls.CustomForms
{
    #region Enums

    /// <summary>
    /// It defines all arrow sizes
    /// </summary>
    public enum ArrowSize
    {
        Small,
        /// <summary>
        /// Three size steps in increasing order.
        /// </summary>
        Medium,
        Large
    }

    /// <summary>
    /// It defines all image positions
    /// </summary>
    public enum ImagePosition
    {
        TopLeft,
        MiddleLeft,
        BottomLeft,
        TopCenter,
        BottomCenter,
        TopRight,
        MiddleRight,
        BottomRight
    }

    /// <summary>
    /// It defines all shape types
    /// </summary>
    public enum ShapeType
    {
        Rectangle,
        RoundedRectangle,
        Ellipse,
        /// <summary>
        /// The balloon members are named by the compass side they refer to.
        /// </summary>
        BallonNorthEast,
        BallonNorthWest,
        BallonEast,
        BallonWest,
        BallonSouthWest,
        BallonSouthEast
    }

    #endregion
}
