using System.Windows.Forms.Design;

namespace Mitanor.Controls.CustomForms
{
    /// <summary>
    /// Design-time designer named by the Designer attribute of Ballon; it adds nothing to the
    /// standard control designer.
    /// </summary>
    public class BallonDesigner : ControlDesigner
    {
    }
}
