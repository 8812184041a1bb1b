/*
 * A Windows Forms user control for entering a duration as a whole number plus a unit picked from a
 * drop-down list, and for reading that duration back in seconds. The child controls sit inside a
 * docked group box, and most public properties pass straight through to the group box, the integer
 * editor or the two labels. The unit list is rebuilt from the unitsDisplayed setting when the
 * control is built and each time UnitDisplayed changes. Each list item carries its TimeUnit as its
 * value, which Unit and GetValueInSeconds cast back. A Resize handler keeps the control from
 * shrinking below a fixed minimum size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Mitanor.Controls.EditBox.Advanced;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.PaseoObjects;

using Janus.Windows.EditControls;
using Janus.Windows.GridEX.EditControls;

namespace Mitanor.Controls.EditBox.Timeout
{
    public class PaseoTimeoutBox : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Label lblValue;
        private Janus.Windows.GridEX.EditControls.IntegerUpDown txtValue;
        private Janus.Windows.EditControls.UIComboBox cbxUnit;
        private System.Windows.Forms.Label lblValueUnit;
        private System.ComponentModel.Container components = null;

        //------------------------ Private Members ------------------------------

        const int MINIMUM_HEIGHT = 72;
        /// <summary>
        /// These limits are used by both the Resize handler and AutoMinimizeSize. The designer size
        /// of 264 by 72 is wider than this minimum width.
        /// </summary>
        const int MINIMUM_WIDTH = 256;

        /// <summary>
        /// Chooses which TimeUnit entries PopulateUnits puts into the combo box. It starts as All.
        /// </summary>
        private TimeUnitsDisplayed unitsDisplayed;

        /// <summary>
        /// The constructor sets this field directly without calling SetVisualStyle, because the
        /// designer code already gives every child control the Office2003 look.
        /// </summary>
        private PaseoVisualStyle visualStyle;
        /// <summary>
        /// Supplies the display text for each unit item in PopulateUnits.
        /// </summary>
        private PaseoRessourcesManager commonResMgr;

        private Janus.Windows.EditControls.UIGroupBox uiBackground;

        //-------------------- Constructor and Destructor -----------------------

        public PaseoTimeoutBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Turns on user painting with support for a transparent back color, so the control can
            // take a transparent BackColor. UpdateStyles then applies the new style bits.
            this.SetStyle(ControlStyles.Opaque, false);
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
            this.UpdateStyles();

            // Five characters and a maximum of 99999 go together: any value in range can be typed
            // in full.
            txtValue.MaxLength = 5;
            txtValue.Maximum = 99999;
            // Must be created before PopulateUnits runs, because PopulateUnits reads each item's
            // text from it.
            commonResMgr = new PaseoRessourcesManager();
            unitsDisplayed = TimeUnitsDisplayed.All;
            visualStyle = PaseoVisualStyle.Office2003;

            // Runs after unitsDisplayed is set. It selects the first item, so Unit and
            // GetValueInSeconds have a selection right after construction.
            PopulateUnits();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        
        private void InitializeComponent()
        {
            this.uiBackground = new Janus.Windows.EditControls.UIGroupBox();
            this.cbxUnit = new Janus.Windows.EditControls.UIComboBox();
            this.lblValueUnit = new System.Windows.Forms.Label();
            this.txtValue = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.lblValue = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.uiBackground)).BeginInit();
            this.uiBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiBackground
            // 
            this.uiBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiBackground.Controls.Add(this.cbxUnit);
            this.uiBackground.Controls.Add(this.lblValueUnit);
            this.uiBackground.Controls.Add(this.txtValue);
            this.uiBackground.Controls.Add(this.lblValue);
            this.uiBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiBackground.Location = new System.Drawing.Point(0, 0);
            this.uiBackground.Name = "uiBackground";
            this.uiBackground.Size = new System.Drawing.Size(264, 72);
            this.uiBackground.TabIndex = 0;
            this.uiBackground.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // cbxUnit
            // 
            this.cbxUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.cbxUnit.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cbxUnit.Location = new System.Drawing.Point(138, 42);
            this.cbxUnit.Name = "cbxUnit";
            this.cbxUnit.Size = new System.Drawing.Size(120, 20);
            this.cbxUnit.TabIndex = 1;
            this.cbxUnit.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // lblValueUnit
            // 
            this.lblValueUnit.AutoSize = true;
            this.lblValueUnit.BackColor = System.Drawing.Color.Transparent;
            this.lblValueUnit.Location = new System.Drawing.Point(0, 44);
            this.lblValueUnit.Name = "lblValueUnit";
            this.lblValueUnit.TabIndex = 3;
            this.lblValueUnit.Text = "<Label Value Unit>";
            // 
            // txtValue
            // 
            this.txtValue.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.txtValue.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txtValue.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txtValue.Location = new System.Drawing.Point(138, 14);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(120, 20);
            this.txtValue.TabIndex = 0;
            this.txtValue.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.txtValue.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.BackColor = System.Drawing.Color.Transparent;
            this.lblValue.Location = new System.Drawing.Point(0, 16);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(77, 16);
            this.lblValue.TabIndex = 1;
            this.lblValue.Text = "<Label Value>";
            // 
            // PaseoTimeoutBox
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.uiBackground);
            this.Name = "PaseoTimeoutBox";
            this.Size = new System.Drawing.Size(264, 72);
            this.Resize += new System.EventHandler(this.PaseoTimeoutBox_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.uiBackground)).EndInit();
            this.uiBackground.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        //---------------------- Public Properties --------------------------

        /// <summary>
        /// Get or Set the Background Style of this TimeoutBox.
        /// </summary>
        public BackgroundStyle BackgroundStyle
        {
            get
            {
                return uiBackground.BackgroundStyle;
            }

            set
            {
                uiBackground.BackgroundStyle = value;
            }
        }

        /// <summary>
        /// Get or Set the Frame Style of this TimeoutBox.
        /// </summary>
        public Janus.Windows.EditControls.FrameStyle FrameStyle
        {
            get
            {
                return uiBackground.FrameStyle;
            }

            set
            {
                uiBackground.FrameStyle = value;
            }
        }

        /// <summary>
        /// Edited Group text
        /// </summary>
        public string GroupText
        {
            get
            {
                return uiBackground.Text;
            }

            set
            {
                uiBackground.Text = value;
            }
        }

        /// <summary>
        /// Get or Set the allowed maximum value.
        /// </summary>
        public int Maximum
        {
            get
            {
                return txtValue.Maximum;
            }

            set
            {
                // The five-character MaxLength set in the constructor still limits typed input, so
                // a Maximum above 99999 also needs MaxLength raised.
                txtValue.Maximum = value;
            }
        }

        /// <summary>
        /// Get or Set the number of character allowed.
        /// </summary>
        public int MaxLength
        {
            get
            {
                return txtValue.MaxLength;
            }

            set
            {
                txtValue.MaxLength = value;
            }
        }

        /// <summary>
        /// Get or Set the allowed minimum value.
        /// </summary>
        public int Minimum
        {
            get
            {
                return txtValue.Minimum;
            }

            set
            {
                txtValue.Minimum = value;
            }
        }

        public TimeUnit Unit
        {
            get
            {
                // Returns the TimeUnit that PopulateUnits stored as the selected item's value.
                return (TimeUnit)cbxUnit.SelectedItem.Value;
            }

            set
            {
                // Searches the current items in order. If the unit is not in the list, the first
                // item is selected instead. For example, with SecondsAndMinutes shown, setting
                // Hours selects Seconds.
                bool bFound = false;

                foreach (UIComboBoxItem item in cbxUnit.Items)
                {
                    if ((TimeUnit)item.Value == value)
                    {
                        cbxUnit.SelectedItem = item;
                        bFound = true;
                        break;
                    }
                }
                if (!bFound)
                {
                    Console.WriteLine("Bad selection!");
                    cbxUnit.SelectedItem = cbxUnit.Items[0];
                }
            }
        }

        public TimeUnitsDisplayed UnitDisplayed
        {
            get
            {
                return unitsDisplayed;
            }

            set
            {
                // Rebuilding the list resets the selection to the first item, so Unit must be set
                // after UnitDisplayed or the chosen unit is lost.
                unitsDisplayed = value;

                PopulateUnits();
            }
        }

        /// <summary>
        /// Set the unit text value.
        /// </summary>
        public string UnitLabel
        {
            get
            {
                return lblValueUnit.Text;
            }

            set
            {
                lblValueUnit.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the value entered in this TimeoutBox.
        /// </summary>
        public int Value
        {
            get
            {
                // Converts the editor's value to int before returning it.
                return Convert.ToInt32(this.txtValue.Value);
            }

            set
            {
                this.txtValue.Value = value;
            }
        }

        /// <summary>
        /// Set the label text value.
        /// </summary>
        public string ValueLabel
        {
            get
            {
                return lblValue.Text;
            }

            set
            {
                lblValue.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the visual style for this control.
        /// </summary>
        public PaseoVisualStyle VisualStyle
        {
            get
            {
                return visualStyle;
            }

            set
            {
                visualStyle = value;
                // A value that SetVisualStyle does not handle is still stored, but it leaves the
                // child controls as they were.
                SetVisualStyle();
            }
        }

        //------------------------- Public Methods ---------------------------

        public void AutoMinimizeSize()
        {
            // Once the size equals the minimum, the Resize handler finds nothing to correct.
            this.Size = new System.Drawing.Size(MINIMUM_WIDTH, MINIMUM_HEIGHT);
        }

        /// <summary>
        /// Retourne la valeur saisie, exprimée en seconde, peu importe l'unité sélectionné
        /// </summary>
        public int GetValueInSeconds()
        {
            // The unit is read from the combo box selection, not from the Unit property's setter.
            // For example, a Value of 5 returns 300 for Minutes and 18000 for Hours; Seconds and
            // any other unit return Value unchanged. With the default Maximum of 99999, the
            // largest result is 359,996,400 for Hours. A Value above 596523 with Hours goes past
            // the int range.
            TimeUnit type = (TimeUnit)cbxUnit.SelectedItem.Value;
            switch (type)
            {
                case TimeUnit.Minutes:
                    return Value * 60;
                case TimeUnit.Hours:
                    return Value * 3600;
                default:
                    return Value;
            }
        }

        //------------------------ Private Methods ------------------------------

        private void PopulateUnits()
        {
            cbxUnit.Items.Clear();

            string[] items = null;

            // Each fixed list starts with its smallest unit, so after a rebuild the smallest shown
            // unit is selected. All uses the enum's names in declaration order.
            switch (unitsDisplayed)
            {
                case TimeUnitsDisplayed.All:
                    items = Enum.GetNames(typeof(TimeUnit));
                    break;
                case TimeUnitsDisplayed.SecondsAndHours:
                    items = new string[] {TimeUnit.Seconds.ToString(), TimeUnit.Hours.ToString()};
                    break;
                case TimeUnitsDisplayed.SecondsAndMinutes:
                    items = new string[] { TimeUnit.Seconds.ToString(), TimeUnit.Minutes.ToString() };
                    break;
                case TimeUnitsDisplayed.MinutesAndHours:
                    items = new string[] { TimeUnit.Minutes.ToString(), TimeUnit.Hours.ToString() };
                    break;
                case TimeUnitsDisplayed.OnlyHours:
                    items = new string[] { TimeUnit.Hours.ToString() };
                    break;
                case TimeUnitsDisplayed.OnlyMinutes:
                    items = new string[] { TimeUnit.Minutes.ToString() };
                    break;
                case TimeUnitsDisplayed.OnlySeconds:
                    items = new string[] { TimeUnit.Seconds.ToString() };
                    break;
                default:
                    break;
            }

            for (int i=0; i<items.Length; i++)
            {
                // Parsing the name back gives the TimeUnit that is stored as the item's value.
                TimeUnit timeUnit = (TimeUnit)Enum.Parse(typeof(TimeUnit), items[i]);
                // The resource key is built from the enum name, e.g. "ScenarioDesigner.Info.Minutes".
                // The parsed TimeUnit is kept as the item value, so Unit and GetValueInSeconds can
                // cast it back.
                UIComboBoxItem item = new UIComboBoxItem(commonResMgr.GetRessource("ScenarioDesigner.Info." + items[i]), timeUnit);
                cbxUnit.Items.Add(item);
            }

            // Skips the selection when the list is empty, since Items[0] would not exist.
            if (cbxUnit.Items.Count > 0)
            {
                cbxUnit.SelectedItem = cbxUnit.Items[0];
            }
        }

        private void SetVisualStyle()
        {
            // The style names do not match one to one. Standard gives the editor and combo box
            // their VS2005 look, while Default gives the editor its Standard look.
            switch (visualStyle)
            {
                case PaseoVisualStyle.Default:
                    this.uiBackground.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Default;
                    this.txtValue.VisualStyle = Janus.Windows.GridEX.VisualStyle.Standard;
                    cbxUnit.VisualStyle = Janus.Windows.UI.VisualStyle.Default;
                    break;
                case PaseoVisualStyle.Office2003:
                    this.uiBackground.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
                    this.txtValue.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
                    cbxUnit.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
                    break;
                case PaseoVisualStyle.Standard:
                    this.uiBackground.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Standard;
                    this.txtValue.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
                    cbxUnit.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Setting Height or Width here raises Resize again. On that second call both sizes are at
        /// least the minimum, so the handler changes nothing more.
        /// </summary>
        private void PaseoTimeoutBox_Resize(object sender, System.EventArgs e)
        {
            if (this.Height < MINIMUM_HEIGHT) this.Height = MINIMUM_HEIGHT;
            if (this.Width < MINIMUM_WIDTH) this.Width = MINIMUM_WIDTH;
        }

    }
}
