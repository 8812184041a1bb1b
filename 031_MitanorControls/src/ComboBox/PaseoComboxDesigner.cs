using System.Collections.Generic;
namespace Mitanor.Controls.ComboBox
{
    /// <summary>
    /// Proprietà di progettazione per PaseoCombox
    /// </summary>
    public class PaseoComboxDesigner : System.Windows.Forms.Design.ControlDesigner
    {
        public PaseoComboxDesigner()
        {
        }

        // Rimuove le proprietà non ritenute utili
        protected override void PostFilterProperties(System.Collections.IDictionary Properties)
        {
            // Runs after base filtering and hides these properties from the Properties grid at
            // design time only. Code can still set them.
            Properties.Remove("ComboStyle");
            Properties.Remove("FormatStyle");
            Properties.Remove("ImageList");
            Properties.Remove("Text");
        }
    }
}
