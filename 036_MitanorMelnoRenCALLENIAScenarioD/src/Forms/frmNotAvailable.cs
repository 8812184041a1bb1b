using System.Drawing;
using System.Windows.Forms;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
	/// <summary>
	/// Tells that a function is not part of the installed edition.
	/// </summary>
	public class frmNotAvailable : Form
	{
		public frmNotAvailable()
		{
			Label message = new Label();
			message.Text = "This function is not available in your edition of " + Application.ProductName + ".";
			message.Dock = DockStyle.Fill;
			message.TextAlign = ContentAlignment.MiddleCenter;
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Dock = DockStyle.Bottom;
			this.Controls.Add(message);
			this.Controls.Add(ok);
			this.AcceptButton = ok;
			this.ClientSize = new Size(360, 110);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = Application.ProductName;
		}
	}
}
