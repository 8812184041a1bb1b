/*
 * Splash form that picks its picture by product edition and, once loaded, fills its labels with
 * the product name, version and edition from the application and the registry. The designer code
 * places placeholder labels over a docked picture. InitializeText, run from the Load handler,
 * replaces their text, and subclasses may override it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.RegistryOps;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.ToolBox;

namespace Mitanor.Controls.CommonForms
{
	public class frmSplashBase : System.Windows.Forms.Form
	{
		protected Mitanor.MelnoRen.Ressources.PaseoRessourcesManager resMgr;

		protected System.Windows.Forms.PictureBox picMitanor;
		protected System.Windows.Forms.Label lblProduct;
		protected System.Windows.Forms.Label lblVersion;
		protected System.Windows.Forms.Label lblEdition;
		
		public frmSplashBase()
		{
			resMgr = new PaseoRessourcesManager();
			InitializeComponent();
			RegistryManager registry = new RegistryManager();
			// The gallery key joins the sub-edition and edition strings; when no image matches
			// that key, the default splash picture is used instead.
			Image img = IconsToolbox.LoadImageFromGallery(registry.ProductSubEdition.ToString() + registry.ProductEdition.ToString());
			if(img != null)
			{
				picMitanor.Image = img;
			}
			else
			{
				picMitanor.Image = IconsToolbox.LoadImageFromGallery("PaseoSplash.Default");
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSplashBase));
			this.picMitanor = new System.Windows.Forms.PictureBox();
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblEdition = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picMitanor)).BeginInit();
			this.SuspendLayout();
			// 
			// picMitanor
			// 
			this.picMitanor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picMitanor.Image = ((System.Drawing.Image)(resources.GetObject("picMitanor.Image")));
			this.picMitanor.Location = new System.Drawing.Point(0, 0);
			this.picMitanor.Name = "picMitanor";
			this.picMitanor.Size = new System.Drawing.Size(474, 294);
			this.picMitanor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picMitanor.TabIndex = 1;
			this.picMitanor.TabStop = false;
			// 
			// lblProduct
			// 
			this.lblProduct.AutoSize = true;
			this.lblProduct.BackColor = System.Drawing.Color.White;
			this.lblProduct.Font = new System.Drawing.Font("Times New Roman", 20.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProduct.ForeColor = System.Drawing.Color.DarkGreen;
			this.lblProduct.Location = new System.Drawing.Point(10, 146);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(210, 31);
			this.lblProduct.TabIndex = 12;
			this.lblProduct.Text = "<Product Name>";
			// 
			// lblVersion
			// 
			this.lblVersion.AutoSize = true;
			this.lblVersion.BackColor = System.Drawing.Color.White;
			this.lblVersion.ForeColor = System.Drawing.Color.DarkGreen;
			this.lblVersion.Location = new System.Drawing.Point(16, 208);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(68, 13);
			this.lblVersion.TabIndex = 13;
			this.lblVersion.Text = "<Version>";
			// 
			// lblEdition
			// 
			this.lblEdition.AutoSize = true;
			this.lblEdition.BackColor = System.Drawing.Color.White;
			this.lblEdition.ForeColor = System.Drawing.Color.DarkGreen;
			this.lblEdition.Location = new System.Drawing.Point(16, 184);
			this.lblEdition.Name = "lblEdition";
			this.lblEdition.Size = new System.Drawing.Size(133, 13);
			this.lblEdition.TabIndex = 14;
			this.lblEdition.Text = "<Community edition>";
			this.lblEdition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// frmSplashBase
			// 
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(474, 294);
			this.ControlBox = false;
			this.Controls.Add(this.lblEdition);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.picMitanor);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(480, 300);
			this.Name = "frmSplashBase";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmSplashBase_Load);
			((System.ComponentModel.ISupportInitialize)(this.picMitanor)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		protected virtual void InitializeText()
		{
			this.lblProduct.Text = Application.ProductName;
			// The version resource serves as a format pattern that receives the application
			// version.
			this.lblVersion.Text = String.Format(this.resMgr.GetRessource("Commons.Info.Version"), Application.ProductVersion);
			RegistryManager registry = new RegistryManager();
			PaseoEditions edition
				= (PaseoEditions)registry.GetIntValue(String.Empty, "Edition", PaseoKeys.Configuration);
			// Any edition value other than Professional shows the community edition text.
			switch(edition)
			{
				case PaseoEditions.Professional:
					this.lblEdition.Text = this.resMgr.GetRessource("Commons.Info.ProfessionalEdition");
					break;
				case PaseoEditions.Free:
				default:
					this.lblEdition.Text = this.resMgr.GetRessource("Commons.Info.CommunityEdition");
					break;
			}
			registry.Dispose();
		}
		
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		private void frmSplashBase_Load(object sender, System.EventArgs e)
		{
			InitializeText();
		}

		protected virtual void picMitanor_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
	}
}
