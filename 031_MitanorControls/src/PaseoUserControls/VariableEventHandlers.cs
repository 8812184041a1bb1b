namespace Mitanor.Controls.PaseoUserControls
{
    #region Delegates

    /// <summary>
    /// A delegate raised when a variable changes
    /// </summary>
    public delegate void VariableChangedEventHandler(object sender, VariableChangedEventArgs e);

    /// <summary>
    /// A delegate raised when a variable is copied
    /// </summary>
    public delegate void VariableCopiedEventHandler(object sender, VariableCopiedEventArgs e);

    #endregion
}
