/*
 * Hides eight properties of the navigation tree from the design-time property grid.
 * PostFilterProperties removes them by name after the base designer has gathered the full list.
 */
using System.Collections.Generic;
namespace Mitanor.Controls.TreeView
{
    /// <summary>
    /// Proprietà di progettazione per PaseoNavigationTree
    /// </summary>
    public class NavigationTreeDesigner : System.Windows.Forms.Design.ControlDesigner
    {
        public NavigationTreeDesigner()
        {
        }

        // Rimuove le proprietà non ritenute utili
        protected override void PostFilterProperties(System.Collections.IDictionary Properties)
        {
            Properties.Remove("AllowDrop");
            Properties.Remove("ImageKey");
            Properties.Remove("ImageIndex");
            Properties.Remove("ImageList");
            Properties.Remove("LabelEdit");
            Properties.Remove("NavigationView");
            Properties.Remove("Nodes");
            Properties.Remove("RootNode");
        }
    }
}
