using System;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Mitanor.MelnoRen.Exceptions;

namespace Mitanor.Controls.CommonForms
{
	/// <summary>
	/// Lets the user pick a computer, from the list (this machine) or by typing its name, and
	/// resolves its IPv4 address on accept. A name that does not resolve shows a
	/// DomainNotFoundException and keeps the dialog open.
	/// </summary>
	public class frmNetworkBrowser : frmBase
	{
		private ListBox lstComputers;
		private TextBox txtComputerName;
		private string selectedComputerIP;
		private string selectedComputerName;

		public string SelectedComputerIP
		{
			get { return selectedComputerIP; }
		}

		public string SelectedComputerName
		{
			get { return selectedComputerName; }
		}

		public frmNetworkBrowser()
		{
			InitializeComponent();
			this.Text = Application.ProductName;
			this.lstComputers.Items.Add(Environment.MachineName);
			this.lstComputers.SelectedIndex = 0;
		}

		private void InitializeComponent()
		{
			this.lstComputers = new ListBox();
			this.txtComputerName = new TextBox();
			this.SuspendLayout();
			// 
			// lstComputers
			// 
			this.lstComputers.Location = new Point(12, 12);
			this.lstComputers.Size = new Size(276, 186);
			this.lstComputers.SelectedIndexChanged += new EventHandler(this.lstComputers_SelectedIndexChanged);
			this.lstComputers.DoubleClick += new EventHandler(this.btnAccept_Click);
			// 
			// txtComputerName
			// 
			this.txtComputerName.Location = new Point(12, 206);
			this.txtComputerName.Size = new Size(276, 20);
			// 
			// frmNetworkBrowser
			// 
			this.Controls.Add(this.lstComputers);
			this.Controls.Add(this.txtComputerName);
			this.Name = "frmNetworkBrowser";
			this.ResumeLayout(false);
		}

		private void lstComputers_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.lstComputers.SelectedItem != null)
			{
				this.txtComputerName.Text = this.lstComputers.SelectedItem.ToString();
			}
		}

		public override void btnAccept_Click(object sender, EventArgs e)
		{
			string name = this.txtComputerName.Text.Trim();
			try
			{
				foreach (IPAddress address in Dns.GetHostAddresses(name))
				{
					if (address.AddressFamily == AddressFamily.InterNetwork)
					{
						this.selectedComputerName = name;
						this.selectedComputerIP = address.ToString();
						Accept();
						return;
					}
				}
				ExceptionBox.Show(new DomainNotFoundException());
			}
			catch (SocketException)
			{
				ExceptionBox.Show(new DomainNotFoundException());
			}
			catch (ArgumentException)
			{
				ExceptionBox.Show(new DomainNotFoundException());
			}
		}
	}
}
