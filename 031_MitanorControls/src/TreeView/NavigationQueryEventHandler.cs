namespace Mitanor.Controls.TreeView
{
    #region Import

    using Janus.Windows.UI.CommandBars;
    using Mitanor.MelnoRen.PaseoObjects;

    #endregion

    #region Delegates

    /// <summary>
    /// A delegate raised when a navigation node is queried
    /// </summary>
    public delegate void NavigationQueryEventHandler(object sender, NavigationNode navigationNode, CommandEventArgs e);

    #endregion
}
