using System;
using System.Drawing;
using System.Windows.Forms;
using Mitanor.MelnoRen.Exceptions;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.Controls.CommonForms
{
	/// <summary>
	/// Shows a PaseoException: its icon (by Level: 0 information, 1 warning, 2 error), its
	/// localized message and error number, and a details box with the detailed message and the
	/// scenario of the command, if one is given. The details start shown when displayDetails is
	/// true and the ">>" button toggles them.
	/// </summary>
	internal class frmExceptionBox : frmBase
	{
		private const int DETAILS_HEIGHT = 110;

		private PictureBox picIcon;
		private Label lblMessage;
		private Button btnDetails;
		private TextBox txtDetails;

		public frmExceptionBox(PaseoException ex, PaseoCommand cmd, string title, bool displayDetails)
		{
			InitializeComponent();

			this.Text = (title == null || title == string.Empty) ? Application.ProductName : title;
			this.lblMessage.Text = ex.Message;

			switch (ex.Level)
			{
				case 0:
					this.picIcon.Image = SystemIcons.Information.ToBitmap();
					break;
				case 1:
					this.picIcon.Image = SystemIcons.Warning.ToBitmap();
					break;
				default:
					this.picIcon.Image = SystemIcons.Error.ToBitmap();
					break;
			}

			string details = string.Format("[{0}] {1}", ex.PaseoErrorNumber, ex.GetType().Name);
			if (ex.DetailedMessage != null && ex.DetailedMessage != string.Empty)
			{
				details += Environment.NewLine + ex.DetailedMessage;
			}
			if (cmd != null && cmd.Scenario != null)
			{
				details += Environment.NewLine + cmd.Scenario.Name;
			}
			this.txtDetails.Text = details;

			this.btnCancel.Visible = false;
			this.btnAccept.DialogResult = DialogResult.OK;
			this.CancelButton = this.btnAccept;
			ShowDetails(displayDetails);
		}

		private void InitializeComponent()
		{
			this.picIcon = new PictureBox();
			this.lblMessage = new Label();
			this.btnDetails = new Button();
			this.txtDetails = new TextBox();
			this.SuspendLayout();
			// 
			// picIcon
			// 
			this.picIcon.Location = new Point(12, 12);
			this.picIcon.Size = new Size(32, 32);
			this.picIcon.SizeMode = PictureBoxSizeMode.CenterImage;
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new Point(56, 12);
			this.lblMessage.Size = new Size(320, 60);
			// 
			// btnDetails
			// 
			this.btnDetails.Location = new Point(12, 84);
			this.btnDetails.Size = new Size(40, 26);
			this.btnDetails.Text = ">>";
			this.btnDetails.Click += new EventHandler(this.btnDetails_Click);
			// 
			// txtDetails
			// 
			this.txtDetails.Location = new Point(12, 118);
			this.txtDetails.Multiline = true;
			this.txtDetails.ReadOnly = true;
			this.txtDetails.ScrollBars = ScrollBars.Vertical;
			this.txtDetails.Size = new Size(364, DETAILS_HEIGHT - 12);
			// 
			// btnAccept
			// 
			this.btnAccept.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnAccept.Location = new Point(288, 84);
			// 
			// frmExceptionBox
			// 
			this.ClientSize = new Size(388, 118);
			this.Controls.Add(this.picIcon);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnDetails);
			this.Controls.Add(this.txtDetails);
			this.Name = "frmExceptionBox";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}

		private void ShowDetails(bool show)
		{
			this.txtDetails.Visible = show;
			this.ClientSize = new Size(this.ClientSize.Width, show ? 118 + DETAILS_HEIGHT : 118);
			this.btnDetails.Text = show ? "<<" : ">>";
		}

		private void btnDetails_Click(object sender, EventArgs e)
		{
			ShowDetails(!this.txtDetails.Visible);
		}
	}
}
