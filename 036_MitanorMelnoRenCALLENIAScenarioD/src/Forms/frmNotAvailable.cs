using System.Drawing;
using System.Windows.Forms;
using Mitanor.MelnoRen.Ressources;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
	/// <summary>
	/// Tells that a function is not part of the installed edition.
	/// </summary>
	public class frmNotAvailable : Form
	{
		public frmNotAvailable()
		{
			PaseoRessourcesManager resMgr = new PaseoRessourcesManager();
			Label message = new Label();
			message.Text = string.Format(resMgr.GetRessource("ScenarioDesigner.Messages.NotAvailable"), Application.ProductName);
			message.Dock = DockStyle.Fill;
			message.TextAlign = ContentAlignment.MiddleCenter;
			Button ok = new Button();
			ok.Text = resMgr.GetRessource("Controls.ExceptionBox.Accept");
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
