/*
 * Builds a formula text field from an optional title label, a multiline edit box, and a
 * right-docked panel with a file-chooser button and a resolve button. While DetectNewVariables is
 * on, every text change, whether typed or inserted by the control, first runs variable detection.
 * Detection checks each name the formula analyzer finds against the scenario's registry and asks
 * to create or remove unknown ones, then the change is forwarded through the control's own
 * TextChanged event. Ctrl+Space opens an IntelliSense list, and for date fields Ctrl+D opens a
 * calendar, both placed under the caret; like the file chooser, their choice is inserted at the
 * caret by UpdateText. The resolve button either shows the resolved value or checks that it
 * converts to a Boolean, depending on Behavior. One analyzer instance is shared: CheckVariables
 * replaces it, ScenarioName clears it, and the resolve methods create it when it is missing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.RegistryOps;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.Exceptions;
using Mitanor.Controls.CommonForms;


namespace Mitanor.Controls.EditBox.Advanced
{
    #region "Enums"


    #endregion

    public partial class SysarelAdvancedEditBox : UserControl
    {

        #region "Declarations"
        private const int MINIMAL_CONTROL_HEIGHT = 20;
        private const int MINIMAL_CONTROL_WIDTH = 50;
        //Hauteur de l'espace de séparation :
        private const int SPACE_HEIGHT = 1;
        //Largeur de l'espace séparation :
        private const int SPACE_WIDTH = 2;
        //Constante permettant de savoir sur quelle ligne est le caret :
        private const int EM_LINEFROMCHAR = 0xC9;
        //Constante permettant de savoir le premier caractère de la ligne en cours :
        private const int EM_LINEINDEX = 0xBB;
        //Constante permettant de connaître la position de la sélection :
        private const int EM_GETSEL = 0xB0;

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, Int32 Msg, IntPtr wParam, IntPtr lParam);

        #region "Variables locales"

        private bool detectNewVariables;
        private bool showEllipsisButton;
        private bool showFocusColor;
        private bool showLabel;
        private bool showResolveButton;
        /// <summary>
        /// Mirrors whether the IntelliSense form is visible; while it is true,
        /// txtResultPath_KeyPress swallows typed characters. A plain Space clears it.
        /// </summary>
        private bool modeIntellisense;
        private bool showFunctions;
        /// <summary>
        /// Chooses what the resolve button does in btnResolve_Click, where only Resolve and
        /// Validate have an effect.
        /// </summary>
        private FormulaBehavior behavior;

        private Color focusColor;

        private frmIntelliSense iSense;
        private frmCalendarPopup calendarPopup;
        /// <summary>
        /// Shared formula analyzer bound to scenarioName. CheckVariables replaces it on each check,
        /// the ScenarioName setter drops it, and ResolveExpression and ValidExpression create it
        /// when it is null.
        /// </summary>
        private FormulaComputor analyzer;
        private PaseoRessourcesManager resMgr;
        private PaseoVisualStyle controlVisualStyle;
        /// <summary>
        /// Size of the whole text as last measured when placing a popup; it is only read right
        /// after being set.
        /// </summary>
        private SizeF textSize;
        private Point intelliSensePadding;
        private string scenarioName;
        private PaseoCustomType variableTypeAllowed;

        /// <summary>
        /// Has the same name as the inherited Control.TextChanged and so hides it. Subscribers
        /// through this type get this event, raised after variable detection with the user control
        /// as sender, while code holding the control as a plain Control reaches the inherited event
        /// instead.
        /// </summary>
        public event EventHandler TextChanged;

        #endregion

        #endregion

        #region "Events"

        /// <summary>
        /// Win32 call that fills in the caret position in client coordinates of the window owning
        /// the caret, here the inner edit box; the popups are placed as offsets from that point.
        /// </summary>
        [DllImport("user32", EntryPoint = "GetCaretPos")]
        private static extern int GetCaretPos(ref Point lpPoint);

        #region "Properties"

        #region "Parameters not visible in designer"

        #region "SysarelEllipsisButton"

        [DefaultValue(typeof(bool), "false")]
        [Category("SysarelEllipsisButton Parameters")]
        [Description("Specifies the common dialog possibility to choose more than one file.")]
        public bool CommonDialogMultiselect
        {
            get { return btnChoose.CommonDialogMultiselect; }
            set { btnChoose.CommonDialogMultiselect = value; }
        }

        [DefaultValue(typeof(Mitanor.Controls.Buttons.CommonDialogSelection), "None")]
        [Category("SysarelEllipsisButton Parameters")]
        [Description("Specifies the common dialog to use.")]
        public Mitanor.Controls.Buttons.CommonDialogSelection CommonDialogType
        {
            get { return btnChoose.CommonDialogType; }
            set { btnChoose.CommonDialogType = value; }
        }

        [Category("SysarelEllipsisButton Parameters")]
        [Description("Specifies the common dialog name displayed on the title bar.")]
        public string CommonDialogTitleRessourceKey
        {
            get { return btnChoose.CommonDialogTitleRessourceKey; }
            set { btnChoose.CommonDialogTitleRessourceKey = value; }
        }

        [Category("SysarelEllipsisButton Parameters")]
        [Description("Specifies the common dialog filter ressource key for localization.")]
        public string FilterDialogRessourceKey
        {
            get { return btnChoose.FilterDialogRessourceKey; }
            set { btnChoose.FilterDialogRessourceKey = value; }
        }

        [Category("SysarelEllipsisButton Parameters")]
        [Description("Specifies the common dialog initial directory.")]
        public string InitialDirectory
        {
            get { return btnChoose.InitialDirectory; }
            set { btnChoose.InitialDirectory = value; }
        }

        [DefaultValue(false)]
        [Category("SysarelEllipsisButton Parameters")]
        [Description("Specifies the common dialog file name display.")]
        public bool ShowOnlyFileName
        {
            get { return btnChoose.ShowOnlyFileName; }
            set { btnChoose.ShowOnlyFileName = value; }
        }

        #endregion

        #region "EditBox"

        [Category("General Parameters")]
        [Description("Specifies the length of chars to enter in textbox.")]
        public int MaxLength
        {
            get { return txtResultPath.MaxLength; }
            set { txtResultPath.MaxLength = value; }
        }

        #endregion

        #region "UIControl"

        [DefaultValue(typeof(PaseoVisualStyle), "Office2003")]
        [Category("SysarelAdvancedEditBox Parameters")]
        [Description("Specifies the visual style to use.")]
        public PaseoVisualStyle ControlVisualStyle
        {
            get { return controlVisualStyle; }
            // Reapplies the styles at once, so the button look follows each assignment.
            set { controlVisualStyle = value; SetVisualStyle(); }
        }

        #endregion

        #region "Control"

        [DefaultValue(typeof(CharacterCasing), "Normal")]
        [Category("SysarelAdvancedEditBox Parameters")]
        [Description("Gets or sets whether the edit control modifies the case of characters as they are typed.")]
        public CharacterCasing CharacterCasing
        {
            get { return txtResultPath.CharacterCasing; }
            set { txtResultPath.CharacterCasing = value; }
        }

        [DefaultValue(typeof(FormulaBehavior), "Validate")]
        [Category("SysarelAdvancedEditBox Parameters")]
        [Description("Get or set the resolve button behavior.")]
        public FormulaBehavior Behavior
        {
            get { return behavior; }
            set { behavior = value; }
        }

        [DefaultValue(true)]
        [Category("SysarelAdvancedEditBox Parameters")]
        [Description("Indicate if new variables are detected.")]
        public bool DetectNewVariables
        {
            get { return detectNewVariables; }
            set { detectNewVariables = value; }
        }

        [Category("Apparence")]
        [Description("Gets or sets the background color of the editbox control.")]
        public Color EditBoxBackColor
        {
            get { return txtResultPath.BackColor; }
            set { txtResultPath.BackColor = value; }
        }

        [Category("Apparence")]
        [Description("Gets or sets the border color of the editbox control when the control have focus.")]
        public Color FocusColor
        {
            get { return focusColor; }
            set { focusColor = value; }
        }

        [Category("SysarelAdvancedEditBox Parameters")]
        [Description("Specifies padding of intellisense list control.")]
        public Point IntelliSensePadding
        {
            get { return intelliSensePadding; }
            set { intelliSensePadding = value; }
        }

        [DefaultValue("<Label>")]
        [Category("SysarelAdvancedEditBox Parameters")]
        [Description("Specifies the text of the label control.")]
        public string LabelText
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        [Category("SysarelAdvancedEditBox Parameters")]
        [Description("Specifies the text of the control.")]
        public string ResultText
        {
            // Same value as Text; both read and write the inner edit box, so setting either raises
            // its TextChanged and may start variable detection.
            get { return txtResultPath.Text; }
            set { txtResultPath.Text = value; }
        }

        [Category("SysarelAdvancedEditBox Parameters")]
        [Description("Name of parent scenario.")]
        public string ScenarioName
        {
            get { return scenarioName; }
            // A formula checker made before the name was given is made again with it.
            set { scenarioName = value; analyzer = null; }
        }

        [Browsable(false)]
        [Description("Gets or sets a value indicating the currently selected text in the control.")]
        public string SelectedText
        {
            get { return txtResultPath.SelectedText; }
            set { txtResultPath.SelectedText = value; }
        }

        [Browsable(false)]
        [Description("Gets or sets the number of characters selected in the edit control.")]
        public int SelectionLength
        {
            get { return txtResultPath.SelectionLength; }
            set { txtResultPath.SelectionLength = value; }
        }

        [Browsable(false)]
        [Description("Gets or sets the starting point of text selected in the edit control.")]
        public int SelectionStart
        {
            get { return txtResultPath.SelectionStart; }
            set { txtResultPath.SelectionStart = value; }
        }

        [Category("SysarelAdvancedEditBox Parameters")]
        [Description("Gets or sets which scroll bars should appear in a multiline System.Windows.Forms.TextBox control.")]
        public ScrollBars ScrollBars
        {
            get { return txtResultPath.ScrollBars; }
            set { txtResultPath.ScrollBars = value; }
        }

        [DefaultValue(true)]
        [Category("SysarelAdvancedEditBox Parameters")]
        [Description("Specifies if the resolve button must be showed.")]
        public bool ShowResolveButton
        {
            get { return showResolveButton; }
            set
            {
                showResolveButton = value;
                btnResolve.Visible = value;
                // Each of the three visibility setters recomputes the height and the button panel
                // through SetControlSize.
                this.SetControlSize();
            }
        }

        [DefaultValue(true)]
        [Category("SysarelAdvancedEditBox Parameters")]
        [Description("Specifies if the ellipsis button must be showed.")]
        public bool ShowEllipsisButton
        {
            get { return showEllipsisButton; }
            set
            {
                showEllipsisButton = value;
                btnChoose.Visible = value;
                this.SetControlSize();
            }
        }

        [DefaultValue(true)]
        [Category("Apparence")]
        [Description("Specifies if the control draw borders in a different color when it have focus.")]
        public bool ShowFocusColor
        {
            get { return showFocusColor; }
            set { showFocusColor = value; }
        }

        [DefaultValue(false)]
        [Category("SysarelAdvancedEditBox Parameters")]
        [Description("Specifies if the control label must be showed.")]
        public bool ShowLabel
        {
            get { return showLabel; }
            set
            {
                showLabel = value;
                // The label height counts in GetMinimalHeight, so showing the label raises the
                // minimum height by 18 pixels with the designer size.
                lblTitle.Visible = value;
                this.SetControlSize();
            }
        }

        #endregion

        #endregion

        #region "Parameters visible in designer"

        #region "Behavior"

        [Description("Gets or sets the current text in the Janus.Windows.GridEX.EditControls.EditBox.")]
        public override string Text
        {
            get { return txtResultPath.Text; }
            set { txtResultPath.Text = value; }
        }

        [DefaultValue(typeof(bool), "true")]
        [Description("Indicates whether this is a multiline text box control.")]
        public bool MultiLine
        {
            get { return txtResultPath.Multiline; }
            set { txtResultPath.Multiline = value; }
        }

        [Description("Represents the character used to mask characters of a password in a single-line edit box control.")]
        public char PasswordChar
        {
            get { return txtResultPath.PasswordChar; }
            set { txtResultPath.PasswordChar = value; }
        }

        [DefaultValue(typeof(Janus.Windows.GridEX.TextAlignment), "Near")]
        [Category("SysarelAdvancedEditBox Parameters")]
        [Description("Gets or sets a value that determines how the text is aligned in the control.")]
        public Janus.Windows.GridEX.TextAlignment TextAlignment
        {
            get { return txtResultPath.TextAlignment; }
            set { txtResultPath.TextAlignment = value; }
        }


        #endregion

        #region "IntelliSense"

        [DefaultValue(typeof(bool), "true")]
        [Category("IntelliSense Parameters")]
        [Description("Gets or sets a value that determines if functions are displayed in IntelliSense.")]
        public bool ShowFunctions
        {
            get { return showFunctions; }
            set { showFunctions = value; }
        }

        [DefaultValue(typeof(PaseoCustomType), "All")]
        [Category("IntelliSense Parameters")]
        [Description("Specifies the type of variable allow in the field.")]
        public PaseoCustomType VariableTypeAllowed
        {
            get { return variableTypeAllowed; }
            set
            {
                variableTypeAllowed = value;
                // Boolean fields are forced to one line, masked with '*' and shrunk to the minimal
                // height (21 pixels, or 39 with the label). Any other type sets the mask back to
                // char 0 and restores multiline. A change of Height raises Resize, which runs
                // SetControlSize.
                if (variableTypeAllowed == PaseoCustomType.Boolean)
                {
                    this.txtResultPath.Multiline = false;
                    this.PasswordChar = '*';
                    this.Height = GetMinimalHeight();
                }
                else
                {
                    this.PasswordChar = Convert.ToChar(0);
                    this.txtResultPath.Multiline = true;
                }
            }
        }


        #endregion

        #endregion

        #endregion

        #endregion

        #region "Constructors"

        public SysarelAdvancedEditBox()
        {
            // The designer-built child controls must exist before InitializeControls sets their
            // properties and calls the layout setters.
            InitializeComponent();
            // Initialize controls
            InitializeControls();
        }

        #endregion

        #region "Methods"

        #region "private"

        private void CheckVariables(string textToCheck)
        {
            // Replaces any cached analyzer, so a later resolve uses the one built here.
            analyzer = new FormulaComputor(scenarioName);
            ArrayList VarIdentified = analyzer.FindVariables(textToCheck);
            RegistryManager ctlReg = new RegistryManager();

            foreach (string Varname in VarIdentified)
            {
                // A null lookup is what counts as unknown; known names are left untouched.
                if (ctlReg.GetVariable(scenarioName,Varname) == null)
                {
                    DialogResult drForVar = MessageBox.Show(string.Format(resMgr.GetRessource("Controls.IntelliSense.CreateVariable"), Varname), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drForVar == DialogResult.Yes)
                    {
                        frmVariableEditor dlg = new frmVariableEditor(Varname, PaseoCustomType.All);
                        dlg.ShowDialog();

                        if (dlg.VariableResult != null)
                        {
                            // Written under the same scenario name used for the lookup, so the
                            // next check finds the variable.
                            ctlReg.WriteVariableToRegistry(scenarioName,dlg.VariableResult);
                        }
                    }
                    else
                    {
                        // Declining a variable removes every "@name@" occurrence from the text,
                        // not just the last one typed, and moves the caret to the end. Setting
                        // Text here raises TextChanged again; detection is paused meanwhile so
                        // CheckVariables is not re-entered before this loop finishes.
                        bool detect = this.detectNewVariables;
                        this.detectNewVariables = false;
                        this.txtResultPath.Text = this.txtResultPath.Text.Replace(string.Concat("@", Varname, "@"), string.Empty);
                        this.detectNewVariables = detect;
                        this.txtResultPath.SelectionStart = this.txtResultPath.Text.Length;
                        this.txtResultPath.SelectionLength = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Example with the designer sizes: 20 + 1 = 21 without the label, and 21 + 18 = 39 with
        /// it.
        /// </summary>
        private int GetMinimalHeight()
        {
            int result = MINIMAL_CONTROL_HEIGHT + 1;
            if (showLabel)
            {
                result += lblTitle.Height;
            }
            return result;
        }

        private void InitializeControls()
        {
            // Must exist before anything that shows a message, since CheckVariables and the
            // resolve button read their prompts from it.
            resMgr = new PaseoRessourcesManager();

            this.intelliSensePadding = new Point(5, 1);

            //Style personnalisable :
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Initialize variables
            this.lblTitle.TabIndex = 0;
            this.txtResultPath.TabIndex = 2;
            // Clearing the designer placeholder raises TextChanged, but detectNewVariables is
            // still false here and only set true further down, so no variable check runs on this
            // change.
            this.txtResultPath.Text = String.Empty;

            this.txtResultPath.ImageList = this.ilVariableImages;

            // Init Sysarel button
            this.btnChoose.CommonDialogTitleRessourceKey = null;
            this.btnChoose.FilterDialogRessourceKey = "ScenarioDesigner.Filter.XML";
            this.btnChoose.InitialDirectory = null;

            this.btnChoose.TabIndex = 3;

            // Goes through the property so that SetVisualStyle applies the button styles.
            this.ControlVisualStyle = PaseoVisualStyle.Office2003;
            this.detectNewVariables = true;
            this.focusColor = SystemColors.HotTrack;
            this.ShowFocusColor = true;
            // Each of these setters runs SetControlSize, so the panel layout is settled by the
            // time the constructor returns.
            this.ShowLabel = false;
            this.ShowEllipsisButton = true;
            this.ShowResolveButton = true;
            this.ShowOnlyFileName = false;
            this.showFunctions = true;
            // Assigned to the field, not the property, so Multiline and PasswordChar keep their
            // designer values.
            this.variableTypeAllowed = PaseoCustomType.All;
        }

        /// <summary>
        /// Returns the resolved value as text, or an empty string when resolving throws a
        /// PaseoException or a FormatException; other exceptions propagate.
        /// </summary>
        public string ResolveExpression()
        {
            // Callers see only the empty result; the error has already been shown in an
            // ExceptionBox.
            string result = string.Empty;
            if (analyzer == null)
            {
                analyzer = new FormulaComputor(scenarioName);
            }
            try
            {
                result = analyzer.Resolve(this.txtResultPath.Text);
            }
            catch (PaseoException ex)
            {
                ExceptionBox.Show(ex);
            }
            catch (FormatException)
            {
                ExceptionBox.Show(new InvalidResultException());
            }
            return result;
        }

        /// <summary>
        /// Valid means the resolved text converts to a Boolean, so a resolution of "False" also
        /// counts as valid. Example: a result of "1" makes Convert.ToBoolean throw a
        /// FormatException, and the method returns false after showing InvalidResultException.
        /// Exceptions of other types propagate.
        /// </summary>
        public bool ValidExpression()
        {
            bool result = true;
            if (analyzer == null)
            {
                analyzer = new FormulaComputor(scenarioName);
            }
            try
            {
                Convert.ToBoolean(analyzer.Resolve(this.txtResultPath.Text));
            }
            catch (PaseoException ex)
            {
                result = false;
                ExceptionBox.Show(ex);
            }
            catch (FormatException)
            {
                result = false;
                ExceptionBox.Show(new InvalidResultException());
            }
            return result;
        }

        /// <summary>
        /// Enforces the height and lays out the right-hand button panel. Boolean fields are always
        /// reset to the minimal height, while others are only grown to it. With both buttons at 20
        /// pixels wide, the panel is 20 + 20 + 2 = 42 wide, with the chooser at x 1 and the
        /// resolver at x 22. With only the resolver, the panel is 22 wide with the button at x 1.
        /// With neither, the panel is hidden.
        /// </summary>
        private void SetControlSize()
        {
            int ControlHeight = GetMinimalHeight();
            if (variableTypeAllowed == PaseoCustomType.Boolean || this.Height < ControlHeight)
            {
                // Setting Height raises Resize, which calls this method again; the second pass
                // finds the height already at the minimum and leaves it.
                this.Height = ControlHeight;
            }
            //Placement horizontal du bouton où l'on place un espace de SPACE_WIDTH pour que le bouton ne soit pas coincé dans un coin du user control:
            int buttonLeftPosition = SPACE_WIDTH - 1;
            //Placement horizontal du bouton résolution :
            int buttonResolveLeftPosition = this.btnChoose.Width + SPACE_WIDTH;

            //Bouton visible :
            if (showEllipsisButton)
            {
                //Panel de container des boutons aux dimensions automatiques :
                if (this.showResolveButton)
                    this.panelButton.Width = this.btnChoose.Width + this.btnResolve.Width + SPACE_WIDTH;
                else
                    this.panelButton.Width = this.btnChoose.Width + SPACE_WIDTH;
                // The panel is docked right, so its width decides how much room the fill-docked
                // edit box keeps.
                this.panelButton.Visible = true;

                this.btnChoose.Left = buttonLeftPosition;
                this.btnChoose.Visible = true;
                if (this.showResolveButton)
                {
                    this.btnResolve.Left = buttonResolveLeftPosition;
                    this.btnResolve.Visible = true;
                }
            }
            else if (showResolveButton)
            {
                this.panelButton.Width = this.btnResolve.Width + SPACE_WIDTH;
                this.panelButton.Visible = true;

                this.btnResolve.Left = buttonLeftPosition;
                this.btnResolve.Visible = true;
            }
            else
            {
                this.panelButton.Visible = false;
                this.btnChoose.Visible = false;
                this.btnResolve.Visible = false;
            }
        }

        /// <summary>
        /// The edit box always gets the Office2003 style with a flat border; only the two buttons
        /// follow controlVisualStyle. Standard maps to the VS2005 button style and Default to
        /// Standard, and any other value leaves the buttons as they were.
        /// </summary>
        private void SetVisualStyle()
        {
            this.txtResultPath.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.txtResultPath.BorderStyle = Janus.Windows.GridEX.BorderStyle.FlatBorder;

            switch (controlVisualStyle)
            {
                case PaseoVisualStyle.Default:
                    this.btnChoose.VisualStyle = Janus.Windows.UI.VisualStyle.Standard;
                    this.btnResolve.VisualStyle = Janus.Windows.UI.VisualStyle.Standard;
                    break;
                case PaseoVisualStyle.Office2003:
                    this.btnChoose.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
                    this.btnResolve.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
                    break;
                case PaseoVisualStyle.Standard:
                    this.btnChoose.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
                    this.btnResolve.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
                    break;
            }
        }

        /// <summary>
        /// Places a modal calendar below the caret; the choice arrives through
        /// calendarPopup_FormClosed, which runs before ShowDialog returns.
        /// </summary>
        private void ShowCalendarPopup()
        {
            Graphics gGraphic = this.CreateGraphics();
            // Measures the whole text, so in a multiline box the offset grows with the number of
            // lines rather than with the caret's line.
            textSize = gGraphic.MeasureString(this.txtResultPath.Text, this.txtResultPath.Font);
            gGraphic.Dispose();

            Point curPosition = Point.Empty;
            GetCaretPos(ref curPosition);
            curPosition.X += this.intelliSensePadding.X;
            // Y adds the padding, the edit box top (0, or 18 with the label) and the measured
            // height. Example: caret (30, 2), padding (5, 1), label hidden and a measured height
            // of 13 give (35, 16) before the conversion to screen coordinates.
            curPosition.Y += this.intelliSensePadding.Y + this.txtResultPath.Top + (int)textSize.Height;

            this.calendarPopup = new frmCalendarPopup();
            this.calendarPopup.FormClosed += new FormClosedEventHandler(this.calendarPopup_FormClosed);
            // Converted relative to the user control although the caret point is relative to the
            // edit box; the two differ only by the edit box Top, which is added above.
            Point screenPosition = this.PointToScreen(curPosition);
            this.calendarPopup.Location = screenPosition;
            this.calendarPopup.ShowDialog();
        }

        /// <summary>
        /// Uses the same placement as ShowCalendarPopup. Each Ctrl+Space builds a new list form
        /// from the current scenario, allowed type and function flag, and shows it modally.
        /// </summary>
        private void ShowIntelliSense()
        {
            Graphics gGraphic = this.CreateGraphics();
            textSize = gGraphic.MeasureString(this.txtResultPath.Text, this.txtResultPath.Font);
            gGraphic.Dispose();

            Point curPosition = Point.Empty;
            GetCaretPos(ref curPosition);

            curPosition.X += this.intelliSensePadding.X;
            curPosition.Y += this.intelliSensePadding.Y + this.txtResultPath.Top + (int)textSize.Height;

            this.iSense = new frmIntelliSense(this.scenarioName, this.variableTypeAllowed, this.showFunctions);
            this.iSense.VisibleChanged += iSense_VisibleChanged;

            Point screenPosition = this.PointToScreen(curPosition);
            this.iSense.Location = screenPosition;
            this.iSense.ShowDialog();
        }

        private void UpdateText(string newText)
        {
            if (newText != null)
            {
                int textPosition = this.txtResultPath.SelectionStart;
                // Setting Text raises TextChanged, so variable detection runs on the new text
                // before the caret is moved.
                this.txtResultPath.Text = this.txtResultPath.Text.Insert(textPosition, newText);
                this.txtResultPath.SelectionStart = textPosition + newText.Length;
                this.txtResultPath.SelectionLength = 0;
            }
        }
        #endregion

        #region "protected"

        
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion

        #region "public"
        public override string ToString()
        {
            // Returns the inner edit box's ToString result, not necessarily its text.
            return this.txtResultPath.ToString();
        }

        #endregion

        #endregion

        #region "Accessors"

        #region "Parameters not visible in designer"

        #region "SysarelEllipsisButton"
        #region "General Properties"		
        #endregion

        #region "Dialog Properties"
        
        #endregion
        #endregion

        #region "EditBox"
        #region "Behavior"
        #endregion

        #region "Appearance"
        #endregion

        #region "Position & Layout"
        #endregion
        

        #region "General"
        #endregion
        #endregion

        #region "UIControl"
        #region "General"
        #endregion
        #endregion

        #region "Control"
        #region "SysarelAdvancedEditBox Parameters"
        #endregion
        #endregion

        #endregion

        #region "Parameters visible in designer"

        #region "EditBox"
        #region "Appearance"
        #endregion
        #region "Behavior"
        #endregion
        #region "Text"
        #endregion
        #endregion

        #region "Control"
        #region "General"
        #endregion
        #region "Appearance"
        #endregion

        #region "IntelliSense Parameters"
        #endregion

        #endregion

        #endregion

        #endregion

        #region "Handles"

        #region "SysarelEllipsisButton"

        /// <summary>
        /// Inserts the name chosen in the file dialog at the caret.
        /// </summary>
        private void btnChoose_SelectedNamesChanged(object sender, Mitanor.Controls.Buttons.SysarelEllipsisButtonEventArgs e)
        {
            this.UpdateText(this.btnChoose.SelectedName);
        }

        #endregion

        #region "Buttons"

        /// <summary>
        /// Resolve shows the message even when resolving failed; the value is then empty and the
        /// error has already been shown. Validate shows a confirmation only on success, since
        /// ValidExpression reports failures itself. Other Behavior values do nothing.
        /// </summary>
        private void btnResolve_Click(object sender, EventArgs e)
        {
            switch (behavior)
            {
                case FormulaBehavior.Resolve:
                    string resultText = string.Format(resMgr.GetRessource("Controls.AdvancedEditBox.Result"), this.ResolveExpression());
                    MessageBox.Show(resultText, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case FormulaBehavior.Validate:
                    bool resultValid = ValidExpression();
                    if (resultValid)
                    {
                        string resultValidText = string.Format(resMgr.GetRessource("Controls.AdvancedEditBox.ResultValid"), this.txtResultPath.Text);

                        MessageBox.Show(resultValidText, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;
            }
        }

        #endregion

        #region "Callback"

        /// <summary>
        /// Skipped when the calendar reports Cancel; otherwise the date is inserted in the current
        /// culture's short date format.
        /// </summary>
        private void calendarPopup_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!calendarPopup.Cancel)
            {
                UpdateText(calendarPopup.SelectedDateTime.ToShortDateString());
            }
        }

        /// <summary>
        /// Runs on both the showing and the hiding of the list form. On each change it updates
        /// modeIntellisense and, unless cancelled, inserts SelectedExpression whenever that is not
        /// null.
        /// </summary>
        private void iSense_VisibleChanged(object sender, System.EventArgs e)
        {
            this.modeIntellisense = this.iSense.Visible;
            if (!iSense.Cancel)
            {
                this.UpdateText(this.iSense.SelectedExpression);
            }
        }

        #endregion

        #region "Events"

        private void SysarelAdvancedEditBox_Resize(object sender, EventArgs e)
        {
            // Keeps the minimum height and the button layout on every size change, including
            // changes that SetControlSize itself makes.
            SetControlSize();
        }

        private void txtResultPath_Enter(object sender, EventArgs e)
        {
            // The focus color is applied only when enabled, while txtResultPath_Leave resets the
            // border in every case.
            if (showFocusColor)
            {
                this.txtResultPath.FlatBorderColor = this.focusColor;
            }
            // Raises the user control's own Enter event with the inner box's event args.
            base.OnEnter(e);
        }

        private void txtResultPath_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Space opens IntelliSense. A plain Space leaves IntelliSense mode and hides any
            // list still around, and the space itself is not suppressed here. Ctrl+D opens the
            // calendar only for Date fields; other keys pass through unchanged.
            switch (e.KeyCode)
            {
                case Keys.Space:
                    if (e.Control)
                    {
                        this.ShowIntelliSense();
                    }
                    else
                    {
                        this.modeIntellisense = false;
                        if (this.iSense != null)
                        {
                            this.iSense.Hide();
                        }
                    }
                    break;
                case Keys.D:
                    if (e.Control && (this.variableTypeAllowed == PaseoCustomType.Date))
                    {
                        this.ShowCalendarPopup();
                    }
                    break;
            }
        }

        private void txtResultPath_KeyPress(object sender, KeyPressEventArgs e)
        {
            // While the list is shown, the character is marked handled so it does not reach the
            // text.
            if (this.modeIntellisense)
            {
                e.Handled = true;
            }
            // Forwards the same event args to the user control's KeyPress subscribers, who see
            // Handled already set.
            base.OnKeyPress(e);
        }

        private void txtResultPath_Leave(object sender, EventArgs e)
        {
            // Restores the normal frame color even when ShowFocusColor is off.
            this.txtResultPath.FlatBorderColor = SystemColors.WindowFrame;
            base.OnLeave(e);
        }

        /// <summary>
        /// Runs on every change to the text, including changes this control makes itself
        /// (UpdateText, the removal in CheckVariables, InitializeControls clearing the text);
        /// variable detection runs only while DetectNewVariables is on, so UpdateText can raise
        /// the create-variable prompt again.
        /// </summary>
        private void txtResultPath_TextChanged(object sender, EventArgs e)
        {
            // Runs before subscribers are notified, so they see the text after any declined
            // variables were removed.
            if (this.detectNewVariables)
            {
                CheckVariables(this.txtResultPath.Text);
            }
            if (this.TextChanged != null)
            {
                this.TextChanged(this, e);
            }
        }

        #endregion

        #endregion
    }
}
