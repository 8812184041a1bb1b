/*
 * Derives from frmBase and sets accept/cancel buttons in a bottom panel over a filling background.
 */
using System.Windows.Forms;
namespace Mitanor.Controls.CommonForms
{
    public partial class frmTouchyBase : frmBase
    {
        public frmTouchyBase()
        {
            InitializeComponent();
        }
    }
}
