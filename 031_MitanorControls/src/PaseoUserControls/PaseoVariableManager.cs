/*
 * Shows a scenario's variables in an editable list beside a scope tree, and lets the user create,
 * rename, retype, edit, copy, cut, paste, delete and filter them through a menu bar, a toolbar and
 * a context menu. The VariableList setter copies the given variables into variableList and
 * rebuilds the tree from the names of Loop and Treatment variables. Selecting a tree node runs
 * LoadVariables, which fills lvVariables from variableList, keeping only the node's scope and name
 * and the type chosen in the filter combo. Cell edits in lvVariables_OnUpdateCell change the row's
 * Variable and report a before-and-after pair through HasChanged. Command states are recomputed by
 * ControlMenusStates after selection changes, tree selection, editor exit and menu popups, and
 * uiCommandMgr_CommandClick routes every click by its Key. The constructor creates the columns and
 * the auto-arrange check box before InitializeTreeview selects the root node, because
 * LoadVariables reads both.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mitanor.Controls.CommonForms;
using Mitanor.Controls.ComboBox;
using Mitanor.Controls.ListView;
using Mitanor.Controls.Toolbox;
using Mitanor.MelnoRen.Cryptography;
using Mitanor.MelnoRen.Exceptions;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.ToolBox;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using PaseoException = Mitanor.MelnoRen.Exceptions.PaseoException;

namespace Mitanor.Controls.PaseoUserControls
{
    /// <summary>
    /// Contrôle utilisateur permettant la gestion des variables de PSP.
    /// </summary>
    [ToolboxBitmap(typeof(PaseoVariableManager), "VariableManager.png")]
    [Docking(DockingBehavior.Ask)]
    [DefaultEvent("Enter")]
    public partial class PaseoVariableManager : UserControl, IDisposable
    {
        #region Private constants

        /// <summary>
        /// Default for passwordChar and for the PasswordChar designer default. A Password value is
        /// shown as five copies of the mask character, whatever its real length.
        /// </summary>
        private const char DEFAULT_PASSWORD_CHAR = '*';
        /// <summary>
        /// Margin passed to every PaseoColumnHeader that FormatListview creates.
        /// </summary>
        private const int COLUMN_HEADER_MARGIN = 10;
        /// <summary>
        /// Position the value column takes when the name and type columns are both shown, since
        /// FormatListview adds columns in the order name 0, type 1, value 2.
        /// </summary>
        private const int VALUE_COLUMN_INDEX = 2;

        /// <summary>
        /// Index 8 of ilVariables, whose key InitializeComponent sets to "Constant". The hidden
        /// constants-count status panel uses the same index.
        /// </summary>
        private const int IMAGE_INDEX_CONSTANT = 8;
        /// <summary>
        /// Index 7 of ilVariables, keyed "Variable". CreateVariableItem gives every row this image,
        /// and the variables-count status panel uses it too.
        /// </summary>
        private const int IMAGE_INDEX_VARIABLE = 7;
        /// <summary>
        /// Extra pixels added to the measured caption width of the auto-arrange check box to leave
        /// room for the box itself. For example, a caption measuring 70 pixels gives a 90-pixel
        /// control.
        /// </summary>
        private const int SPACE_VALUE = 20;

        #endregion

        #region Public events

        /// <summary>
        /// Evènement déclenché suite à la copie d'une variable.
        /// </summary>
        public event VariableCopiedEventHandler OnVariableCopied;

        /// <summary>
        /// Evènement déclenché suite au collage des variables.
        /// </summary>
        public event VariableCopiedEventHandler AfterPasteVariable;

        /// <summary>
        /// Evènement déclenché avant le collage des variables.
        /// </summary>
        public event VariableCopiedEventHandler BeforePasteVariable;

        /// <summary>
        /// Evènement déclenché suite à la modification de variables.
        /// </summary>
        public event VariableChangedEventHandler HasChanged;

        #endregion

        #region Private variables

        /// <summary>
        /// Fore colour given to rows whose value changed in
        /// UpdateVariableValue(VariableCollection). It is Blue by default, and
        /// UseItemStyleForSubItems makes it colour the whole row.
        /// </summary>
        private Color changedVariableColor;
        /// <summary>
        /// Variables kept by the last copy or cut. Its Count decides whether paste is enabled, and
        /// PasteVariables re-adds each entry as a new Scenario variable.
        /// </summary>
        private VariableCollection copiedVariables;
        private bool allowAutoArrangeColumns;
        private bool allowContextMenu;
        /// <summary>
        /// When true, ControlPasteMenuState keeps paste enabled even when nothing has been copied.
        /// </summary>
        private bool alwaysEnablePasteMenu;
        /// <summary>
        /// Checked in uiCommandMgr_CommandClick before DeleteSelectedVariables runs. The delete
        /// command's enabled state is set by ControlMenusStates without reading it.
        /// </summary>
        private bool allowSuppressVariables;
        /// <summary>
        /// Column visibility flags read by FormatListview to build columns and by
        /// CreateVariableItem to add sub-items. Both use the same order, which keeps each sub-item
        /// under its own column.
        /// </summary>
        private bool showVariableNameColumn;
        private bool showDataTypeColumn;
        private bool showValueColumn;
        private bool showDescriptionColumn;     
        private char passwordChar;

        /// <summary>
        /// Gives the name each row shows through GetNewFileName and drops a name through
        /// RemoveFileName when a row is deleted. RemoveAll resets it whenever the list or the
        /// collection is reloaded.
        /// </summary>
        DuplicateFileNamesManager variableNamesIndexor;
        /// <summary>
        /// Counter for the default names of new variables. CreateNewVariable increments it before
        /// use, so the first new variable gets suffix 1. Nothing shown resets it, so numbering
        /// continues across reloads.
        /// </summary>
        private int newVariableNameLastIndex;

        /// <summary>
        /// Headers rebuilt by FormatListview. A field is only assigned while its column is shown,
        /// so a hidden column's field keeps its last instance, or null. Their Index values tell
        /// lvVariables_OnUpdateCell which column was edited.
        /// </summary>
        private PaseoColumnHeader pchVariableName;
        private PaseoColumnHeader pchDataType;
        private PaseoColumnHeader pchValue;
        private PaseoColumnHeader pchDescription;

        /// <summary>
        /// Current type filter. All keeps every type; any other value makes LoadVariables keep only
        /// variables of exactly that type.
        /// </summary>
        private PaseoCustomType varDataTypeFilter;

        private Mitanor.MelnoRen.Ressources.PaseoRessourcesManager resMgr;

        /// <summary>
        /// Type filter combo created in PopulateFilters and hosted by the mnuVariableTypeFilter
        /// toolbar command.
        /// </summary>
        private PaseoVariableTypes cbxVariableTypeFilter;

        /// <summary>
        /// Nodes rebuilt by InitializeTreeview: the root with Scenario scope and two folders with
        /// Treatment and Loop scope. selectedNode is whichever node tvScenario_AfterSelect last
        /// reported.
        /// </summary>
        private TreeNode loopsNode;
        private TreeNode scenarioNode;
        private TreeNode selectedNode;
        private TreeNode treatmentsNode;

        /// <summary>
        /// Created in PopulateFilters and hosted by mnuAutoArrangeColumns. While it is checked,
        /// LoadVariables and AutoArrangeColumns resize the columns to their content.
        /// </summary>
        private Janus.Windows.EditControls.UICheckBox chkAutoArrangeColumns;

        /// <summary>
        /// The control's own variable collection. ReadVariableCollection fills it, AddVariable
        /// grows it, DeleteVariable shrinks it, and UpdateVariableValue(VariableCollection)
        /// replaces it with a clone. LoadVariables filters it into the list.
        /// </summary>
        private VariableCollection variableList;

        /// <summary>
        /// Button of the last mouse press on the list, recorded by lvVariables_MouseDown.
        /// </summary>
        private MouseButtons lastMouseButton;      

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise une nouvelle instance de la classe PaseoVariableManager.
        /// </summary>
        public PaseoVariableManager()
        {
            // Must run first, because it creates TopRebar1, lvVariables, tvScenario, the image
            // lists and the commands that every later step touches.
            this.InitializeComponent();

            // This is a static Control property, so it turns off cross-thread call checks for
            // every control in the process, not only this one.
            CheckForIllegalCrossThreadCalls = false;
            // Sizes the rebar to the control's width at a height of 50, which is the two command
            // bars that InitializeComponent stacks, at 24 and 26 pixels.
            this.TopRebar1.Size = new Size(Width, 50);

            this.changedVariableColor = Color.Blue;
            this.allowAutoArrangeColumns = true;
            this.allowContextMenu = true;
            this.alwaysEnablePasteMenu = false;
            this.allowSuppressVariables = true;
            // resMgr has to exist before InitializeText, PopulateFilters, FormatListview and
            // InitializeTreeview, because all of them read resource strings.
            this.resMgr = new PaseoRessourcesManager();
            this.copiedVariables = new VariableCollection();
            this.passwordChar = DEFAULT_PASSWORD_CHAR;
            this.showVariableNameColumn = true;
            this.showDataTypeColumn = true;
            this.showValueColumn = true;
            this.showDescriptionColumn = true;
            this.variableNamesIndexor = new DuplicateFileNamesManager();
            // Must be set before PopulateFilters so the field and the combo both start on All.
            this.varDataTypeFilter = PaseoCustomType.All;            

            this.variableList = new VariableCollection();

            // The order matters. PopulateFilters creates chkAutoArrangeColumns and FormatListview
            // creates the headers, and LoadVariables reads both; they must exist before
            // InitializeTreeview makes the root the selected node.
            InitializeText();
            PopulateFilters();
            FormatListview();
            InitializeTreeview();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Obtient ou définit si la largeur des colonnes est calculée
        /// en fonction de leur contenu.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [DefaultValue(true)]
        [Description("Obtient ou définit si la largeur des colonnes est calculée en fonction de leur contenu.")]
        public bool AllowAutoArrangeColumns
        {
            get { return this.allowAutoArrangeColumns; }
            set
            {
                this.allowAutoArrangeColumns = value;

                // When auto-arrange is disallowed, the box is hidden and unchecked, so
                // LoadVariables and AutoArrangeColumns stop resizing columns. CreateNewVariable
                // still calls lvVariables.AutoArrangeColumns directly.
                this.chkAutoArrangeColumns.Visible = value;

                if (value)
                {
                    this.mnuAutoArrangeColumns.Visible = InheritableBoolean.True;
                }
                else
                {
                    this.mnuAutoArrangeColumns.Visible = InheritableBoolean.False;
                    this.chkAutoArrangeColumns.Checked = false;
                }
            }
        }

        /// <summary>
        /// Obtient ou définit si le menu contextuel est disponible.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [DefaultValue(true)]
        [Description("Obtient ou définit si le menu contextuel est disponible.")]
        public bool AllowContextMenu
        {
            get { return this.allowContextMenu; }
            // cmVariable_Popup reads this and closes the context menu when it is false.
            // ControlMenusStates also reads it and, when both bars are hidden, then leaves every
            // command disabled.
            set { this.allowContextMenu = value; }
        }

        /// <summary>
        /// Obtient ou définit si on peut supprimer des variables.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [DefaultValue(true)]
        [Description("Obtient ou définit si on peut supprimer des variables.")]
        public bool AllowSuppressVariables
        {
            get { return this.allowSuppressVariables; }
            set { this.allowSuppressVariables = value; }
        }

        /// <summary>
        /// Obtient ou définit si le menu coller est toujours actif.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [DefaultValue(false)]
        [Description("Obtient ou définit si le menu coller est toujours actif.")]
        public bool AlwaysEnablePasteMenu
        {
            get { return this.alwaysEnablePasteMenu; }
            set 
            {
                // Sets paste directly, but the next ControlPasteMenuState call recomputes it from
                // copiedVariables. With false and nothing copied paste stays off; once something
                // is copied it comes back on.
                this.alwaysEnablePasteMenu = value;

                if (value)
                {
                    this.mnuPaste.Enabled = InheritableBoolean.True;
                }
                else
                {
                    this.mnuPaste.Enabled = InheritableBoolean.False;
                }
            }
        }

        /// <summary>
        /// Obtient ou définit le style de bordure du contrôle.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [Description("Obtient ou définit le style de bordure du contrôle.")]
        public System.Windows.Forms.BorderStyle BorderStyle
        {
            // Delegates to the inner list, so only the list's border changes, not the user
            // control's.
            get { return this.lvVariables.BorderStyle; }
            set { this.lvVariables.BorderStyle = value; }
        }

        /// <summary>
        /// Obtient ou définit la couleur indiquant qu'une variable a été modifiée.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [Description("Obtient ou définit la couleur indiquant qu'une variable a été modifiée.")]
        public Color ChangedVariableColor
        {
            get { return this.changedVariableColor; }
            set { this.changedVariableColor = value; }
        }

        /// <summary>
        /// Définit si le controle fonctionne en mode éditable ou non.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [DefaultValue(true)]
        [Description("Définit si le controle fonctionne en mode éditable ou non.")]
        public bool EnableItemEdition
        {
            get { return this.lvVariables.EnableItemEdition; }
            set { this.lvVariables.EnableItemEdition = value; }
        }

        /// <summary>
        /// Obtient ou définit la couleur de fond du ListView.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [Description("Obtient ou définit la couleur de fond du ListView.")]
        public Color ListViewBackColor
        {
            get { return this.lvVariables.BackColor; }
            set { this.lvVariables.BackColor = value; }
        }     

        /// <summary>
        /// Obtient ou définit une valeur qui indique si plusieurs éléments
        /// peuvent être sélectionnés.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [DefaultValue(true)]
        [Description("Obtient ou définit une valeur qui indique si plusieurs éléments peuvent être sélectionnés.")]
        public bool MultiSelect
        {
            get { return this.lvVariables.MultiSelect; }
            set { this.lvVariables.MultiSelect = value; }
        }

        /// <summary>
        /// Obtient ou définit le caractère servant à masquer les caractères d'un mot de passe.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [DefaultValue(DEFAULT_PASSWORD_CHAR)]
        [Description("Obtient ou définit le caractère servant à masquer les caractères d'un mot de passe.")]
        public char PasswordChar
        {
            get { return this.passwordChar; }
            set { this.passwordChar = value; }
        }

        /// <summary>
        /// Obtient la liste des variables sélectionnées.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [Description("Obtient la liste des variables sélectionnées.")]
        [Browsable(false)]
        public VariableCollection SelectedVariables
        {
            get
            {
                // Builds a new collection on every read, in SelectedItems order. Adding to or
                // removing from it does not change the list's selection.
                VariableCollection vars = new VariableCollection();

                foreach (ListViewItem lvi in this.lvVariables.SelectedItems)
                {
                    vars.Add(ControlTools.GetVariableFromItem(lvi));
                }

                return vars;
            }
        }

        /// <summary>
        /// Obtient ou définit si la colonne des types de données de variables est affichée.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [DefaultValue(true)]
        [Description("Obtient ou définit si la colonne des types de données de variables est affichée.")]
        public bool ShowDataTypeColumn
        {
            get { return this.showDataTypeColumn; }
            set
            {
                // FormatListview rebuilds only the columns. Rows already shown keep their old
                // sub-items until the next LoadVariables recreates them with the new layout.
                this.showDataTypeColumn = value;

                FormatListview();
            }
        }

        /// <summary>
        /// Obtient ou définit si la colonne description est affichée.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [DefaultValue(true)]
        [Description("Obtient ou définit si la colonne description est affichée.")]
        public bool ShowDescriptionColumn
        {
            get { return this.showDescriptionColumn; }
            set
            {
                this.showDescriptionColumn = value;

                FormatListview();
            }
        }

        /// <summary>
        /// Obtient ou définit si la colonne des valeurs de variables est affichée.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [DefaultValue(true)]
        [Description("Obtient ou définit si la colonne des valeurs de variables est affichée.")]
        public bool ShowValueColumn
        {
            get { return this.showValueColumn; }
            set
            {
                this.showValueColumn = value;

                FormatListview();
            }
        }

        /// <summary>
        /// Obtient ou définit si la colonne des noms de variables est affichée.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [DefaultValue(true)]
        [Description("Obtient ou définit si la colonne des noms de variables est affichée.")]
        public bool ShowVariableNameColumn
        {
            get { return this.showVariableNameColumn; }
            set
            {
                this.showVariableNameColumn = value;

                FormatListview();
            }
        }

        /// <summary>
        /// Obtient ou définit si la barre de menu est affichée.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [DefaultValue(true)]
        [Description("Obtient ou définit si la barre de menu est affichée.")]
        public bool ShowMenuCommandBar
        {
            get { return this.jcbMenu.Visible; }
            set { this.jcbMenu.Visible = value; }
        }

        /// <summary>
        /// Obtient ou définit si l'arborescence des portées de variables est affichée.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [DefaultValue(true)]
        [Description("Obtient ou définit si l'arborescence des portées de variables est affichée.")]
        public bool ShowScopeNavigation
        {
            // Inverts the dock panel's Closed flag, so hiding scope navigation closes the tree
            // panel.
            get { return !uiPanelTreeview.Closed; }
            set { uiPanelTreeview.Closed = !value; }
        }

        /// <summary>
        /// Obtient ou définit si la barre d'outils standards est affichée.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [DefaultValue(true)]
        [Description("Obtient ou définit si la barre d'outils standards est affichée.")]
        public bool ShowStandardCommandBar
        {
            get { return this.jcbStandard.Visible; }
            set { this.jcbStandard.Visible = value; }
        }

        /// <summary>
        /// Obtient ou définit si la barre d'état est affichée.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [DefaultValue(true)]
        [Description("Obtient ou définit si la barre d'état est affichée.")]
        public bool ShowStatusBar
        {
            get { return this.uiStaBar.Visible; }
            set { this.uiStaBar.Visible = value; }
        }

        /// <summary>
        /// Obtient le nombre de variables contenues dans la liste
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [Description("Obtient le nombre de variables contenues dans la liste")]
        [Browsable(false)]
        public int VariableCount
        {
            // Counts rows in the list, which hold only the variables passing the current scope and
            // type filter, not the whole VariableList.
            get { return this.lvVariables.Items.Count; }
        }

        /// <summary>
        /// Obtient ou définit le filtre appliqué sur le type de données
        /// des variables.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [DefaultValue(PaseoCustomType.All)]
        [Description("Obtient ou définit le filtre appliqué sur le type de données des variables.")]
        public PaseoCustomType VariableDataTypeFilter
        {
            get { return this.varDataTypeFilter; }
            set
            {
                this.varDataTypeFilter = value;

                // The combo's Items are indexed by PaseoCustomType value, as in PopulateFilters.
                // cbxVariableFilters_SelectedItemChanged reloads the list whenever the combo
                // reports a new selection.
                this.cbxVariableTypeFilter.SelectedItem = this.cbxVariableTypeFilter.Items[value];
            }
        }

        /// <summary>
        /// Obtient ou définit la liste des variables copiées.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [Description("Obtient ou définit la liste des variables copiées.")]
        [Browsable(false)]
        public VariableCollection VariablesCopied
        {
            get { return this.copiedVariables; }
            // Replacing the reference changes what PasteVariables reads and what
            // ControlPasteMenuState counts. The paste command state itself is not updated until
            // that method next runs.
            set { this.copiedVariables = value; }
        }

        /// <summary>
        /// Obtient ou définit la liste des variables.
        /// </summary>
        [Category("PaseoVariableManager Parameters")]
        [Description("Obtient ou définit la liste des variables.")]
        [Browsable(false)]
        public VariableCollection VariableList
        {
            get { return this.variableList; }
            // Returns the internal collection itself, so changes made through it reach the control
            // without a reload of the list.
            set
            {                
                // Copies the entries into the existing variableList instead of keeping value, then
                // rebuilds the scope tree from it.
                ReadVariableCollection(value);
                LoadTreatmentsAndLoops();
            }
        }
        #endregion

        #region Private methods

        private void AddVariable(Variable newVar)
        {
            // Clearing the selection first makes the new row the only selected one, so rename and
            // the other selection-driven commands apply to it.
            DeselectAll();
            this.variableList.Add(newVar);
            ListViewItem newItem = CreateVariableItem(newVar);
            this.lvVariables.Items.Add(newItem);
            // A new row has no type image until DisplaySubItemsImages runs over the whole list
            // again.
            DisplaySubItemsImages();
            newItem.EnsureVisible();
            newItem.Selected = true;
        }

        private void ControlPasteMenuState()
        {
            // Paste is off only when nothing is copied and the override is off. For example, 0
            // copied with alwaysEnablePasteMenu false disables it, while 2 copied, or the flag
            // set, enables it.
            if (this.copiedVariables.Count == 0 &&
                !alwaysEnablePasteMenu)
            {
                this.mnuPaste.Enabled = InheritableBoolean.False;
            }
            else
            {
                this.mnuPaste.Enabled = InheritableBoolean.True;
            }
        }

        private void ControlMenusStates()
        {
            // With both bars hidden, all their commands are disabled through their base commands,
            // which the context menu shares by Key. The context menu commands are then re-enabled
            // if that menu is allowed; otherwise the method stops with everything disabled.
            if (this.jcbMenu.Visible == false &&
                this.jcbStandard.Visible == false)
            {
                SwapCommands(this.jcbMenu.Commands, InheritableBoolean.False);
                SwapCommands(this.jcbStandard.Commands, InheritableBoolean.False);

                if (allowContextMenu)
                {
                    SwapCommands(this.cmVariable.Commands, InheritableBoolean.True);
                }
                else
                {
                    return;
                }
            }
            else
            {
                // At least one bar is visible, so every bar command is enabled here before the
                // scope, selection and paste checks below narrow them.
                SwapCommands(this.jcbMenu.Commands, InheritableBoolean.True);
                SwapCommands(this.jcbStandard.Commands, InheritableBoolean.True);
            }

            if (selectedNode != null && selectedNode.Tag != null &&
                selectedNode.Tag is PaseoScope)
            {
                PaseoScope scope = (PaseoScope)selectedNode.Tag;
                // New variables are only allowed on the scenario node; process and loop nodes
                // carry the Treatment or Loop scope and disable the command.
                this.mnuNewVariable.Enabled = ControlTools.ConvertToInheritableBoolean(scope == PaseoScope.Scenario);
            }
            else
            {
                // No node with a scope is selected, so creating variables stays allowed.
                mnuNewVariable.Enabled = InheritableBoolean.True;
            }

            if (this.lvVariables.SelectedItems.Count == 0)
            {
                // With nothing selected, every command that acts on a selection is disabled.
                this.mnuCopy.Enabled = InheritableBoolean.False;
                this.mnuCopyValueToInitialization.Enabled = InheritableBoolean.False;
                this.mnuCut.Enabled = InheritableBoolean.False;
                this.mnuDeleteVariable.Enabled = InheritableBoolean.False;
                this.mnuInitVariable.Enabled = InheritableBoolean.False;
                this.mnuRenameVariable.Enabled = InheritableBoolean.False;
            }
            else if (this.lvVariables.SelectedItems.Count >= 1)
            {
                // Only the first selected row's ReadOnly flag is checked, and every selection
                // command follows it; rename also needs exactly one row. For example, three rows
                // with a writable first row enable copy, cut, delete and initialize, but not
                // rename.
                Variable currentVariable = ControlTools.GetVariableFromItem(this.lvVariables.SelectedItems[0]);

                this.mnuCopy.Enabled = ControlTools.ConvertToInheritableBoolean(!currentVariable.ReadOnly);
                this.mnuCopyValueToInitialization.Enabled = this.mnuCopy.Enabled;
                this.mnuCut.Enabled = this.mnuCopy.Enabled;
                this.mnuDeleteVariable.Enabled = this.mnuCopy.Enabled;
                this.mnuInitVariable.Enabled = this.mnuCopy.Enabled;
                this.mnuRenameVariable.Enabled = ControlTools.ConvertToInheritableBoolean(this.mnuCopy.Enabled == InheritableBoolean.True &&
                    this.lvVariables.SelectedItems.Count == 1);
            }

            // Runs last so that paste follows copiedVariables, even though SwapCommands may have
            // just enabled every bar command.
            ControlPasteMenuState();
        }

        private ListViewItem CreateVariableItem(Variable var)
        {
            // The row shows whatever name the indexor returns for var.Name. When the name column
            // is shown, that name is also written back into the Variable.
            string variableName = this.variableNamesIndexor.GetNewFileName(var.Name);
            
            string varValue = GetStringValueToDisplay(var);

            ListViewItem newItem = new ListViewItem(variableName);

            if (showVariableNameColumn)
            {
                var.Name = variableName;
            }

            if (showDataTypeColumn)
            {
                // The type text comes from a resource key built from the enum name, for example
                // "ScenarioDesigner.Variables.Types.Numeric" for a Numeric variable.
                newItem.SubItems.Add(resMgr.GetRessource("ScenarioDesigner.Variables.Types." + var.Type));
            }

            if (showValueColumn)
            {
                newItem.SubItems.Add(varValue);
            }

            if (showDescriptionColumn)
            {
                newItem.SubItems.Add(var.Description);
            }

            newItem.Font = this.lvVariables.Font;
            // Every row gets the "Variable" image. The per-type image goes on the type sub-item
            // through DisplaySubItemsImages.
            newItem.ImageIndex = IMAGE_INDEX_VARIABLE;
            newItem.Tag = var;
            // Lets the row's ForeColor apply to all its cells, which is how
            // UpdateVariableValue(VariableCollection) colours a changed row.
            newItem.UseItemStyleForSubItems = true;

            return newItem;
        }

        private void DeleteVariable(ListViewItem varItem)
        {
            // Removes the variable from the collection, the row from the list and its name from
            // the indexor, which keeps the three in step.
            this.variableList.Remove((Variable)varItem.Tag);
            this.lvVariables.Items.Remove(varItem);
            this.variableNamesIndexor.RemoveFileName(varItem.Text);
        }

        private void DisplaySubItemsImages()
        {
            // For each row, looks up the type name as a key in the list's image list and places
            // that image, with the type text, in the type column. For example, Numeric gives key
            // "Numeric" at index 2; a missing key yields -1.
            this.lvVariables.UseSubItemsImages = true;

            if (showDataTypeColumn)
            {
                for (int i = 0; i < this.lvVariables.Items.Count; i++)
                {
                    ListViewItem lvi = this.lvVariables.Items[i];
                    int imageIndex = this.lvVariables.SmallImageList.Images.IndexOfKey(ControlTools.GetVariableFromItem(lvi).Type.ToString());
                    // SubItems[1] holds the type text when the name column is shown, because
                    // CreateVariableItem adds it right after the name.
                    this.lvVariables.SetImageToSubItem(i, pchDataType.Index, lvi.SubItems[1].Text, imageIndex);
                }
            }
        }

        private void FormatListview()
        {
            // Clears and recreates the columns in the fixed order name, type, value, description,
            // skipping hidden ones. Each call creates new header objects, and rows are left
            // untouched.
            this.lvVariables.SmallImageList = ilVariables;
            this.lvVariables.ComboBoxItemsImageList = ilVariables;
            this.lvVariables.Columns.Clear();

            if (showVariableNameColumn)
            {
                pchVariableName = new PaseoColumnHeader(true, COLUMN_HEADER_MARGIN, PaseoEditingControlType.TextBox);
                pchVariableName.Text = resMgr.GetRessource("ScenarioDesigner.Variable.Name");
                pchVariableName.TextAlign = HorizontalAlignment.Left;
                this.lvVariables.Columns.Add(pchVariableName);
            }

            if (showDataTypeColumn)
            {
                // The type column uses the PaseoVariableType editor, so a type is picked from a
                // list. lvVariables_OnUpdateCell reads that choice from ComboBoxSelectedItem.
                pchDataType = new PaseoColumnHeader(true, COLUMN_HEADER_MARGIN, PaseoEditingControlType.PaseoVariableType);
                pchDataType.Text = resMgr.GetRessource("ScenarioDesigner.Variable.Type");
                pchDataType.TextAlign = HorizontalAlignment.Center;
                this.lvVariables.Columns.Add(pchDataType);
            }

            if (showValueColumn)
            {
                pchValue = new PaseoColumnHeader(true, COLUMN_HEADER_MARGIN, PaseoEditingControlType.TextBox);
                pchValue.Text = resMgr.GetRessource("ScenarioDesigner.Variable.Value");
                pchValue.TextAlign = HorizontalAlignment.Left;
                this.lvVariables.Columns.Add(pchValue);
            }

            if (showDescriptionColumn)
            {
                pchDescription = new PaseoColumnHeader(true, COLUMN_HEADER_MARGIN, PaseoEditingControlType.TextBox);
                pchDescription.Text = resMgr.GetRessource("ScenarioDesigner.Variable.Description");
                pchDescription.TextAlign = HorizontalAlignment.Left;
                this.lvVariables.Columns.Add(pchDescription);
            }
        }

        private int GetVariablesCount()
        {
            // Counts the rows now shown, which gives the same number as lvVariables.Items.Count,
            // so the status bar reports the filtered view rather than the whole collection.
            int count = 0;

            foreach (ListViewItem lvi in this.lvVariables.Items)
            {
                Variable var = ControlTools.GetVariableFromItem(lvi);
                count++;
            }

            return count;
        }

        private string GetStringValueToDisplay(Variable var)
        {
            string varValue = var.GetStringValue();

            // A Boolean goes through Convert.ToBoolean, so "false" or "FALSE" shows as "False",
            // and a string that is not a boolean throws FormatException. A password always shows
            // five mask characters, and other types show the stored string.
            switch (var.Type)
            {
                case PaseoCustomType.Boolean:
                    varValue = System.Convert.ToBoolean(var.GetStringValue()).ToString();
                    break;
                case PaseoCustomType.Password:
                    varValue = new string(passwordChar, 5);
                    break;
                default:
                    varValue = var.GetStringValue();
                    break;
            }

            return varValue;
        }

        private ListViewItem GetListViewItemByName(string name)
        {
            // Linear, case-sensitive search on row text that returns the first match, or null.
            // Only rows in the current filtered view can be found.
            foreach (ListViewItem lvi in this.lvVariables.Items)
            {
                if (lvi.Text.Equals(name))
                {
                    return lvi;
                }
            }

            return null;
        }

        private void InitializeText()
        {
            this.jcbStandard.Text = resMgr.GetRessource("ScenarioDesigner.Menus.CommandBarStandard");
            this.jcbMenu.Text = resMgr.GetRessource("ScenarioDesigner.Menus.CommandBarMenu");
            this.mnuAddConstant.Text = resMgr.GetRessource("ScenarioDesigner.Variables.Constant");
            this.mnuAddVariable.Text = resMgr.GetRessource("ScenarioDesigner.Variables.Variable");
            this.mnuClose.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Close");
            this.mnuCopy.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Copy");
            this.mnuCopyValueToInitialization.Text = resMgr.GetRessource("ScenarioDesigner.Menus.CopyValueToInitialization");
            this.mnuCut.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Cut");
            this.mnuDeleteVariable.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Delete");
            this.mnuEdit.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Edit");
            this.mnuInitVariable.Text = resMgr.GetRessource("ScenarioDesigner.Menus.InitializeSelectedVariables");
            this.mnuNewVariable.Text = resMgr.GetRessource("ScenarioDesigner.Menus.NewVariable");
            this.mnuPaste.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Paste");
            this.mnuRefresh.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Refresh");
            this.mnuRenameVariable.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Rename");
            this.mnuSelectAll.Text = resMgr.GetRessource("ScenarioDesigner.Menus.SelectAll");
            this.mnuVariable.Text = resMgr.GetRessource("ScenarioDesigner.Menus.Variable");
            this.mnuVariableFilter.Text = resMgr.GetRessource("ScenarioDesigner.Menus.VariableFilter");
            this.mnuVariableTypeFilter.Text = resMgr.GetRessource("ScenarioDesigner.Menus.VariableTypeFilter");
            // Each add-variable label joins two resources with a space: the generic word for a
            // variable, then the type name.
            this.mnuAddTextVariable.Text = string.Format("{0} {1}", resMgr.GetRessource("Common.Info.Variable"), resMgr.GetRessource("ScenarioDesigner.Variables.Types.Text"));
            this.mnuAddNumberVariable.Text = string.Format("{0} {1}", resMgr.GetRessource("Common.Info.Variable"), resMgr.GetRessource("ScenarioDesigner.Variables.Types.Numeric"));
            this.mnuAddBooleanVariable.Text = string.Format("{0} {1}", resMgr.GetRessource("Common.Info.Variable"), resMgr.GetRessource("ScenarioDesigner.Variables.Types.Boolean"));
            this.mnuAddPasswordVariable.Text = string.Format("{0} {1}", resMgr.GetRessource("Common.Info.Variable"), resMgr.GetRessource("ScenarioDesigner.Variables.Types.Password"));
            this.mnuAddDateVariable.Text = string.Format("{0} {1}", resMgr.GetRessource("Common.Info.Variable"), resMgr.GetRessource("ScenarioDesigner.Variables.Types.Date"));
            this.uiPanelTreeview.Text = resMgr.GetRessource("Controls.Scope");
            // Both status texts are format strings, filled with 0 here until UpdateVariableCount
            // supplies the real variable count.
            this.uiStaBar.Panels["pnlConstantsCount"].Text = string.Format(resMgr.GetRessource("ScenarioDesigner.Info.ConstantsNumber"), 0);
            this.uiStaBar.Panels["pnlVariablesCount"].Text = string.Format(resMgr.GetRessource("ScenarioDesigner.Info.VariablesNumber"), 0);

            ControlTools.PopulateCommandManagerToolTipText(this.uiCommandMgr);
        }

        private void LoadVariables()
        {
            // Does nothing until tvScenario_AfterSelect has reported a selected node.
            if(selectedNode == null)
            {
                return;
            }

            // The list panel's caption takes the selected node's text.
            this.uiPanelListview.Text = selectedNode.Text;
            // Names are forgotten before the rows are rebuilt, so CreateVariableItem starts from
            // an empty indexor for this view.
            this.variableNamesIndexor.RemoveAll();
            this.lvVariables.Items.Clear();
            // Ascending sorting while rows are added keeps them in name order. It is set back to
            // None at the end, and lvVariables_ColumnClick treats None like Ascending.
            this.lvVariables.Sorting = SortOrder.Ascending;

            if (this.variableList != null &&
                selectedNode.Tag != null && selectedNode.Tag is PaseoScope)
            {
                PaseoScope scope = (PaseoScope)selectedNode.Tag;
                VariableCollection scopedVariables = variableList.GetVariablesByScope(scope);

                foreach (Variable var in scopedVariables)
                {
                    bool add = true;

                    // The root and folder nodes are created without a Name, so they show every
                    // variable of their scope. Child nodes carry the extracted name and keep only
                    // matching variables, compared case-insensitively; for example, a Treatment
                    // child named "Proc1" keeps a Treatment variable whose extracted name is
                    // "PROC1".
                    if (selectedNode.Name.ToLower() != string.Empty)
                    {
                        string variableName = VariableExtractor.GetVariableName(var.Name).ToLower();
                        add = (variableName == selectedNode.Name.ToLower());
                    }
                    else
                    {
                        add = true;
                    }

                    if (varDataTypeFilter != PaseoCustomType.All)
                    {
                        // Types are compared as integers. With the filter on All this check is
                        // skipped.
                        add = add && (Convert.ToInt32(varDataTypeFilter) == Convert.ToInt32(var.Type));
                    }

                    if (add)
                    {
                        this.lvVariables.Items.Add(this.CreateVariableItem(var));
                    }
                }

                // The count update also raises HasChanged, so every reload notifies listeners even
                // when no variable changed.
                UpdateVariableCount();
                DisplaySubItemsImages();
                
                if (this.chkAutoArrangeColumns.Checked)
                {
                    this.lvVariables.AutoArrangeColumns();
                }
            }

            lvVariables.Sorting = SortOrder.None;
        }

        private void LoadTreatmentsAndLoops()
        {
            // Rebuilds the tree: a fresh root and folders, then one child under Loops or
            // Treatments for each distinct extracted name of a valid Loop or Treatment variable.
            // Scenario variables add no node.
            InitializeTreeview();

            // Sorts the control's own collection in place before building nodes, so children are
            // added in the order Sort gives.
            variableList.Sort();

            foreach (Variable var in this.variableList)
            {
                if (VariableExtractor.IsValidVariable(var.Name))
                {
                    TreeNode parentNode = null;
                    string imageKey = "Process";

                    switch (var.Scope)
                    {
                        case PaseoScope.Loop:
                            parentNode = this.loopsNode;
                            imageKey = "Loop";
                            break;
                        case PaseoScope.Treatment:
                            parentNode = this.treatmentsNode;
                            imageKey = "Process";
                            break;
                        default:
                            parentNode = null;
                            imageKey = "Process";
                            break;
                    }

                    string name = VariableExtractor.GetVariableName(var.Name);

                    // A variable whose extracted name is empty, or whose scope is neither Loop nor
                    // Treatment, adds no node.
                    if (parentNode != null && name != string.Empty)
                    {
                        TreeNode newNode = new TreeNode(name);
                        // Name equals Text, which lets ContainsKey skip a duplicate name and lets
                        // LoadVariables filter by that same name. The Tag carries the scope
                        // LoadVariables passes to GetVariablesByScope.
                        newNode.Name = newNode.Text;
                        newNode.ImageKey = imageKey;
                        newNode.SelectedImageKey = imageKey;
                        newNode.Tag = var.Scope;

                        if (!parentNode.Nodes.ContainsKey(newNode.Name))
                        {
                            parentNode.Nodes.Add(newNode);
                        }
                    }
                }
            }
        }

        private void InitializeTreeview()
        {
            // Removes the placeholder root from InitializeComponent and any nodes from a previous
            // load.
            this.tvScenario.Nodes.Clear();

            this.scenarioNode = new TreeNode(resMgr.GetRessource("Controls.VariableManager.RootNode"));
            this.scenarioNode.ImageKey = "Paseo";
            this.scenarioNode.SelectedImageKey = this.scenarioNode.ImageKey;
            this.scenarioNode.Tag = PaseoScope.Scenario;

            this.treatmentsNode = new TreeNode(resMgr.GetRessource("Controls.VariableManager.TreatmentNode"));
            this.treatmentsNode.ImageKey = "Folder";
            this.treatmentsNode.SelectedImageKey = "OpenFolder";
            this.treatmentsNode.Tag = PaseoScope.Treatment;

            // Cloned so the loops folder reuses the folder images. Its Text and Tag are then
            // replaced, the Tag going from Treatment to Loop.
            this.loopsNode = (TreeNode)this.treatmentsNode.Clone();
            this.loopsNode.Text = resMgr.GetRessource("Controls.VariableManager.LoopNode");
            this.loopsNode.Tag = PaseoScope.Loop;

            this.scenarioNode.Nodes.AddRange(new TreeNode[] { this.treatmentsNode, this.loopsNode });
            this.scenarioNode.Expand();
            this.tvScenario.Nodes.Add(this.scenarioNode);
            // The root becomes the starting view. selectedNode itself changes only when
            // tvScenario_AfterSelect runs.
            this.tvScenario.SelectedNode = this.scenarioNode;
        }

        private void PopulateFilters()
        {
            // The name filter command stays hidden, so only the type filter is offered.
            this.mnuVariableFilter.Visible = InheritableBoolean.False;

            cbxVariableTypeFilter = new PaseoVariableTypes();
            this.cbxVariableTypeFilter.ShowTheAllItem = true;
            this.cbxVariableTypeFilter.FillCombo();
            this.cbxVariableTypeFilter.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // All is selected before the handler is attached, so this first choice does not
            // trigger LoadVariables.
            this.cbxVariableTypeFilter.SelectedItem = this.cbxVariableTypeFilter.Items[PaseoCustomType.All];
            this.cbxVariableTypeFilter.SelectedItemChanged += new EventHandler(cbxVariableFilters_SelectedItemChanged);

            this.mnuVariableTypeFilter.Control = this.cbxVariableTypeFilter;
            this.mnuVariableTypeFilter.Control.Width = 150;

            this.chkAutoArrangeColumns = new Janus.Windows.EditControls.UICheckBox();
            this.chkAutoArrangeColumns.Name = "chkAutoArrangeColumns";
            this.chkAutoArrangeColumns.Text = resMgr.GetRessource("ScenarioDesigner.Info.AutoArrange");
            this.chkAutoArrangeColumns.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // Starts checked, so columns are auto-arranged unless the user or
            // AllowAutoArrangeColumns unchecks it.
            this.chkAutoArrangeColumns.Checked = true;
            this.chkAutoArrangeColumns.CheckedChanged += new EventHandler(chkAutoArrangeColumns_CheckedChanged);

            // Measures the caption in the control font and disposes the Graphics at once. The
            // check box width is that measure plus SPACE_VALUE.
            Graphics g = this.CreateGraphics();
            Size size = g.MeasureString(this.chkAutoArrangeColumns.Text, this.Font).ToSize();
            g.Dispose();

            this.mnuAutoArrangeColumns.Control = this.chkAutoArrangeColumns;
            this.mnuAutoArrangeColumns.Control.Width = size.Width + SPACE_VALUE;
        }

        private void PopulateBooleanColumnHeaderItemList(PaseoColumnHeader pch)
        {
            // Builds two choices whose texts are bool.FalseString and bool.TrueString ("False" and
            // "True") and whose values are the matching booleans. They serve as the value editor
            // for Boolean variables.
            Janus.Windows.EditControls.UIComboBoxItem[] comboBoxItems = new Janus.Windows.EditControls.UIComboBoxItem[2];
            comboBoxItems[0] = new Janus.Windows.EditControls.UIComboBoxItem(bool.FalseString, false);
            comboBoxItems[1] = new Janus.Windows.EditControls.UIComboBoxItem(bool.TrueString, true);

            pch.ItemList = comboBoxItems;
        }

        private void ReadVariableCollection(VariableCollection vc)
        {
            if (this.variableList == null)
            {
                this.variableList = new VariableCollection();
            }

            // A null collection is treated as empty, so setting VariableList to null clears all
            // variables.
            if (vc == null)
            {
                vc = new VariableCollection();
            }

            this.variableList.Clear();

            foreach (Variable var in vc)
            {
                this.variableList.Add(var);
            }

            // The name indexor is reset along with the collection, so names from the previous set
            // no longer count.
            this.variableNamesIndexor.RemoveAll();
        }

        private void SetColumnsControlType(Variable var)
        {
            // Editors are set on the headers, so they apply to whichever row is edited.
            // lvVariables_SelectedIndexChanged calls this on each single selection so the editors
            // follow the selected variable's type.
            if (var.ReadOnly)
            {
                foreach (PaseoColumnHeader pch in this.lvVariables.Columns)
                {
                    // A read-only variable leaves no column editable.
                    pch.EditingControlType = PaseoEditingControlType.None;
                }
            }
            else
            {
                PaseoEditingControlType controlType = PaseoEditingControlType.TextBox;

                switch (var.Type)
                {
                    case PaseoCustomType.Text:
                        controlType = PaseoEditingControlType.TextBox;
                        break;
                    case PaseoCustomType.Boolean:
                        controlType = PaseoEditingControlType.ComboBox;
                        break;
                    case PaseoCustomType.Date:
                        controlType = PaseoEditingControlType.DateTimePicker;
                        break;
                    case PaseoCustomType.Numeric:
                        controlType = PaseoEditingControlType.RealEditBox;
                        break;
                    case PaseoCustomType.Password:
                        controlType = PaseoEditingControlType.Password;
                        break;
                    default:
                        controlType = PaseoEditingControlType.TextBox;
                        break;
                }

                // Assigns all four headers: name and description keep text boxes and type keeps
                // its type picker. Only the value editor depends on the type.
                this.pchVariableName.EditingControlType = PaseoEditingControlType.TextBox;
                this.pchDataType.EditingControlType = PaseoEditingControlType.PaseoVariableType;
                this.pchValue.EditingControlType = controlType;
                this.pchDescription.EditingControlType = PaseoEditingControlType.TextBox;

                if (var.Type == PaseoCustomType.Boolean)
                {
                    // A Boolean value is edited through a combo with the False and True choices.
                    this.PopulateBooleanColumnHeaderItemList(pchValue);
                }
            }
        }

        private void SetDefaultValue(Variable var, int itemIndex)
        {
            // Resets a variable to the default of its new type after a type change. For example,
            // Numeric gives "0", Boolean gives "False", and Date gives the current date and time
            // in the current culture's format.
            object defaultValue = null;

            switch (var.Type)
            {
                case PaseoCustomType.Text:
                    defaultValue = string.Empty;
                    break;
                case PaseoCustomType.Numeric:
                    defaultValue = 0;
                    break;
                case PaseoCustomType.Boolean:
                    defaultValue = false;
                    break;
                case PaseoCustomType.Password:
                    defaultValue = string.Empty;
                    break;
                case PaseoCustomType.Date:
                    defaultValue = DateTime.Now;
                    break;
                default:
                    defaultValue = string.Empty;
                    break;
            }
            
            // The cell is updated only when the value column exists, but the Variable's value is
            // always set.
            if (showValueColumn)
            {
                this.lvVariables.Items[itemIndex].SubItems[pchValue.Index].Text = defaultValue.ToString();
            }
            var.Value = defaultValue.ToString();
        }

        private void SwapCommands(UICommandCollection commands, InheritableBoolean enable)
        {
            // Sets Enabled on each entry's base command, so every placement sharing that Key
            // changes too. The recursion reaches submenu entries such as those under
            // mnuNewVariable.
            foreach (UICommand uiCmd in commands)
            {
                uiCmd.BaseCommand.Enabled = enable;

                if (uiCmd.Commands.Count > 0)
                {
                    SwapCommands(uiCmd.Commands, enable);
                }
            }
        }

        private void UpdateVariableCount()
        {
            // Shows the number of rows in the current view, then raises HasChanged with empty
            // event data.
            uiStaBar.Panels["pnlVariablesCount"].Text = string.Format(resMgr.GetRessource("ScenarioDesigner.Info.VariablesNumber"), GetVariablesCount());

            if (HasChanged != null)
            {
                HasChanged(this, new VariableChangedEventArgs());
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Ajuste les colonnes en fonction de leur contenu.
        /// </summary>
        public void AutoArrangeColumns()
        {
            // Does nothing when the auto-arrange box is unchecked.
            if (chkAutoArrangeColumns.Checked)
            {
                this.lvVariables.AutoArrangeColumns();
            }
        }

        /// <summary>
        /// Vide la liste des variables et les nœuds de l'arborescence du scénario.
        /// </summary>
        public void Clear()
        {
            // Empties the rows and removes every child of the root, including the Treatments and
            // Loops folders. variableList is left as is, and the folders come back only through
            // InitializeTreeview, which LoadTreatmentsAndLoops calls.
            this.lvVariables.Items.Clear();
            this.scenarioNode.Nodes.Clear();
        }

        /// <summary>
        /// Effectue la copie de variables.
        /// </summary>
        /// <param name="cut">Détermine si l'on doit effectuer une copie ou un couper</param>
        /// <returns>Liste des variables copiées</returns>
        public VariableCollection CopySelectedVariables(bool cut)
        {
            // Each copy replaces the previous set. A cut also deletes the selected rows and their
            // variables from the collection.
            this.copiedVariables.Clear();

            foreach (ListViewItem lvi in this.lvVariables.Items)
            {
                if (lvi.Selected)
                {
                    this.copiedVariables.Add(ControlTools.GetVariableFromItem(lvi));

                    if (cut)
                    {
                        DeleteVariable(lvi);
                    }
                }
            }

            // Refreshes paste state and the count, then gives OnVariableCopied the same collection
            // that is returned and kept in VariablesCopied.
            ControlPasteMenuState();
            UpdateVariableCount();

            if (OnVariableCopied != null)
            {
                OnVariableCopied(this, new VariableCopiedEventArgs(this.copiedVariables));
            }

            return this.copiedVariables;
        }

        /// <summary>
        /// Demande confirmation puis recharge les variables si des variables sont sélectionnées.
        /// </summary>
        public void CopyValueToInitialization()
        {
            // Asks for confirmation. Only on Yes with at least one selected row is the view
            // reloaded through LoadVariables.
            string message = resMgr.GetRessource("ScenarioDesigner.Variables.ConfirmAction");

            DialogResult result = MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == DialogResult.Yes && lvVariables.SelectedItems.Count > 0)
            {
                foreach (ListViewItem lvi in this.lvVariables.Items)
                {
                    if (lvi.Selected)
                    {
                        Variable var = ControlTools.GetVariableFromItem(lvi);
                    }
                }

                this.LoadVariables();
            }
        }

        /// <summary>
        /// Création d'une nouvelle variable du type spécifié en paramètre.
        /// </summary>
        /// <param name="variableType">Type de la variable à créer.</param>
        public void CreateNewVariable(PaseoCustomType variableType)
        {
            Variable newVar = new Variable();
            // The default name is a resource text followed by the counter; with the counter at 2,
            // the next name ends in 3. CreateVariableItem may still change it through the indexor.
            newVar.Name = resMgr.GetRessource("ScenarioDesigner.Info.NewVariableName") + (++newVariableNameLastIndex);
            newVar.Type = variableType;
            // New variables always get Scenario scope, matching the rule that only the root node
            // allows creation.
            newVar.Scope = PaseoScope.Scenario;

            switch (variableType)
            {
                // All is a filter value, not a variable type, so it throws, as does any type not
                // listed here.
                case PaseoCustomType.All:
                    throw new VariableTypeMismatchException(newVar, variableType.ToString());
                case PaseoCustomType.Text:
                    newVar.Value = string.Empty;
                    break;
                case PaseoCustomType.Numeric:
                    newVar.Value = 0.ToString();
                    break;
                case PaseoCustomType.Boolean:
                    newVar.Value = "false";
                    break;
                case PaseoCustomType.Password:
                    // Even an empty password is stored through CryptographyManager.CryptPassword,
                    // the same way a typed value is stored in lvVariables_OnUpdateCell.
                    newVar.Value = CryptographyManager.CryptPassword(string.Empty);
                    break;
                case PaseoCustomType.Date:
                    newVar.Value = DateTime.Now.ToString();
                    break;
                case PaseoCustomType.System:
                    // System variables start with the name of the Standby status as their value.
                    newVar.Value = PaseoStatus.Standby.ToString();
                    break;
                default:
                    throw new VariableTypeMismatchException(newVar, variableType.ToString());
            }

            AddVariable(newVar);
            // Resizes the columns here regardless of the auto-arrange check box.
            this.lvVariables.AutoArrangeColumns();
            UpdateVariableCount();
            this.lvVariables.Focus();
        }

        /// <summary>
        /// Supprime les variables sélectionnées après confirmation.
        /// </summary>
        public void DeleteSelectedVariables()
        {
            string message = null;

            // The message is a plural text for several rows or a text naming the row for one. With
            // no selection the method returns without asking.
            if (this.lvVariables.SelectedItems.Count > 1)
            {
                message = resMgr.GetRessource("ScenarioDesigner.Variables.ConfirmSeveralDeletion");
            }
            else if (this.lvVariables.SelectedItems.Count == 1)
            {
                message = string.Format(resMgr.GetRessource("ScenarioDesigner.Variables.ConfirmOneDeletion"), this.lvVariables.SelectedItems[0].Text);
            }
            else
            {
                return;
            }

            DialogResult result = MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                foreach (ListViewItem lvi in this.lvVariables.Items)
                {
                    if (lvi.Selected)
                    {
                        DeleteVariable(lvi);
                    }
                }
                // Refreshes the count once after every selected row is removed, which also raises
                // HasChanged.
                UpdateVariableCount();
            }
        }

        /// <summary>
        /// Désélectionne tous les éléments de la listview.
        /// </summary>
        public void DeselectAll()
        {
            foreach (ListViewItem lvi in this.lvVariables.Items)
            {
                lvi.Selected = false;
            }
        }

        /// <summary>
        /// Demande confirmation de l'initialisation des variables sélectionnées puis recharge les variables.
        /// </summary>
        public void InitializeSelectedVariables()
        {
            string message = null;
            // Uses the same singular and plural message logic as deletion. On Yes the view is
            // reloaded from variableList.
            if (this.lvVariables.SelectedItems.Count > 1)
            {
                message = resMgr.GetRessource("ScenarioDesigner.Variables.ConfirmSeveralInitialization");
            }
            else if (this.lvVariables.SelectedItems.Count == 1)
            {
                message = string.Format(resMgr.GetRessource("ScenarioDesigner.Variables.ConfirmOneInitialization"), this.lvVariables.SelectedItems[0].Text);
            }
            else
            {
                return;
            }

            DialogResult result = MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == DialogResult.Yes && lvVariables.SelectedItems.Count > 0)
            {
                foreach (ListViewItem lvi in this.lvVariables.Items)
                {
                    if (lvi.Selected)
                    {
                        Variable var = ControlTools.GetVariableFromItem(lvi);
                    }
                }

                this.LoadVariables();
            }
        }

        /// <summary>
        /// Effectue le collage de variables précédemment copiées.
        /// </summary>
        public void PasteVariables()
        {
            // BeforePasteVariable and AfterPasteVariable both receive copiedVariables, on either
            // side of the additions.
            if (BeforePasteVariable != null)
            {
                BeforePasteVariable(this, new VariableCopiedEventArgs(this.copiedVariables));
            }

            foreach (Variable var in this.copiedVariables)
            {
                // Each copy becomes a new Variable built from its name, value and type with
                // Scenario scope, whatever its source scope. AddVariable selects each new row in
                // turn, so after pasting several only the last stays selected.
                Variable newVar = new Variable(var.Name, var.Value, var.Type, PaseoScope.Scenario);
                AddVariable(newVar);
            }

            // With nothing copied, only the events, the count update and focus happen.
            UpdateVariableCount();
            this.lvVariables.Focus();

            if (AfterPasteVariable != null)
            {
                AfterPasteVariable(this, new VariableCopiedEventArgs(this.copiedVariables));
            }
        }

        /// <summary>
        /// Effectue le chargement des variables en fonction de la portée et des options de filtre.
        /// </summary>
        public void RefreshVariables()
        {
            // Public entry to LoadVariables for the current node and type filter.
            LoadVariables();
        }

        /// <summary>
        /// Sélectionne toutes les variables.
        /// </summary>
        public void SelectAll()
        {
            foreach (ListViewItem lvi in this.lvVariables.Items)
            {
                lvi.Selected = true;
            }
            this.lvVariables.Focus();
        }

        /// <summary>
        /// Demande confirmation puis recharge les variables si des variables sont sélectionnées.
        /// </summary>
        public void ShiftSelectedVariables()
        {
            // Asks for confirmation and reloads on Yes with a selection. uiCommandMgr_CommandClick
            // calls it for the key "mnuShiftVariable".
            string message = resMgr.GetRessource("ScenarioDesigner.Variables.ConfirmAction");

            DialogResult result = MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == DialogResult.Yes && lvVariables.SelectedItems.Count > 0)
            {
                foreach (ListViewItem lvi in this.lvVariables.Items)
                {
                    if (lvi.Selected)
                    {
                        Variable var = ControlTools.GetVariableFromItem(lvi);
                    }
                }

                this.LoadVariables();
            }
        }

        /// <summary>
        /// Lance le processus de renommage d'une variable.
        /// </summary>
        public void StartVariableRenaming()
        {
            // Needs at least one selected row, since SelectedItems[0] throws on an empty
            // selection; the command handler calls it only with exactly one. Sub-item 0 is the
            // first column, the name when that column is shown.
            SubItemEventArgs e = new SubItemEventArgs(this.lvVariables.SelectedItems[0], 0);
            this.lvVariables.EditItem(e);
        }

        /// <summary>
        /// Met à jour la valeur d'une variable.
        /// </summary>
        /// <param name="var">Variable à mettre à jour.</param>
        public void UpdateVariableValue(Variable var)
        {
            // Does nothing while the value column is hidden or was never created. The row is found
            // by name in the current view, so a variable outside the filter is not updated, and
            // variableList is left as is.
            if (pchValue != null && showValueColumn)
            {
                ListViewItem lvi = GetListViewItemByName(var.Name);

                if (lvi != null)
                {
                    // Replaces the row's Variable without colouring the row or raising HasChanged.
                    lvi.SubItems[pchValue.Index].Text = GetStringValueToDisplay(var);
                    lvi.Tag = var;
                }
            }
        }

        /// <summary>
        /// Met à jour la valeur de plusieurs variables.
        /// </summary>
        /// <param name="variables">Collection de variables à mettre à jour.</param>
        public void UpdateVariableValue(VariableCollection variables)
        {
            if (pchValue != null && showValueColumn)
            {
                foreach (Variable newVar in variables)
                {
                    // System variables are skipped, and only rows whose stored string value
                    // differs are changed.
                    if (newVar.Type != PaseoCustomType.System)
                    {
                        ListViewItem lvi = GetListViewItemByName(newVar.Name);

                        if (lvi != null)
                        {
                            Variable oldVar = ControlTools.GetVariableFromItem(lvi);

                            if (newVar.GetStringValue() != oldVar.GetStringValue())
                            {
                                // A changed row gets the new text, the new Variable and the
                                // changed colour, and moves to the top. With rows A, B, C where
                                // only C changed, the order becomes C, A, B; several changed rows
                                // end up with the last one first.
                                lvi.SubItems[pchValue.Index].Text = GetStringValueToDisplay(newVar);
                                lvi.Tag = newVar;
                                lvi.ForeColor = changedVariableColor;
                                this.lvVariables.Items.Remove(lvi);
                                this.lvVariables.Items.Insert(0, lvi);
                            }
                        }
                    }
                }
            }

            // variableList is replaced by a clone of the input even when the value column is
            // hidden, so a collection taken earlier from VariableList is no longer the one the
            // control uses.
            variableList = (VariableCollection)variables.Clone();
        }

        #endregion

        #region Control events

        /// <summary>
        /// Traite l'évènement CheckedChanged de la case à cocher chkAutoArrangeColumns.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAutoArrangeColumns_CheckedChanged(object sender, EventArgs e)
        {
            // Only checking triggers a resize; unchecking keeps the current widths.
            if (this.chkAutoArrangeColumns.Checked)
            {
                this.lvVariables.AutoArrangeColumns();
            }
        }

        /// <summary>
        /// Traite l'évènement SelectedItemChanged du filtre de types de variables.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxVariableFilters_SelectedItemChanged(object sender, EventArgs e)
        {
            // Stores the new filter by casting the item's Value straight to PaseoCustomType, then
            // reloads the view.
            this.varDataTypeFilter = (PaseoCustomType)this.cbxVariableTypeFilter.SelectedItem.Value;
            LoadVariables();
        }

        /// <summary>
        /// Traite l'évènement Popup du menu contextuel cmVariable.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmVariable_Popup(object sender, EventArgs e)
        {
            // With the context menu disallowed, it is closed as it opens. Otherwise command states
            // are refreshed before it shows.
            if (this.allowContextMenu)
            {
                ControlMenusStates();
            }
            else
            {
                this.cmVariable.Close();
            }
        }

        /// <summary>
        /// Traite l'évènement ColumnClick du contrôle PaseoVariableManager.
        /// </summary>
        /// <param name="sender">L'objet spécifié comme expéditeur du gestionnaire d'évènement.</param>
        /// <param name="e">Un objet ColumnClickEventArgs qui contient les données d'évènement.</param>
        private void lvVariables_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Sorting acts as a toggle. The comparer is built with the current direction, None
            // counting as Ascending, and Sorting is then flipped, so consecutive clicks on any
            // column alternate the direction passed to ListViewItemComparer.
            switch (lvVariables.Sorting)
            {
                case SortOrder.None:
                case SortOrder.Ascending:
                    lvVariables.ListViewItemSorter = new ListViewItemComparer(e.Column, SortOrder.Ascending);
                    lvVariables.Sorting = SortOrder.Descending;
                    break;
                case SortOrder.Descending:
                    lvVariables.ListViewItemSorter = new ListViewItemComparer(e.Column, SortOrder.Descending);
                    lvVariables.Sorting = SortOrder.Ascending;
                    break;
            }

            // Images are reapplied after sorting because SetImageToSubItem addresses rows by index
            // and the rows have moved.
            DisplaySubItemsImages();
        }

        /// <summary>
        /// Traite l'évènement EditingControlEnter du contrôle PaseoVariableManager.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvVariables_EditingControlEnter(object sender, EventArgs e)
        {
            // While a cell editor is active, copy, cut, paste and delete are disabled, which also
            // turns off their Ctrl+C, Ctrl+X, Ctrl+V and Del shortcuts.
            // lvVariables_EditingControlLeave recomputes them.
            this.mnuCopy.Enabled = InheritableBoolean.False;
            this.mnuCut.Enabled = InheritableBoolean.False;
            this.mnuPaste.Enabled = InheritableBoolean.False;
            this.mnuDeleteVariable.Enabled = InheritableBoolean.False;
        }

        /// <summary>
        /// Traite l'évènement EditingControlLeave du contrôle PaseoVariableManager.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvVariables_EditingControlLeave(object sender, EventArgs e)
        {
            ControlMenusStates();
        }

        /// <summary>
        /// Traite l'évènement Leave du contrôle PaseoVariableManager.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvVariables_Leave(object sender, EventArgs e)
        {
            // Leaving the list clears the selection, so commands that act on a selection are
            // disabled at the next state refresh.
            DeselectAll();
        }

        /// <summary>
        /// Traite l'évènement MouseDown du contrôle PaseoVariableManager.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvVariables_MouseDown(object sender, MouseEventArgs e)
        {
            lastMouseButton = e.Button;
        }

        /// <summary>
        /// Traite l'évènement UpdateCell du contrôle PaseoVariableManager.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvVariables_OnUpdateCell(object sender, UpdateCellEventArgs e)
        {
            ListViewItem lvi = this.lvVariables.Items[e.ItemIndex];

            if (lvi != null)
            {
                // A clone is taken before any change and sent as the old state with the live
                // variable in HasChanged; the live variable is the one edited below.
                Variable varNew = (Variable)ControlTools.GetVariableFromItem(lvi).Clone();
                Variable var = ControlTools.GetVariableFromItem(lvi);

                if (e.SubItemIndex == pchVariableName.Index)
                {
                    try
                    {
                        // Names with forbidden characters raise InvalidNameException, which is
                        // caught below to cancel the edit and show the error.
                        if (RegExpTools.HasForbiddenCharacters(ExpressionValidation.Name, e.NewText))
                        {
                            throw new InvalidNameException();
                        }

                        // The number of variables in variableList already using the new name
                        // decides. Exactly one with a different row text is a clash, so the edit
                        // is cancelled with a warning; one with the same text leaves the name
                        // alone. Any other count, 0 included, renames through the indexor.
                        int varCount = variableList.GetVariablesCount(e.NewText);

                        if (varCount == 1)
                        {
                            if (lvi.Text != e.NewText)
                            {
                                MessageBox.Show(resMgr.GetRessource("Controls.VariableManager.VariableAlreadyExists"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                e.CancelEdit = true;
                            }
                        }
                        else
                        {
                            var.Name = variableNamesIndexor.GetNewFileName(e.NewText);
                        }
                    }
                    catch(InvalidNameException ex)
                    {
                        e.CancelEdit = true;
                        ExceptionBox.Show(ex);
                    }
                    catch (PaseoException ex)
                    {
                        e.CancelEdit = true;
                        ExceptionBox.Show(ex);
                    }
                    catch (Exception ex)
                    {
                        // Other exceptions are only written to the console, and the edit is not
                        // cancelled.
                        System.Console.WriteLine(ex.Message);
                    }
                }
                else if (e.SubItemIndex == pchDataType.Index)
                {
                    int selectedComboItemValue = e.ComboBoxSelectedItem;
                    // The type picker returns an integer, turned into a PaseoCustomType by parsing
                    // its decimal string with Enum.Parse, which accepts numeric strings.
                    PaseoCustomType newType = (PaseoCustomType)Enum.Parse(typeof(PaseoCustomType), selectedComboItemValue.ToString(), true);

                    // Only a real type change resets the image, the editors and the value. For
                    // example, Text to Numeric puts "0" in the value cell and a RealEditBox editor
                    // on the value column.
                    if (newType != var.Type)
                    {
                        var.Type = newType;
                        int imageIndex = this.lvVariables.SmallImageList.Images.IndexOfKey(newType.ToString());

                        if (e.ColumHeaderType == PaseoEditingControlType.PaseoVariableType)
                        {
                            this.lvVariables.SetImageToSubItem(e.ItemIndex, e.SubItemIndex, e.NewText, imageIndex);
                        }

                        SetColumnsControlType(var);
                        SetDefaultValue(var, e.ItemIndex);
                    }
                }
                else if (e.SubItemIndex == pchValue.Index)
                {
                    if (var.Type == PaseoCustomType.Password)
                    {
                        // The cell shows five mask characters, while the variable stores the
                        // encrypted form of the typed text.
                        lvi.SubItems[e.SubItemIndex].Text = new string(passwordChar, 5);
                        var.Value = CryptographyManager.CryptPassword(e.NewText);
                    }
                    else
                    {
                        var.Value = e.NewText;
                    }
                }
                else if (e.SubItemIndex == pchDescription.Index)
                {
                    var.Description = e.NewText;
                }

                // Focus returns to the edited row. HasChanged is then raised with the old clone
                // and the current variable, even when the edit was cancelled above.
                lvi.Focused = true;

                if (HasChanged != null)
                {
                    HasChanged(this, new VariableChangedEventArgs(varNew, var));
                }
            }
        }

        /// <summary>
        /// Traite l'évènement SelectedIndexChanged du contrôle PaseoVariableManager.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvVariables_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Editors are set only for a single selection with editing enabled, but menu states
            // are refreshed in every case.
            if (this.lvVariables.EnableItemEdition && this.lvVariables.SelectedItems.Count == 1)
            {
                ListViewItem lvi = this.lvVariables.SelectedItems[0];

                if (lvi != null)
                {
                    SetColumnsControlType(ControlTools.GetVariableFromItem(lvi));
                }
            }

            ControlMenusStates();
        }

        /// <summary>
        /// Traite l'évènement Enter du contrôle PaseoVariableManager.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PaseoVariableManager_Enter(object sender, EventArgs e)
        {
            // Entering the control recomputes paste from copiedVariables and
            // alwaysEnablePasteMenu.
            ControlPasteMenuState();
        }

        /// <summary>
        /// Traite l'évènement Leave du contrôle PaseoVariableManager.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PaseoVariableManager_Leave(object sender, EventArgs e)
        {
            // Leaving always disables paste, even with alwaysEnablePasteMenu set, until the next
            // Enter recomputes it.
            this.mnuPaste.Enabled = InheritableBoolean.False;
        }

        /// <summary>
        /// Traite l'évènement Load du contrôle PaseoVariableManager.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PaseoVariableManager_Load(object sender, EventArgs e)
        {
            // Sets the first command states, then gives focus to the scope tree.
            ControlMenusStates();
            this.ActiveControl = this.tvScenario;
        }

        /// <summary>
        /// Traite l'évènement AfterSelect du contrôle PaseoVariableManager.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvScenario_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // selectedNode is stored first because LoadVariables and ControlMenusStates both read
            // it.
            this.selectedNode = e.Node;
            this.LoadVariables();
            this.ControlMenusStates();
        }

        /// <summary>
        /// Traite l'évènement CommandClick du contrôle uiCommandMgr.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiCommandMgr_CommandClick(object sender, CommandEventArgs e)
        {
            // Commands are matched by Key, so every placement of one command arrives under the
            // same key; mnuCopy, mnuCopy1, mnuCopy2 and mnuCopy3 all arrive as "mnuCopy".
            switch (e.Command.Key)
            {
                case "mnuCopy":
                    CopySelectedVariables(false);
                    break;
                case "mnuCopyValueToInitialization":
                    CopyValueToInitialization();
                    break;
                case "mnuCut":
                    CopySelectedVariables(true);
                    break;
                case "mnuDeleteVariable":
                    // Deletion runs only when allowed, even if the delete command looks enabled.
                    if (AllowSuppressVariables)
                    {
                        DeleteSelectedVariables();
                    }
                    break;
                case "mnuInitVariable":
                    InitializeSelectedVariables();
                    break;
                case "mnuAddVariable":
                // The generic add and new-variable commands create a Text variable.
                case "mnuNewVariable":
                case "mnuAddTextVariable":
                    CreateNewVariable(PaseoCustomType.Text);
                    break;
                case "mnuAddNumberVariable":
                    CreateNewVariable(PaseoCustomType.Numeric);
                    break;
                case "mnuAddBooleanVariable":
                    CreateNewVariable(PaseoCustomType.Boolean);
                    break;
                case "mnuAddPasswordVariable":
                    CreateNewVariable(PaseoCustomType.Password);
                    break;
                case "mnuAddDateVariable":
                    CreateNewVariable(PaseoCustomType.Date);
                    break;
                case "mnuPasteVar":
                    PasteVariables();
                    break;
                case "mnuRenameVariable":
                    // Rename starts only with exactly one selected row, the condition
                    // StartVariableRenaming's SelectedItems[0] needs.
                    if (this.lvVariables.SelectedItems.Count == 1)
                    {
                        StartVariableRenaming();
                    }
                    break;
                case "mnuRefresh":
                    LoadVariables();
                    break;
                case "mnuSelectAll":
                    SelectAll();
                    break;
                case "mnuShiftVariable":
                    ShiftSelectedVariables();
                    break;
            }
        }

        private void uiCommandMgr_CommandPopup(object sender, CommandEventArgs e)
        {
            // Refreshes command states before a command popup opens, so its enabled flags match
            // the current selection and scope.
            ControlMenusStates();
        }
        #endregion        
    }
}
