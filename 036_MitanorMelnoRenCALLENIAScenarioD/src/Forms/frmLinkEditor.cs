/*
 * Edits the properties of a PaseoDefLink in a dialog. The constructor builds the controls, fills
 * the dash style combo and localizes the captions. When a link is given, it also copies that
 * link's name, color, dash style, lock flag and formula pattern into the controls. Clicking accept
 * first checks that the name and formula pattern are not blank. Only then are the control values
 * written back into LinkEdited, creating a new link when none exists, and the base accept handler
 * runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Mitanor.Controls.AddFlow;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.Controls.CommonForms;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms {
    /// <summary>
    /// Represents the form to edit a link.
    /// </summary>
    public class frmLinkEditor : frmBase {
        #region Private Members

        /// <summary>
        /// The link being edited; null until a link is passed to the constructor, assigned through
        /// LinkEdited, or created by SaveLinkProperties.
        /// </summary>
        private PaseoDefLink linkEdited;

        private System.ComponentModel.IContainer components = null;
        private Janus.Windows.EditControls.UIGroupBox uiBackground;
        private Label lblFormulaPattern;
        private Label lblName;
        private Janus.Windows.GridEX.EditControls.EditBox txtFormulaPattern;
        private Janus.Windows.GridEX.EditControls.EditBox txtName;
        private Janus.Windows.EditControls.UIComboBox cbxStyle;
        private Label lblColor;
        private Janus.Windows.EditControls.UIColorButton ucbColor;
        private Label lblStyle;
        private Janus.Windows.EditControls.UICheckBox chkLocked;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the link to edit.
        /// </summary>
        public PaseoDefLink LinkEdited {
            get { return linkEdited; }
            // Assigning here does not reload the controls; only the constructor calls
            // LoadLinkProperties.
            set { linkEdited = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="frmLinkEditor"/> class.
        /// </summary>
        public frmLinkEditor() : this(null) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="frmLinkEditor"/> class.
        /// </summary>
        /// <param name="linkToEdit">Link to edit.</param>
        public frmLinkEditor(PaseoDefLink linkToEdit) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
            // The combo must be filled before LoadLinkProperties sets its SelectedValue, and the
            // labels must be localized before validation messages quote their captions.
            PopulateDashStyles();
            InitializeText();

            // Default color for a new link; LoadLinkProperties below overwrites it when a link is
            // given.
            ucbColor.SelectedColor = ucbColor.ColorPicker.AutomaticColor;
            
            if (linkToEdit != null) {
                linkEdited = linkToEdit;
                LoadLinkProperties();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Check link properties.
        /// </summary>
        private bool CheckLinkProperties() {
            // Validates the name property
            if (txtName.Text.Trim() == string.Empty) {
                // The required-field message is formatted with the localized label caption, so the
                // warning names the field as the user sees it; focus then moves to the offending
                // box and saving is blocked.
                MessageBox.Show(string.Format(resMgr.GetRessource("ScenarioDesigner.Warning.RequiredField"), lblName.Text), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtName.Focus();
                return false;
            }
            // Validates the formula pattern.
            if (txtFormulaPattern.Text.Trim() == string.Empty) {
                MessageBox.Show(string.Format(resMgr.GetRessource("ScenarioDesigner.Warning.RequiredField"), lblFormulaPattern.Text), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtFormulaPattern.Focus();
                return false;
            }
            // Reached only when both the name and the formula pattern contain non-whitespace text.
            return true;
        }
        /// <summary>
        /// Initializes the text of the form based on the user language.
        /// </summary>
        private void InitializeText() {
            // Each caption is looked up by key in the resource manager, replacing the placeholder
            // texts set in InitializeComponent.
            this.Text = resMgr.GetRessource("ScenarioDesigner.LinkEditor");
            lblName.Text = resMgr.GetRessource("ScenarioDesigner.LinkName");
            lblColor.Text = resMgr.GetRessource("ScenarioDesigner.LinkColor");
            lblStyle.Text = resMgr.GetRessource("ScenarioDesigner.LinkDashStyle");
            lblFormulaPattern.Text = resMgr.GetRessource("ScenarioDesigner.LinkFormulaPattern");
            chkLocked.Text = resMgr.GetRessource("ScenarioDesigner.LockedLink");
        }
        /// <summary>
        /// Loads the link properties into the controls of the form.
        /// </summary>
        private void LoadLinkProperties() {
            this.txtName.Text = this.linkEdited.Name;
            this.ucbColor.SelectedColor = this.linkEdited.DrawColor;
            this.cbxStyle.SelectedValue = this.linkEdited.DashStyle;
            this.chkLocked.Checked = this.linkEdited.Locked;
            this.txtFormulaPattern.Text = this.linkEdited.PatternFormula;
        }
        /// <summary>
        /// Populates the dash styles into the corresponding combo box.
        /// </summary>
        private void PopulateDashStyles() {
            // Enum.GetValues returns the members sorted by value, so the combo lists Solid first.
            System.Drawing.Drawing2D.DashStyle[] dashStyles = (System.Drawing.Drawing2D.DashStyle[])(Enum.GetValues(typeof(System.Drawing.Drawing2D.DashStyle)));
            foreach (System.Drawing.Drawing2D.DashStyle ds in dashStyles) {
                // Custom is left out, so the combo offers only the predefined patterns; each item
                // shows the member name and carries the enum value itself.
                if (!ds.Equals(System.Drawing.Drawing2D.DashStyle.Custom))
                    this.cbxStyle.Items.Add(ds.ToString(), ds);
            }
            // Preselects the first entry so a new link starts with a solid line and SelectedValue
            // is not empty when saved.
            this.cbxStyle.SelectedItem = this.cbxStyle.Items[0];
        }
        /// <summary>
        /// Saves link properties.
        /// </summary>
        private void SaveLinkProperties() {
            // When the link is new, it's neccessary to create the object
            if (linkEdited == null)
                linkEdited = new PaseoDefLink();
            
            // The text is stored as typed; only the validation trims it.
            linkEdited.Name = txtName.Text;
            linkEdited.DrawColor = ucbColor.SelectedColor;
            // SelectedValue is unboxed back to the DashStyle that PopulateDashStyles stored with
            // the item.
            linkEdited.DashStyle = (System.Drawing.Drawing2D.DashStyle)this.cbxStyle.SelectedValue;
            linkEdited.Locked = chkLocked.Checked;
            linkEdited.PatternFormula = txtFormulaPattern.Text;
            // Every save marks the link as Custom, including a link that was loaded with another
            // type.
            linkEdited.Type = LinkModelType.Custom;
        }

        #endregion

        #region Form Events

        /// <summary>
        /// Handles the Click event of the btnAccept controls.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        public override void btnAccept_Click(object sender, EventArgs e) {
            // When validation fails nothing is written, so the link keeps its previous values and
            // the base accept handler is not called.
            if (CheckLinkProperties()) {
                SaveLinkProperties();
                // Runs after saving so the link is complete before the base accept logic proceeds.
                base.btnAccept_Click(sender, e);
            }
        }

        private void frmLinkEditor_Load(object sender, EventArgs e) {
            // Puts the cursor in the name box when the form opens.
            this.ActiveControl = this.txtName;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="frmLinkEditor"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing) {
            // Managed components are released only on explicit disposal, not from a finalizer.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support. Do not change the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.uiBackground = new Janus.Windows.EditControls.UIGroupBox();
            this.chkLocked = new Janus.Windows.EditControls.UICheckBox();
            this.lblStyle = new System.Windows.Forms.Label();
            this.cbxStyle = new Janus.Windows.EditControls.UIComboBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.ucbColor = new Janus.Windows.EditControls.UIColorButton();
            this.lblFormulaPattern = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtFormulaPattern = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtName = new Janus.Windows.GridEX.EditControls.EditBox();
            ((System.ComponentModel.ISupportInitialize)(this.uiBackground)).BeginInit();
            this.uiBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.HighlightActiveButton = false;
            this.btnCancel.Location = new System.Drawing.Point(360, 277);
            this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // btnAccept
            // 
            this.btnAccept.HighlightActiveButton = false;
            this.btnAccept.Location = new System.Drawing.Point(264, 277);
            this.btnAccept.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // uiBackground
            // 
            this.uiBackground.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.Control;
            this.uiBackground.Controls.Add(this.chkLocked);
            this.uiBackground.Controls.Add(this.lblStyle);
            this.uiBackground.Controls.Add(this.cbxStyle);
            this.uiBackground.Controls.Add(this.lblColor);
            this.uiBackground.Controls.Add(this.ucbColor);
            this.uiBackground.Controls.Add(this.lblFormulaPattern);
            this.uiBackground.Controls.Add(this.lblName);
            this.uiBackground.Controls.Add(this.txtFormulaPattern);
            this.uiBackground.Controls.Add(this.txtName);
            this.uiBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiBackground.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
            this.uiBackground.Location = new System.Drawing.Point(0, 0);
            this.uiBackground.Name = "uiBackground";
            this.uiBackground.Size = new System.Drawing.Size(452, 310);
            this.uiBackground.TabIndex = 21;
            this.uiBackground.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // chkLocked
            // 
            this.chkLocked.BackColor = System.Drawing.Color.Transparent;
            this.chkLocked.Location = new System.Drawing.Point(12, 138);
            this.chkLocked.Name = "chkLocked";
            this.chkLocked.Size = new System.Drawing.Size(192, 18);
            this.chkLocked.TabIndex = 3;
            this.chkLocked.Text = "<Locked>";
            this.chkLocked.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // lblStyle
            // 
            this.lblStyle.AutoSize = true;
            this.lblStyle.BackColor = System.Drawing.Color.Transparent;
            this.lblStyle.Location = new System.Drawing.Point(9, 105);
            this.lblStyle.Name = "lblStyle";
            this.lblStyle.Size = new System.Drawing.Size(54, 13);
            this.lblStyle.TabIndex = 7;
            this.lblStyle.Text = "<Style>";
            // 
            // cbxStyle
            // 
            this.cbxStyle.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cbxStyle.Location = new System.Drawing.Point(148, 101);
            this.cbxStyle.Name = "cbxStyle";
            this.cbxStyle.Size = new System.Drawing.Size(192, 21);
            this.cbxStyle.TabIndex = 2;
            this.cbxStyle.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.BackColor = System.Drawing.Color.Transparent;
            this.lblColor.Location = new System.Drawing.Point(9, 68);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(56, 13);
            this.lblColor.TabIndex = 5;
            this.lblColor.Text = "<Color>";
            // 
            // ucbColor
            // 
            // 
            // ucbColor.ColorPicker
            // 
            this.ucbColor.ColorPicker.Location = new System.Drawing.Point(0, 0);
            this.ucbColor.ColorPicker.Name = "";
            this.ucbColor.ColorPicker.SelectedColor = System.Drawing.Color.White;
            this.ucbColor.ColorPicker.ShowMoreColorsButton = false;
            this.ucbColor.ColorPicker.Size = new System.Drawing.Size(100, 100);
            this.ucbColor.ColorPicker.TabIndex = 0;
            this.ucbColor.HighlightActiveButton = false;
            this.ucbColor.ImageReplaceableColor = System.Drawing.Color.Empty;
            this.ucbColor.ImageSize = new System.Drawing.Size(32, 16);
            this.ucbColor.Location = new System.Drawing.Point(148, 62);
            this.ucbColor.Name = "ucbColor";
            this.ucbColor.SelectedColor = System.Drawing.Color.White;
            this.ucbColor.Size = new System.Drawing.Size(192, 24);
            this.ucbColor.TabIndex = 1;
            this.ucbColor.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // lblFormulaPattern
            // 
            this.lblFormulaPattern.AutoSize = true;
            this.lblFormulaPattern.BackColor = System.Drawing.Color.Transparent;
            this.lblFormulaPattern.Location = new System.Drawing.Point(3, 167);
            this.lblFormulaPattern.Name = "lblFormulaPattern";
            this.lblFormulaPattern.Size = new System.Drawing.Size(116, 13);
            this.lblFormulaPattern.TabIndex = 3;
            this.lblFormulaPattern.Text = "<Formula Pattern>";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Location = new System.Drawing.Point(3, 7);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(58, 13);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "<Name>";
            // 
            // txtFormulaPattern
            // 
            this.txtFormulaPattern.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txtFormulaPattern.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txtFormulaPattern.Location = new System.Drawing.Point(3, 185);
            this.txtFormulaPattern.Multiline = true;
            this.txtFormulaPattern.Name = "txtFormulaPattern";
            this.txtFormulaPattern.Size = new System.Drawing.Size(445, 85);
            this.txtFormulaPattern.TabIndex = 5;
            this.txtFormulaPattern.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtFormulaPattern.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // txtName
            // 
            this.txtName.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txtName.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txtName.Location = new System.Drawing.Point(3, 25);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(445, 21);
            this.txtName.TabIndex = 0;
            this.txtName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtName.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // frmLinkEditor
            // 
            this.ClientSize = new System.Drawing.Size(452, 310);
            this.Controls.Add(this.uiBackground);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmLinkEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "<Link Editor>";
            this.Load += new System.EventHandler(this.frmLinkEditor_Load);
            this.Controls.SetChildIndex(this.uiBackground, 0);
            this.Controls.SetChildIndex(this.btnAccept, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.uiBackground)).EndInit();
            this.uiBackground.ResumeLayout(false);
            this.uiBackground.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion Windows Form Designer generated code
    }
}
