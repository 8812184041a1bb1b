using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.XML;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
	/// <summary>
	/// Shown for a wrapper the edition does not include: points to the web site where it can be had.
	/// </summary>
	public class frmDownloadPage : Form
	{
		public frmDownloadPage()
		{
			PaseoRessourcesManager resMgr = new PaseoRessourcesManager();
			Label message = new Label();
			message.Text = resMgr.GetRessource("ScenarioDesigner.Messages.WrapperNotAvailable");
			message.Dock = DockStyle.Top;
			message.Height = 40;
			message.TextAlign = ContentAlignment.MiddleCenter;
			LinkLabel link = new LinkLabel();
			link.Text = GetWebSiteAddress();
			link.Dock = DockStyle.Fill;
			link.TextAlign = ContentAlignment.MiddleCenter;
			link.LinkClicked += delegate { Process.Start(link.Text); };
			Button ok = new Button();
			ok.Text = resMgr.GetRessource("Controls.ExceptionBox.Accept");
			ok.DialogResult = DialogResult.OK;
			ok.Dock = DockStyle.Bottom;
			this.Controls.Add(link);
			this.Controls.Add(message);
			this.Controls.Add(ok);
			this.AcceptButton = ok;
			this.ClientSize = new Size(380, 120);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = Application.ProductName;
		}

		/// <summary>
		/// The web site of the designer's parameters (group PaseoScenarioDesigner).
		/// </summary>
		private static string GetWebSiteAddress()
		{
			try
			{
				Hashtable groups = new ParamManager().GetParameters(new string[] { "PaseoScenarioDesigner" });
				return ((XmlGroup)groups["PaseoScenarioDesigner"])["MitaNorWebSiteAddress"].Value;
			}
			catch (System.Exception e)
			{
				System.Console.WriteLine(e.Message);
				return string.Empty;
			}
		}
	}
}
