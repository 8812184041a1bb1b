/*
 * Gives a list view column header its own hidden editing control, chosen by an editing type and
 * built by SetupEditingControl from the header's stored settings. Property setters raise private
 * events that only this class subscribes to, in its constructor. The handlers then rebuild,
 * restyle or refill the control, or resize the column to fit its caption. The style handlers
 * receive the control to change as the event sender, and each acts only when that control is one
 * of the types it tests for. The constructor wires these handlers before building the first
 * control, because the build invokes two of the events directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Janus.Windows.CalendarCombo;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Mitanor.Controls.ComboBox;
using Mitanor.Controls.EditBox.Advanced;

namespace Mitanor.Controls.ListView
{
    /// <summary>
    /// Mitanor custom ColumnHeader
    /// implements easy usable editing behaviour of paseo listview.
    /// </summary>
    public class PaseoColumnHeader : ColumnHeader
    {
        //************************************************
        // DEFAULTS
        //************************************************

        private const int DEFAULT_MARGIN = 7;

        //************************************************
        // MEMBERS
        //************************************************

        private PaseoEditingControlType editingControlType;
        /// <summary>
        /// When true, setting Text resizes the column to fit its caption; changing this flag alone
        /// does not resize anything.
        /// </summary>
        private bool autoSize;
        /// <summary>
        /// Pixels added to the measured caption width. Like AutoSize, a change takes effect only on
        /// the next Text set.
        /// </summary>
        private int autoSizeMarginOffset;
        /// <summary>
        /// Holds the control built by SetupEditingControl for the current editing type, hidden when
        /// built; it is null for None.
        /// </summary>
        private Control editingControl;
        /// <summary>
        /// Items that are appended to the combo box, either when it is built or when this list is
        /// set.
        /// </summary>
        private Janus.Windows.EditControls.UIComboBoxItem[] itemList;
        private PaseoVisualStyle visualStyle;
        private PaseoEditingStyle comboStyle;
        /// <summary>
        /// Kept here so it can be read back; it reaches the advanced edit box only through the
        /// setter.
        /// </summary>
        private Mitanor.MelnoRen.PaseoObjects.PaseoCustomType variableBoxType;

        /// <summary>
        /// Created only for the VariableBox type. No code clears it, so it stays set after later
        /// rebuilds to other types, and VariableBoxType and ScenarioName keep reaching it.
        /// </summary>
        private SysarelAdvancedEditBox advancedEditBox;

        //************************************************
        // EVENTS
        //************************************************

        public delegate void PropertyChangedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// These events are private and subscribed once in the constructor, so raising them runs
        /// only this class's handlers.
        /// </summary>
        private event PropertyChangedEventHandler OnTextPropertyChanged;
        private event PropertyChangedEventHandler OnEditingControlTypeChanged;
        private event PropertyChangedEventHandler OnItemListChanged;
        private event PropertyChangedEventHandler OnVisualStyleChanged;
        private event PropertyChangedEventHandler OnComboStyleChanged;

        //************************************************
        // PROPERTIES
        //************************************************

        public Mitanor.MelnoRen.PaseoObjects.PaseoCustomType VariableBoxType
        {
            get
            {
                return this.variableBoxType;
            }
            set
            {
                // The value is stored even when no advanced edit box exists yet; a box created
                // later by SetupEditingControl is not given it.
                this.variableBoxType = value;

                if (this.advancedEditBox != null)
                {
                    this.advancedEditBox.VariableTypeAllowed = value;
                }
            }
        }

        public string ScenarioName
        {
            // Has no backing field: the scenario name lives only in the advanced edit box. Without
            // one, the getter returns an empty string and a set value is dropped.
            get
            {
                if (this.advancedEditBox != null)
                {
                    return this.advancedEditBox.ScenarioName;
                }
                return string.Empty;
            }
            set
            {
                if (this.advancedEditBox != null)
                {
                    this.advancedEditBox.ScenarioName = value;
                }
            }
        }

        public PaseoEditingControlType EditingControlType
        {
            get { return this.editingControlType; }
            // Every set rebuilds the editing control, even when the type is unchanged, and
            // replaces the previous control object.
            set
            {
                this.editingControlType = value;
                if (this.OnEditingControlTypeChanged != null)
                {
                    OnEditingControlTypeChanged(this, new EventArgs());
                }
            }
        }

        public bool AutoSize
        {
            get { return this.autoSize; }
            set
            {
                this.autoSize = value;
            }
        }

        public int AutoSizeMarginOffset
        {
            get { return this.autoSizeMarginOffset; }
            set
            {
                this.autoSizeMarginOffset = value;
            }
        }

        /// <summary>
        /// Hides ColumnHeader.Text rather than overriding it. Only sets made through a
        /// PaseoColumnHeader reference raise the resize event; a set through a ColumnHeader
        /// reference changes the caption without resizing.
        /// </summary>
        public new string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                if (this.OnTextPropertyChanged != null)
                {
                    OnTextPropertyChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Read-only: only SetupEditingControl replaces the control.
        /// </summary>
        public Control EditingControl
        {
            get { return this.editingControl; }
        }

        public Janus.Windows.EditControls.UIComboBoxItem[] ItemList
        {
            get { return this.itemList; }
            set
            {
                // If a combo box editor already exists, the handler appends these items to those
                // it holds; a later rebuild adds the list to the new combo box.
                this.itemList = value;
                if (this.OnItemListChanged != null)
                {
                    OnItemListChanged(this, new EventArgs());
                }
            }
        }

        public PaseoVisualStyle VisualStyle
        {
            get
            {
                return this.visualStyle;
            }
            set
            {
                // Raises the event only on a real change and passes the current editing control as
                // sender. When that control is null or not a styled type, the handler changes
                // nothing.
                if (this.visualStyle != value)
                {
                    this.visualStyle = value;
                    if (this.OnVisualStyleChanged != null)
                    {
                        this.OnVisualStyleChanged(this.editingControl, new EventArgs());
                    }
                }
            }
        }

        public PaseoEditingStyle ComboStyle
        {
            get
            {
                return this.comboStyle;
            }
            set
            {
                // Follows the same pattern as VisualStyle: the existing control is restyled in
                // place, and only when the value actually changes.
                if (this.comboStyle != value)
                {
                    this.comboStyle = value;
                    if (this.OnComboStyleChanged != null)
                    {
                        this.OnComboStyleChanged(this.editingControl, new EventArgs());
                    }
                }
            }
        }

        //************************************************
        // CTOR
        //************************************************

        public PaseoColumnHeader()
            : this(false)
        {
        }

        /// <summary>
        /// Uses the default margin of 7 pixels and a text box editor.
        /// </summary>
        public PaseoColumnHeader(bool autoSize)
            : this(autoSize, DEFAULT_MARGIN)
        {
        }

        public PaseoColumnHeader(bool autoSize, int margin)
            : this(autoSize, margin, PaseoEditingControlType.TextBox)
        {
        }

        /// <summary>
        /// Builds the chosen editor with auto-size off and the default margin.
        /// </summary>
        public PaseoColumnHeader(PaseoEditingControlType controlType)
            : this(false, DEFAULT_MARGIN, controlType)
        {
        }

        /// <summary>
        /// Fields are set before the handlers are wired and the control is built.
        /// SetupEditingControl reads editingControlType, visualStyle and comboStyle, and it invokes
        /// OnComboStyleChanged and OnVisualStyleChanged without a null check.
        /// </summary>
        public PaseoColumnHeader(bool autoSize, int margin,
            PaseoEditingControlType controlType)
        {
            this.editingControlType = controlType;
            this.autoSizeMarginOffset = margin;
            this.autoSize = autoSize;
            this.visualStyle = PaseoVisualStyle.Office2003;
            this.comboStyle = PaseoEditingStyle.Dropdown;

            this.OnTextPropertyChanged += new PropertyChangedEventHandler(TextPropertyChanged);
            this.OnEditingControlTypeChanged += new PropertyChangedEventHandler(EditingControlPropertyChanged);
            this.OnItemListChanged += new PropertyChangedEventHandler(ItemListPropertyChanged);
            this.OnVisualStyleChanged += new PropertyChangedEventHandler(VisualStyleChanged);
            this.OnComboStyleChanged += new PropertyChangedEventHandler(ComboStyleChanged);

            this.SetupEditingControl();
        }

        //************************************************
        // METHODS
        //************************************************

        public void SetupEditingControl()
        {
            // Builds a fresh control for the current editing type; for a value not listed,
            // editingControl keeps whatever it held before. The style events are raised directly
            // with the new control as sender, so the control takes the header's current
            // VisualStyle and ComboStyle.
            switch (this.editingControlType)
            {
                case PaseoEditingControlType.None:
                    this.editingControl = null;
                    break;
                case PaseoEditingControlType.ColorPicker:
                    this.editingControl = new UIColorPicker();
                    break;
                case PaseoEditingControlType.ComboBox:
                    UIComboBox uiComboBox = new UIComboBox();
                    // Both style handlers are invoked, and both act on a UIComboBox sender.
                    this.OnComboStyleChanged(uiComboBox, new EventArgs());
                    this.OnVisualStyleChanged(uiComboBox, new EventArgs());
                    if (this.itemList != null)
                    {
                        // Items set before the editing type was chosen are added here.
                        uiComboBox.Items.AddRange(this.itemList);
                    }
                    this.editingControl = uiComboBox;
                    break;
                case PaseoEditingControlType.PaseoVariableType:
                    PaseoVariableTypes paseoVariable = new PaseoVariableTypes();
                    paseoVariable.ShowTheAllItem = false;
                    paseoVariable.FillCombo();
                    // All is removed only after FillCombo has filled the list, so it is never
                    // offered as a choice.
                    paseoVariable.Remove(Mitanor.MelnoRen.PaseoObjects.PaseoCustomType.All);
                    // Passed through the same style handlers, which change it only if it is one of
                    // the types they test for.
                    this.OnComboStyleChanged(paseoVariable, new EventArgs());
                    this.OnVisualStyleChanged(paseoVariable, new EventArgs());
                    this.editingControl = paseoVariable;
                    break;
                case PaseoEditingControlType.DateTimePicker:
                    CalendarCombo calendarCombo = new CalendarCombo();
                    calendarCombo.DateFormat = DateFormat.ShortDateTime;
                    this.editingControl = calendarCombo;
                    break;
                case PaseoEditingControlType.NumericUpDown:
                    IntegerUpDown integerUpDown = new IntegerUpDown();
                    // Raises the upper bound to the largest Int32 value.
                    integerUpDown.Maximum = Int32.MaxValue;
                    this.OnComboStyleChanged(integerUpDown, new EventArgs());
                    this.OnVisualStyleChanged(integerUpDown, new EventArgs());
                    this.editingControl = integerUpDown;
                    break;
                case PaseoEditingControlType.TextBox:
                    Janus.Windows.GridEX.EditControls.EditBox editBox = new Janus.Windows.GridEX.EditControls.EditBox();
                    this.OnVisualStyleChanged(editBox, new EventArgs());
                    this.editingControl = editBox;
                    break;
                case PaseoEditingControlType.Password:
                    Janus.Windows.GridEX.EditControls.EditBox passwordTextBox = new Janus.Windows.GridEX.EditControls.EditBox();
                    // Masks typed characters with an asterisk.
                    passwordTextBox.PasswordChar = Char.Parse("*");
                    this.OnVisualStyleChanged(passwordTextBox, new EventArgs());
                    this.editingControl = passwordTextBox;
                    break;
                case PaseoEditingControlType.RealEditBox:
                    NumericEditBox editRealBox = new NumericEditBox();
                    editRealBox.DecimalDigits = -1;
                    editRealBox.FormatMask = NumericEditFormatMask.General;
                    this.OnVisualStyleChanged(editRealBox, new EventArgs());
                    this.editingControl = editRealBox;
                    break;
                case PaseoEditingControlType.VariableBox:
                    // The box is also kept in advancedEditBox so VariableBoxType and ScenarioName
                    // can reach it. Its ellipsis and resolve buttons are hidden, and it is limited
                    // to a single line.
                    this.advancedEditBox = new SysarelAdvancedEditBox();
                    this.advancedEditBox.ShowEllipsisButton = false;
                    this.advancedEditBox.ShowResolveButton = false;
                    this.advancedEditBox.MultiLine = false;
                    this.editingControl = this.advancedEditBox;
                    break;
                default:
                    break;
            }

            // The editor starts hidden. Null is skipped because None, and an unlisted type on the
            // first build, leave no control.
            if (this.editingControl != null)
            {
                this.editingControl.Visible = false;
            }
        }

        //************************************************
        // EVENTHANDLERS
        //************************************************

        private void TextPropertyChanged(object sender, EventArgs e)
        {
            // Resizes only when auto-size is on and the header is attached to a list view, since
            // measuring needs that list view's graphics and font. For example, a caption measuring
            // 53 pixels wide with the default margin of 7 gives a column width of 60.
            if (this.autoSize && this.ListView != null)
            {
                System.Drawing.Graphics graphics = this.ListView.CreateGraphics();
                System.Drawing.Size sizeCol = graphics.MeasureString(this.Text, this.ListView.Font).ToSize();
                this.Width = sizeCol.Width + this.autoSizeMarginOffset;
                // The graphics object is disposed once the width has been set.
                graphics.Dispose();
            }
        }

        /// <summary>
        /// Appends items with AddRange to those the combo box already holds. Nothing happens for
        /// other editor types or when the list is null.
        /// </summary>
        private void ItemListPropertyChanged(object sender, EventArgs e)
        {
            if (editingControl != null &&
                editingControl is UIComboBox &&
                itemList != null)
            {
                UIComboBox uiComboBox = (UIComboBox)editingControl;
                uiComboBox.Items.AddRange(itemList);
            }
        }

        /// <summary>
        /// Any set of EditingControlType runs a full rebuild.
        /// </summary>
        private void EditingControlPropertyChanged(object sender, EventArgs e)
        {
            this.SetupEditingControl();
        }

        private void VisualStyleChanged(object sender, EventArgs e)
        {
            // Maps the header's style value onto the Janus UI style for combo boxes; values not
            // listed leave the control's style unchanged.
            if (sender is Janus.Windows.EditControls.UIComboBox)
            {
                UIComboBox control = (UIComboBox)sender;

                switch (this.VisualStyle)
                {
                    case PaseoVisualStyle.Office2003:
                        control.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
                        break;
                    case PaseoVisualStyle.Standard:
                        control.VisualStyle = Janus.Windows.UI.VisualStyle.Standard;
                        break;
                    case PaseoVisualStyle.Default:
                        control.VisualStyle = Janus.Windows.UI.VisualStyle.Default;
                        break;
                    default:
                        break;
                }
            }

            // Applies the same mapping to GridEX edit boxes, which use the GridEX VisualStyle enum
            // instead.
            if (sender is Janus.Windows.GridEX.EditControls.EditBox)
            {
                Janus.Windows.GridEX.EditControls.EditBox editBox = (Janus.Windows.GridEX.EditControls.EditBox)sender;

                switch (this.VisualStyle)
                {
                    case PaseoVisualStyle.Office2003:
                        editBox.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
                        break;
                    case PaseoVisualStyle.Standard:
                        editBox.VisualStyle = Janus.Windows.GridEX.VisualStyle.Standard;
                        break;
                    case PaseoVisualStyle.Default:
                        editBox.VisualStyle = Janus.Windows.GridEX.VisualStyle.Default;
                        break;
                    default:
                        break;
                }
            }
        }

        private void ComboStyleChanged(object sender, EventArgs e)
        {
            // For a combo box, Combo and Dropdown map to the matching Janus ComboStyle; other
            // values leave it unchanged.
            if (sender is Janus.Windows.EditControls.UIComboBox)
            {
                UIComboBox control = (UIComboBox)sender;

                switch (this.ComboStyle)
                {
                    case PaseoEditingStyle.Combo:
                        control.ComboStyle = Janus.Windows.EditControls.ComboStyle.Combo;
                        break;
                    case PaseoEditingStyle.Dropdown:
                        control.ComboStyle = Janus.Windows.EditControls.ComboStyle.Dropdown;
                        break;
                    default:
                        break;
                }
            }

            // For the integer up-down, the same editing style selects its UpDownStyle.
            if (sender is Janus.Windows.GridEX.EditControls.IntegerUpDown)
            {
                IntegerUpDown control = (IntegerUpDown)sender;

                switch (this.ComboStyle)
                {
                    case PaseoEditingStyle.Combo:
                        control.UpDownStyle = Janus.Windows.GridEX.UpDownStyle.Combo;
                        break;
                    case PaseoEditingStyle.Dropdown:
                        control.UpDownStyle = Janus.Windows.GridEX.UpDownStyle.Dropdown;
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
