namespace Mitanor.Controls.Toolbox
{
    #region Delegates

    /// <summary>
    /// A delegate about a most recently used item
    /// </summary>
    public delegate void MostRecentUsedItemEventHandler(object sender, MostRecentUsedItemEventArgs e);

    #endregion
}
