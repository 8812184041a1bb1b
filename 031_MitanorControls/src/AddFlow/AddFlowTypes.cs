namespace Mitanor.Controls.AddFlow
{
    #region Import

    using Lassalle.Flow;

    #endregion

    #region Delegates

    /// <summary>
    /// A delegate raised before items are removed
    /// </summary>
    public delegate void BeforeRemoveItemsEventHandler(object sender, BeforeRemoveItemsEventArgs e);

    /// <summary>
    /// A delegate raised when the flow identifier changes
    /// </summary>
    public delegate void FlowIDEventHandler(object sender, string newID);

    /// <summary>
    /// A delegate about flow items
    /// </summary>
    public delegate void FlowItemsEventHandler(object sender, FlowItemsEventArgs e);

    /// <summary>
    /// A delegate about a link
    /// </summary>
    public delegate void LinkEventHandler(object sender, Link link);

    /// <summary>
    /// A delegate about a unique node
    /// </summary>
    public delegate void UniqueNodeEventHandler(object sender, UniqueNodeEventArgs e);

    /// <summary>
    /// A delegate raised when the zoom level changes
    /// </summary>
    public delegate void ZoomLevelEventHandler(object sender, int zoomLevel);

    #endregion

    #region Enums

    /// <summary>
    /// It defines all dragged item types
    /// </summary>
    public enum PaseoDragItemType
    {
        /// <summary>
        /// The kinds of item that can be dragged onto the flow.
        /// </summary>
        Treatment,
        ModelLink,
        NoteNode,
        LoopNode
    }

    /// <summary>
    /// It defines all scenario view modes
    /// </summary>
    public enum ScenarioViewMode
    {
        /// <summary>
        /// Design is for editing the flow and ExecutionMonitor is for watching it run.
        /// </summary>
        Design,
        ExecutionMonitor
    }

    /// <summary>
    /// It defines all user operations
    /// </summary>
    public enum UserOperation
    {
        Cut,
        Copy,
        Paste,
        Delete
    }

    /// <summary>
    /// It defines all zoom directions
    /// </summary>
    public enum ZoomDirection
    {
        /// <summary>
        /// Normal, unlike the other two, names no direction.
        /// </summary>
        Forward,
        Backward,
        Normal
    }

    #endregion
}
