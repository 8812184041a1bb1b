using System.Windows.Forms.Design;

namespace Mitanor.Controls.Buttons
{
    /// <summary>
    /// Design-time designer named by the Designer attribute of PaseoButton; it adds nothing to the
    /// standard control designer.
    /// </summary>
    public class PaseoButtonDesigner : ControlDesigner
    {
    }
}
