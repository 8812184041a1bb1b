namespace Mitanor.Controls.ListView
{
    #region Delegates

    /// <summary>
    /// A delegate raised when the editing of a sub item ends
    /// </summary>
    public delegate void SubItemEndEditingEventHandler(object sender, SubItemEndEditingEventArgs e);

    /// <summary>
    /// A delegate about a sub item
    /// </summary>
    public delegate void SubItemEventHandler(object sender, SubItemEventArgs e);

    /// <summary>
    /// A delegate raised when a cell is updated
    /// </summary>
    public delegate void UpdateCellEventHandler(object sender, UpdateCellEventArgs e);

    #endregion

    #region Enums

    /// <summary>
    /// It defines all editing control types
    /// </summary>
    public enum PaseoEditingControlType
    {
        None,
        DateTimePicker,
        TextBox,
        ComboBox,
        PaseoVariableType,
        /// <summary>
        /// Each value selects the kind of editor used for a sub item.
        /// </summary>
        NumericUpDown,
        RealEditBox,
        ColorPicker,
        Password,
        VariableBox
    }

    /// <summary>
    /// It defines all editing styles
    /// </summary>
    public enum PaseoEditingStyle
    {
        /// <summary>
        /// Two styles for presenting an editor.
        /// </summary>
        Combo,
        Dropdown
    }

    #endregion
}
