/*
 * Lets the user name a category and pick its icon from a grid of 32-pixel images loaded from the
 * embedded CategoriesImages resources. The constructor localizes the labels and fills the icon
 * list. When given an existing category, it also prefills that category's name and icon.
 * Accepting, by button or by double-clicking an icon, checks both inputs, builds a new Category
 * into ResultCategory and closes with OK. Icons are numbered from 1 in both directions: the item
 * index plus one becomes the stored icon index, and the stored index minus one picks the item
 * back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using Mitanor.Controls.CommonForms;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.SettingsObjects;
using Mitanor.MelnoRen.ToolBox;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
    public class frmCategoryEditor : frmBase
    {
        #region Private Members

        private IContainer components;
        /// <summary>
        /// Stays null until btnAccept_Click passes validation, so callers should read it only after
        /// an OK result.
        /// </summary>
        private Mitanor.MelnoRen.SettingsObjects.Category resultCategory;
        private Janus.Windows.EditControls.UIGroupBox uiBackground;
        private ListView lvCategoriesImages;
        private ImageList ilCategoriesLarge;
        private Label lblNewName;
        private Label lblSelectIcon;
        private Janus.Windows.GridEX.EditControls.EditBox txtCategoryName;

        #endregion

        #region Properties

        public Mitanor.MelnoRen.SettingsObjects.Category ResultCategory
        {
            get { return resultCategory; }
        }

        #endregion

        #region Constructor

        public frmCategoryEditor()
            : this(null)
        {
        }

        public frmCategoryEditor(Mitanor.MelnoRen.SettingsObjects.Category editedCat)
        {
            this.InitializeComponent();
            this.Text = this.resMgr.GetRessource("ScenarioDesigner.Categories.NewCategory");
            this.lblNewName.Text = this.resMgr.GetRessource("ScenarioDesigner.Categories.Name");
            this.lblSelectIcon.Text = this.resMgr.GetRessource("ScenarioDesigner.Categories.SelectIcon");
            // Must run before the edited category is applied, because the item lookup below needs
            // the list already filled.
            this.LoadCategoriesImages();
            this.ActiveControl = txtCategoryName;
            if (editedCat != null)
            {
                this.txtCategoryName.Text = editedCat.Name;
                // IconIndex is 1-based: an IconIndex of 3 selects the item at index 2, so it has
                // to lie between 1 and the number of loaded icons.
                this.lvCategoriesImages.Items[editedCat.IconIndex - 1].Selected = true;
            }
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCategoryEditor));
            this.uiBackground = new Janus.Windows.EditControls.UIGroupBox();
            this.lblSelectIcon = new System.Windows.Forms.Label();
            this.lvCategoriesImages = new System.Windows.Forms.ListView();
            this.lblNewName = new System.Windows.Forms.Label();
            this.txtCategoryName = new Janus.Windows.GridEX.EditControls.EditBox();
            this.ilCategoriesLarge = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.uiBackground)).BeginInit();
            this.uiBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.HighlightActiveButton = false;
            this.btnCancel.Location = new System.Drawing.Point(310, 290);
            this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // btnAccept
            // 
            this.btnAccept.HighlightActiveButton = false;
            this.btnAccept.Location = new System.Drawing.Point(214, 290);
            this.btnAccept.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // uiBackground
            // 
            this.uiBackground.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.VerticalGradient;
            this.uiBackground.Controls.Add(this.lblSelectIcon);
            this.uiBackground.Controls.Add(this.lvCategoriesImages);
            this.uiBackground.Controls.Add(this.lblNewName);
            this.uiBackground.Controls.Add(this.txtCategoryName);
            this.uiBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiBackground.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
            this.uiBackground.Location = new System.Drawing.Point(0, 0);
            this.uiBackground.Name = "uiBackground";
            this.uiBackground.Size = new System.Drawing.Size(402, 323);
            this.uiBackground.TabIndex = 0;
            this.uiBackground.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.OfficeXP;
            // 
            // lblSelectIcon
            // 
            this.lblSelectIcon.AutoSize = true;
            this.lblSelectIcon.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectIcon.Location = new System.Drawing.Point(8, 54);
            this.lblSelectIcon.Name = "lblSelectIcon";
            this.lblSelectIcon.Size = new System.Drawing.Size(142, 13);
            this.lblSelectIcon.TabIndex = 24;
            this.lblSelectIcon.Text = "<Category.SelectIcon>";
            this.lblSelectIcon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lvCategoriesImages
            // 
            this.lvCategoriesImages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvCategoriesImages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvCategoriesImages.HideSelection = false;
            this.lvCategoriesImages.Location = new System.Drawing.Point(8, 72);
            this.lvCategoriesImages.MultiSelect = false;
            this.lvCategoriesImages.Name = "lvCategoriesImages";
            this.lvCategoriesImages.Size = new System.Drawing.Size(384, 209);
            this.lvCategoriesImages.TabIndex = 1;
            this.lvCategoriesImages.UseCompatibleStateImageBehavior = false;
            this.lvCategoriesImages.DoubleClick += new System.EventHandler(this.lvCategoriesImages_DoubleClick);
            this.lvCategoriesImages.SelectedIndexChanged += new System.EventHandler(this.lvCategoriesImages_SelectedIndexChanged);
            // 
            // lblNewName
            // 
            this.lblNewName.AutoSize = true;
            this.lblNewName.BackColor = System.Drawing.Color.Transparent;
            this.lblNewName.Location = new System.Drawing.Point(8, 7);
            this.lblNewName.Name = "lblNewName";
            this.lblNewName.Size = new System.Drawing.Size(169, 13);
            this.lblNewName.TabIndex = 23;
            this.lblNewName.Text = "<Category.EnterNewName>";
            this.lblNewName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCategoryName
            // 
            this.txtCategoryName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCategoryName.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txtCategoryName.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txtCategoryName.Location = new System.Drawing.Point(8, 25);
            this.txtCategoryName.Name = "txtCategoryName";
            this.txtCategoryName.Size = new System.Drawing.Size(384, 21);
            this.txtCategoryName.TabIndex = 22;
            this.txtCategoryName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtCategoryName.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // ilCategoriesLarge
            // 
            this.ilCategoriesLarge.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilCategoriesLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.ilCategoriesLarge.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // frmCategoryEditor
            // 
            this.ClientSize = new System.Drawing.Size(402, 323);
            this.Controls.Add(this.uiBackground);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(205, 175);
            this.Name = "frmCategoryEditor";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "<ScenarioDesigner.Categories.NewCategory>";
            this.Controls.SetChildIndex(this.uiBackground, 0);
            this.Controls.SetChildIndex(this.btnAccept, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.uiBackground)).EndInit();
            this.uiBackground.ResumeLayout(false);
            this.uiBackground.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Checks the name first, so with both inputs missing only the name message appears. Each
        /// failure moves focus to the control to correct, and a name of only spaces counts as
        /// empty.
        /// </summary>
        private bool CheckInformations()
        {
            if (this.txtCategoryName.Text.Trim().Equals(string.Empty))
            {
                MessageBox.Show(this.resMgr.GetRessource("ScenarioDesigner.Messages.Categories.EnterNewName"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.txtCategoryName.Focus();
                return false;
            }

            if (this.lvCategoriesImages.SelectedItems.Count <= 0)
            {
                MessageBox.Show(this.resMgr.GetRessource("ScenarioDesigner.Messages.Categories.SelectIcon"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.lvCategoriesImages.Focus();
                return false;
            }
            return true;
        }

        private void LoadCategoriesImages()
        {
            ResourceManager resources = new ResourceManager("Mitanor.MelnoRen.Resources.CategoriesImages", Assembly.GetExecutingAssembly());
            // The designer's list is replaced by the one LoadIcones returns, sized by the
            // designer's 32-pixel height. The loop below counts this new list.
            ilCategoriesLarge = IconsToolbox.LoadIcones(resources, this.ilCategoriesLarge.ImageSize.Height);

            this.lvCategoriesImages.Items.Clear();
            this.lvCategoriesImages.LargeImageList = ilCategoriesLarge;

            for (int i = 0; i < this.ilCategoriesLarge.Images.Count; i++)
            {
                // Item text is the 1-based number ("1", "2", ...) while the image index stays
                // 0-based.
                this.lvCategoriesImages.Items.Add(Convert.ToString(i + 1), i);
            }

            if (this.lvCategoriesImages.Items.Count > 0)
            {
                // Gives a new category a default icon, so the icon check passes unless the user
                // clears the selection.
                this.lvCategoriesImages.Items[0].Selected = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Events

        public override void btnAccept_Click(object sender, System.EventArgs e)
        {
            if (CheckInformations())
            {
                // The icon index is saved 1-based, so the first item is stored as 1. The name is
                // trimmed, so "  Sales " is stored as "Sales".
                resultCategory = new Mitanor.MelnoRen.SettingsObjects.Category(0, this.lvCategoriesImages.SelectedItems[0].Index + 1, txtCategoryName.Text.Trim());
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        private void lvCategoriesImages_DoubleClick(object sender, EventArgs e)
        {
            // Goes through the same validation, so a double-click with an empty name shows the
            // message instead of closing.
            btnAccept_Click(sender, e);
        }

        private void lvCategoriesImages_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lvCategoriesImages.SelectedItems.Count > 0)
            {
                // Scrolls the chosen icon into view, which matters when an edited category
                // preselects an item far down the list.
                this.lvCategoriesImages.SelectedItems[0].EnsureVisible();
            }
        }

        #endregion

    }
}
