/*
 * Dialog that shows and edits the properties of one flow node. The constructor fills the controls
 * from the node, choosing what to show by the node's runtime type name: a loop node gets two
 * conditions, a treatment node gets one condition plus a timeout and a critical flag. Edits stay
 * in the controls until the accept button is clicked. Only then are the formulas validated and
 * written back to the node. The operator drop-down and the reset button act on the shared
 * activeEditbox and formulaEdited state.
 */
using System.Windows.Forms;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
	/// <summary>
	/// Propriétés des noeuds
	/// </summary>
	public class frmNodeProperties : Mitanor.Controls.CommonForms.frmBase
	{
		/// <summary>
		/// Formula box that receives operators from the drop-down. It is set when either box gains
		/// focus or when the General tab is selected; while it is null, operator clicks do nothing.
		/// </summary>
		private Mitanor.Controls.EditBox.Advanced.SysarelAdvancedEditBox activeEditbox;

		/// <summary>
		/// Node being edited. It is changed only in btnAccept_Click, so cancelling leaves it
		/// untouched.
		/// </summary>
		private Mitanor.Controls.AddFlow.UniqueNode node;

		/// <summary>
		/// Whether the first formula was changed by hand. It starts from the node's Edited flag,
		/// becomes true on any text change, and is cleared by a reset; accept stores it back into
		/// the node.
		/// </summary>
		private bool formulaEdited;

		private Janus.Windows.UI.CommandBars.UICommand mnuEqual;

		private Janus.Windows.UI.CommandBars.UICommand mnuNotEqual;

		private Janus.Windows.UI.CommandBars.UICommand Separator1;

		private Janus.Windows.UI.CommandBars.UICommand mnuEqual1;

		private Janus.Windows.UI.CommandBars.UICommand mnuNotEqual1;

		private Janus.Windows.UI.CommandBars.UICommand mnuGreater1;

		private Janus.Windows.UI.CommandBars.UICommand mnuLesser1;

		private Janus.Windows.UI.CommandBars.UICommand mnuGreater;

		private Janus.Windows.UI.CommandBars.UICommand mnuLesser;

		private Janus.Windows.EditControls.UIGroupBox uiBackground;

		private Janus.Windows.UI.Dock.UIPanelManager uiPanelMgr;

		private Janus.Windows.UI.Tab.UITab uiTabProperties;

		private Janus.Windows.UI.Tab.UITabPage uiTabPageGeneral;

		private System.Windows.Forms.SplitContainer splitterGeneral;

		private Janus.Windows.EditControls.UIGroupBox gbxDescription;

		private System.Windows.Forms.Label lblImplementedValue;

		private System.Windows.Forms.Label lblImplemented;

		private System.Windows.Forms.PictureBox pbNodeIcon;

		private Janus.Windows.EditControls.UIGroupBox uiSeparator2;

		private System.Windows.Forms.Label lblIsTriggerValue;

		private System.Windows.Forms.Label lblIsTrigger;

		private System.Windows.Forms.Label lblTypeValue;

		private System.Windows.Forms.Label lblStatusValue;

		private System.Windows.Forms.Label lblType;

		private System.Windows.Forms.Label lblStatus;

		private System.Windows.Forms.SplitContainer splitterConditions;

		private Mitanor.Controls.EditBox.Advanced.SysarelAdvancedEditBox txtFormulaOne;

		private Mitanor.Controls.EditBox.Advanced.SysarelAdvancedEditBox txtFormulaTwo;

		private System.Windows.Forms.ToolStrip tsFormulaHelper;

		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

		private Janus.Windows.UI.Tab.UITabPage uiTabPageDescription;

		private System.Windows.Forms.Label lblDescription;

		private Janus.Windows.GridEX.EditControls.EditBox txtDescription;

		private Janus.Windows.UI.Tab.UITabPage uiTabPageAdvanced;

		private Janus.Windows.EditControls.UIGroupBox uiSeparator1;

		private Janus.Windows.EditControls.UICheckBox chkCritical;

		private System.Windows.Forms.Label lblAttributes;

		private Janus.Windows.EditControls.UIGroupBox gbxTimeout;

		private Mitanor.Controls.EditBox.Timeout.PaseoTimeoutBox treatmentTimeout;

		private System.Windows.Forms.ToolStripButton tsbResetFormula;

		private System.Windows.Forms.ToolStripSeparator toolStripSeparator0;

		private System.Windows.Forms.ToolStripDropDownButton tsddbOperators;

		private System.Windows.Forms.ToolStripMenuItem itmPlus;

		private System.Windows.Forms.ToolStripMenuItem itmMinus;

		private System.Windows.Forms.ToolStripMenuItem itmMultiply;

		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

		private System.Windows.Forms.ToolStripMenuItem itmEqual;

		private System.Windows.Forms.ToolStripMenuItem itmNotEqual;

		private System.Windows.Forms.ToolStripMenuItem itmDivide;

		private System.Windows.Forms.ToolStripMenuItem itmModulo;

		private System.Windows.Forms.ToolStripMenuItem itmLesserOrEqual;

		private System.Windows.Forms.ToolStripMenuItem itmLesser;

		private System.Windows.Forms.ToolStripMenuItem itmGreater;

		private System.Windows.Forms.ToolStripMenuItem itmGreaterOrEqual;

		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;

		private System.Windows.Forms.ToolStripMenuItem itmAnd;

		private System.Windows.Forms.ToolStripMenuItem itmOr;

		/// <summary>
		/// Designer container released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Première formule retournée
		/// </summary>
		public string FirstFormula
		{
			get
			{
				// Returns the live, possibly unvalidated text of the first box, not the formula
				// stored on the node.
				return this.txtFormulaOne.Text;
			}
		}

		/// <summary>
		/// Seconde formule retournée
		/// </summary>
		public string SecondFormula
		{
			get
			{
				// For treatment nodes the second box is hidden and never loaded, so this text does
				// not come from the node.
				return this.txtFormulaTwo.Text;
			}
		}

		/// <summary>
		/// Initialisation de l'IHM
		/// </summary>
		/// <param name="scenarioID">nom du scénario</param>
		/// <param name="node">Le noeud sélectionné</param>
		public frmNodeProperties(string scenarioID, Mitanor.Controls.AddFlow.UniqueNode node)
		{
			// Order matters: the controls must exist before they are configured, and node must be
			// assigned before InitializeText and LoadProperties read it.
			this.InitializeComponent();

			this.txtFormulaOne.ScenarioName = scenarioID;
			this.txtFormulaOne.DetectNewVariables = false;

			this.txtFormulaTwo.ScenarioName = scenarioID;
			this.txtFormulaTwo.DetectNewVariables = false;

			this.node = node;
			this.InitializeText();
			this.LoadProperties();

			// Subscribed only after LoadProperties, so loading the stored formula does not fire
			// the handler and turn the node's Edited flag into true.
			this.txtFormulaOne.TextChanged += new System.EventHandler(this.txtFormulaOne_TextChanged);
		}

		/// <summary>
		/// Initialisation des textes
		/// </summary>
		private void InitializeText()
		{
			// The localized title is a format string whose {0} receives the node text.
			this.Text = string.Format(resMgr.GetRessource("ScenarioDesigner.Info.ScenarioProperties"), this.node.Text);
			this.uiTabPageGeneral.Text = resMgr.GetRessource("ScenarioDesigner.Info.General");
			this.uiTabPageDescription.Text = resMgr.GetRessource("ScenarioDesigner.Info.Description");
			this.uiTabPageAdvanced.Text = resMgr.GetRessource("ScenarioDesigner.Info.Advanced");

			this.tsFormulaHelper.Text = resMgr.GetRessource("ScenarioDesigner.Info.Operators");
			this.tsbResetFormula.Text = resMgr.GetRessource("ScenarioDesigner.Menus.ResetFormula");

			this.lblStatus.Text = resMgr.GetRessource("ScenarioDesigner.Info.Status");
			this.lblType.Text = resMgr.GetRessource("ScenarioDesigner.Info.Treatment.Type");
			this.lblIsTrigger.Text = resMgr.GetRessource("ScenarioDesigner.Info.IsTrigger");
			this.lblImplemented.Text = resMgr.GetRessource("ScenarioDesigner.Info.Implemented");
			this.lblAttributes.Text = resMgr.GetRessource("ScenarioDesigner.Info.Attributes");
			this.chkCritical.Text = resMgr.GetRessource("ScenarioDesigner.Info.Critical");
			this.lblDescription.Text = this.uiTabPageDescription.Text;
			this.treatmentTimeout.ValueLabel = resMgr.GetRessource("ScenarioDesigner.Info.Delay");
			this.treatmentTimeout.UnitLabel = resMgr.GetRessource("ScenarioDesigner.Info.TimeUnit");
			this.gbxTimeout.Text = resMgr.GetRessource("ScenarioDesigner.Info.TreatementTimeout");

			// Colons are appended only after the localized texts are in place, so they end up
			// after the translated wording.
			this.lblStatus.Text = Mitanor.Controls.Toolbox.ControlTools.AddColon(this.lblStatus.Text);
			this.lblType.Text = Mitanor.Controls.Toolbox.ControlTools.AddColon(this.lblType.Text);
			this.lblIsTrigger.Text = Mitanor.Controls.Toolbox.ControlTools.AddColon(this.lblIsTrigger.Text);
			this.lblAttributes.Text = Mitanor.Controls.Toolbox.ControlTools.AddColon(this.lblAttributes.Text);
			this.lblImplemented.Text = Mitanor.Controls.Toolbox.ControlTools.AddColon(this.lblImplemented.Text);
			this.lblDescription.Text = Mitanor.Controls.Toolbox.ControlTools.AddColon(this.lblDescription.Text);
		}

		/// <summary>
		/// Charge les propriétés du noeud
		/// </summary>
		private void LoadProperties()
		{
			this.txtDescription.Text = this.node.Description;
			this.pbNodeIcon.Image = this.node.Image;
			// Compares the exact runtime type name. A subclass of either type, or any other node
			// type, matches no case and keeps designer placeholders such as "<Status Value>".
			switch (this.node.GetType().Name)
			{
				case "LoopNode":
					Mitanor.Controls.AddFlow.LoopNode loopNode = (Mitanor.Controls.AddFlow.LoopNode)this.node;
					// The resource key is built from the status enum name; a status named X looks
					// up "PaseoStatus.X".
					this.lblStatusValue.Text = resMgr.GetRessource(string.Format("PaseoStatus.{0}", loopNode.Status.ToString()));
					this.lblTypeValue.Text = resMgr.GetRessource("ScenarioDesigner.Error.Undefined");
					this.lblIsTriggerValue.Text = resMgr.GetRessource("ScenarioDesigner.Error.Undefined");
					this.lblImplementedValue.Text = resMgr.GetRessource("ScenarioDesigner.Error.Undefined");
					// Loop nodes carry no critical flag or timeout, so these controls are cleared
					// or disabled rather than hidden.
					this.chkCritical.Checked = false;
					this.chkCritical.Enabled = false;
					this.txtFormulaOne.LabelText = resMgr.GetRessource("ScenarioDesigner.TriggerCondition");
					this.txtFormulaTwo.LabelText = resMgr.GetRessource("ScenarioDesigner.RepeatCondition");
					this.txtFormulaOne.Text = ((Mitanor.Controls.AddFlow.LoopNode)this.node).TriggerCondition.Formula;
					// Places the caret at the end so operator insertion appends by default.
					this.txtFormulaOne.SelectionStart = this.txtFormulaOne.Text.Length;
					this.txtFormulaTwo.Text = ((Mitanor.Controls.AddFlow.LoopNode)this.node).RepeatCondition.Formula;
					this.txtFormulaTwo.SelectionStart = this.txtFormulaTwo.Text.Length;
					this.treatmentTimeout.Enabled = false;
					// Only the trigger condition's Edited flag is tracked; accept always sets the
					// repeat condition's flag to false.
					this.formulaEdited = ((Mitanor.Controls.AddFlow.LoopNode)this.node).TriggerCondition.Edited;
					break;

				case "TreatmentNode":
					Mitanor.Controls.AddFlow.TreatmentNode treatmentNode = (Mitanor.Controls.AddFlow.TreatmentNode)this.node;
					this.lblStatusValue.Text = resMgr.GetRessource(string.Format("PaseoStatus.{0}", treatmentNode.Status.ToString()));
					this.lblImplementedValue.Text = Mitanor.Controls.Toolbox.ControlTools.ConvertToYesNo(treatmentNode.Validated);
					this.lblIsTriggerValue.Text = Mitanor.Controls.Toolbox.ControlTools.ConvertToYesNo(treatmentNode.IsTrigger);
					this.chkCritical.Checked = treatmentNode.Critical;
					this.txtFormulaOne.LabelText = resMgr.GetRessource("ScenarioDesigner.TreatementCondition");
					this.txtFormulaOne.Text = ((Mitanor.Controls.AddFlow.TreatmentNode)this.node).Condition.Formula;
					this.txtFormulaOne.SelectionStart = this.txtFormulaOne.Text.Length;
					// The timeout control accepts 0 to 99999 with at most five characters.
					this.treatmentTimeout.Value = System.Convert.ToInt32(treatmentNode.TimeOut.DelayValue);
					this.treatmentTimeout.Unit = treatmentNode.TimeOut.DelayUnit;
					this.formulaEdited = ((Mitanor.Controls.AddFlow.TreatmentNode)this.node).Condition.Edited;
					try
					{
						// If the lookup or the cast throws, the catch shows the raw code instead.
						// If it returns null, the label keeps its "<Type Value>" placeholder.
						Mitanor.MelnoRen.Catalog.CatalogEntry catalogEntry = (Mitanor.MelnoRen.Catalog.CatalogEntry)Program.WrappersManager.CatalogManager.Catalog[treatmentNode.Code];
						if (catalogEntry != null)
						{
							string titre = catalogEntry.GetLocalizedTitle();
							this.lblTypeValue.Text = titre;
						}
					}
					catch (System.Exception e)
					{
						System.Console.WriteLine(e.Message);
						this.lblTypeValue.Text = treatmentNode.Code.ToString();
					}
					// Collapsing the second panel gives the single treatment condition the whole
					// area.
					this.splitterConditions.Panel2Collapsed = true;
					break;
			}
		}

		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing">Détermine si les ressources managées doivent être disposées</param>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit dispose, not from a finalizer.
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Confirme les actions et charge les propriétés
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Evènement</param>
		public override void btnAccept_Click(object sender, System.EventArgs e)
		{
			// The first formula is validated for every node type. Later steps combine this result
			// with the repeat-formula check.
			bool resultat = this.txtFormulaOne.ValidExpression();
			if (this.node is Mitanor.Controls.AddFlow.LoopNode)
			{
				// An empty repeat formula stops the accept before validation and before any write,
				// so nothing is saved.
				if (this.txtFormulaTwo.Text == string.Empty)
				{
					string message = string.Format(resMgr.GetRessource("ScenarioDesigner.Validation.LoopRepeatFormulaInvalid"), this.node.Text);
					System.Windows.Forms.MessageBox.Show(
						message,
						System.Windows.Forms.Application.ProductName,
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error);
					return;
				}
				else
				{
					// Short-circuit: if the first formula is invalid, the second is not validated.
					resultat = resultat && this.txtFormulaTwo.ValidExpression();
				}
			}

			// When validation fails, nothing is written and the base accept handler is not
			// reached.
			if (resultat)
			{
				// The description is written back for every node type, including types that
				// LoadProperties does not handle.
				this.node.Description = this.txtDescription.Text;
				if (this.node is Mitanor.Controls.AddFlow.TreatmentNode)
				{
					Mitanor.Controls.AddFlow.TreatmentNode treatmentNode = (Mitanor.Controls.AddFlow.TreatmentNode)this.node;
					treatmentNode.Critical = this.chkCritical.Checked;
					treatmentNode.Condition.Formula = this.txtFormulaOne.Text;
					// Keeps the hand-edited state so later automatic recomputation can tell
					// whether the user changed the formula.
					treatmentNode.Condition.Edited = this.formulaEdited;
					treatmentNode.TimeOut.DelayValue = this.treatmentTimeout.Value;
					treatmentNode.TimeOut.DelayUnit = this.treatmentTimeout.Unit;
				}
				else if (this.node is Mitanor.Controls.AddFlow.LoopNode)
				{
					Mitanor.Controls.AddFlow.LoopNode loopNode = (Mitanor.Controls.AddFlow.LoopNode)this.node;
					loopNode.TriggerCondition.Formula = this.txtFormulaOne.Text;
					loopNode.RepeatCondition.Formula = this.txtFormulaTwo.Text;
					loopNode.TriggerCondition.Edited = this.formulaEdited;
					// The repeat condition is always marked as not edited, whatever the user
					// typed.
					loopNode.RepeatCondition.Edited = false;
				}

				// Called only after the node has been updated, so the base handler sees the final
				// values.
				base.btnAccept_Click(sender, e);
			}
		}

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez
		/// pas le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNodeProperties));
			this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuEqual1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEqual");
			this.mnuNotEqual1 = new Janus.Windows.UI.CommandBars.UICommand("mnuNotEqual");
			this.mnuGreater1 = new Janus.Windows.UI.CommandBars.UICommand("mnuGreater");
			this.mnuLesser1 = new Janus.Windows.UI.CommandBars.UICommand("mnuLesser");
			this.mnuEqual = new Janus.Windows.UI.CommandBars.UICommand("mnuEqual");
			this.mnuNotEqual = new Janus.Windows.UI.CommandBars.UICommand("mnuNotEqual");
			this.mnuGreater = new Janus.Windows.UI.CommandBars.UICommand("mnuGreater");
			this.mnuLesser = new Janus.Windows.UI.CommandBars.UICommand("mnuLesser");
			this.uiBackground = new Janus.Windows.EditControls.UIGroupBox();
			this.uiTabProperties = new Janus.Windows.UI.Tab.UITab();
			this.uiTabPageGeneral = new Janus.Windows.UI.Tab.UITabPage();
			this.splitterGeneral = new System.Windows.Forms.SplitContainer();
			this.gbxDescription = new Janus.Windows.EditControls.UIGroupBox();
			this.lblImplementedValue = new System.Windows.Forms.Label();
			this.lblImplemented = new System.Windows.Forms.Label();
			this.pbNodeIcon = new System.Windows.Forms.PictureBox();
			this.uiSeparator2 = new Janus.Windows.EditControls.UIGroupBox();
			this.lblIsTriggerValue = new System.Windows.Forms.Label();
			this.lblIsTrigger = new System.Windows.Forms.Label();
			this.lblTypeValue = new System.Windows.Forms.Label();
			this.lblStatusValue = new System.Windows.Forms.Label();
			this.lblType = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.splitterConditions = new System.Windows.Forms.SplitContainer();
			this.txtFormulaOne = new Mitanor.Controls.EditBox.Advanced.SysarelAdvancedEditBox();
			this.txtFormulaTwo = new Mitanor.Controls.EditBox.Advanced.SysarelAdvancedEditBox();
			this.tsFormulaHelper = new System.Windows.Forms.ToolStrip();
			this.toolStripSeparator0 = new System.Windows.Forms.ToolStripSeparator();
			this.tsddbOperators = new System.Windows.Forms.ToolStripDropDownButton();
			this.itmPlus = new System.Windows.Forms.ToolStripMenuItem();
			this.itmMinus = new System.Windows.Forms.ToolStripMenuItem();
			this.itmMultiply = new System.Windows.Forms.ToolStripMenuItem();
			this.itmDivide = new System.Windows.Forms.ToolStripMenuItem();
			this.itmModulo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.itmEqual = new System.Windows.Forms.ToolStripMenuItem();
			this.itmNotEqual = new System.Windows.Forms.ToolStripMenuItem();
			this.itmLesserOrEqual = new System.Windows.Forms.ToolStripMenuItem();
			this.itmLesser = new System.Windows.Forms.ToolStripMenuItem();
			this.itmGreater = new System.Windows.Forms.ToolStripMenuItem();
			this.itmGreaterOrEqual = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.itmAnd = new System.Windows.Forms.ToolStripMenuItem();
			this.itmOr = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbResetFormula = new System.Windows.Forms.ToolStripButton();
			this.uiTabPageDescription = new Janus.Windows.UI.Tab.UITabPage();
			this.lblDescription = new System.Windows.Forms.Label();
			this.txtDescription = new Janus.Windows.GridEX.EditControls.EditBox();
			this.uiTabPageAdvanced = new Janus.Windows.UI.Tab.UITabPage();
			this.uiSeparator1 = new Janus.Windows.EditControls.UIGroupBox();
			this.chkCritical = new Janus.Windows.EditControls.UICheckBox();
			this.lblAttributes = new System.Windows.Forms.Label();
			this.gbxTimeout = new Janus.Windows.EditControls.UIGroupBox();
			this.treatmentTimeout = new Mitanor.Controls.EditBox.Timeout.PaseoTimeoutBox();
			this.uiPanelMgr = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
			((System.ComponentModel.ISupportInitialize)(this.uiBackground)).BeginInit();
			this.uiBackground.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiTabProperties)).BeginInit();
			this.uiTabProperties.SuspendLayout();
			this.uiTabPageGeneral.SuspendLayout();
			this.splitterGeneral.Panel1.SuspendLayout();
			this.splitterGeneral.Panel2.SuspendLayout();
			this.splitterGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gbxDescription)).BeginInit();
			this.gbxDescription.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbNodeIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiSeparator2)).BeginInit();
			this.splitterConditions.Panel1.SuspendLayout();
			this.splitterConditions.Panel2.SuspendLayout();
			this.splitterConditions.SuspendLayout();
			this.tsFormulaHelper.SuspendLayout();
			this.uiTabPageDescription.SuspendLayout();
			this.uiTabPageAdvanced.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiSeparator1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gbxTimeout)).BeginInit();
			this.gbxTimeout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelMgr)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(373, 464);
			// 
			// btnAccept
			// 
			this.btnAccept.Location = new System.Drawing.Point(277, 464);
			// 
			// Separator1
			// 
			this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator1.Key = "Separator";
			this.Separator1.Name = "Separator1";
			// 
			// mnuEqual1
			// 
			this.mnuEqual1.Key = "mnuEqual";
			this.mnuEqual1.Name = "mnuEqual1";
			// 
			// mnuNotEqual1
			// 
			this.mnuNotEqual1.Key = "mnuNotEqual";
			this.mnuNotEqual1.Name = "mnuNotEqual1";
			// 
			// mnuGreater1
			// 
			this.mnuGreater1.Key = "mnuGreater";
			this.mnuGreater1.Name = "mnuGreater1";
			// 
			// mnuLesser1
			// 
			this.mnuLesser1.Key = "mnuLesser";
			this.mnuLesser1.Name = "mnuLesser1";
			// 
			// mnuEqual
			// 
			this.mnuEqual.Key = "mnuEqual";
			this.mnuEqual.Name = "mnuEqual";
			this.mnuEqual.Text = "=";
			// 
			// mnuNotEqual
			// 
			this.mnuNotEqual.Key = "mnuNotEqual";
			this.mnuNotEqual.Name = "mnuNotEqual";
			this.mnuNotEqual.Text = "!";
			// 
			// mnuGreater
			// 
			this.mnuGreater.Key = "mnuGreater";
			this.mnuGreater.Name = "mnuGreater";
			this.mnuGreater.Text = ">";
			// 
			// mnuLesser
			// 
			this.mnuLesser.Key = "mnuLesser";
			this.mnuLesser.Name = "mnuLesser";
			this.mnuLesser.Text = "<";
			// 
			// uiBackground
			// 
			this.uiBackground.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.ControlPanel;
			this.uiBackground.Controls.Add(this.uiTabProperties);
			this.uiBackground.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uiBackground.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
			this.uiBackground.Location = new System.Drawing.Point(0, 0);
			this.uiBackground.Name = "uiBackground";
			this.uiBackground.Size = new System.Drawing.Size(465, 497);
			this.uiBackground.TabIndex = 21;
			this.uiBackground.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// uiTabProperties
			// 
			this.uiTabProperties.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.uiTabProperties.Controls.Add(this.uiTabPageGeneral);
			this.uiTabProperties.Controls.Add(this.uiTabPageDescription);
			this.uiTabProperties.Controls.Add(this.uiTabPageAdvanced);
			this.uiTabProperties.Location = new System.Drawing.Point(0, 0);
			this.uiTabProperties.Name = "uiTabProperties";
			this.uiTabProperties.ShowFocusRectangle = false;
			this.uiTabProperties.Size = new System.Drawing.Size(465, 458);
			this.uiTabProperties.TabIndex = 1;
			this.uiTabProperties.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.uiTabPageGeneral,
            this.uiTabPageDescription,
            this.uiTabPageAdvanced});
			this.uiTabProperties.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.Office2003;
			this.uiTabProperties.SelectedTabChanged += new Janus.Windows.UI.Tab.TabEventHandler(this.uiTabProperties_SelectedTabChanged);
			// 
			// uiTabPageGeneral
			// 
			this.uiTabPageGeneral.Controls.Add(this.splitterGeneral);
			this.uiTabPageGeneral.Image = ((System.Drawing.Image)(resources.GetObject("uiTabPageGeneral.Image")));
			this.uiTabPageGeneral.Key = "tpGeneral";
			this.uiTabPageGeneral.Location = new System.Drawing.Point(1, 23);
			this.uiTabPageGeneral.Name = "uiTabPageGeneral";
			this.uiTabPageGeneral.Size = new System.Drawing.Size(463, 434);
			this.uiTabPageGeneral.TabIndex = 0;
			this.uiTabPageGeneral.Text = "<General>";
			// 
			// splitterGeneral
			// 
			this.splitterGeneral.BackColor = System.Drawing.Color.Transparent;
			this.splitterGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitterGeneral.Location = new System.Drawing.Point(0, 0);
			this.splitterGeneral.Name = "splitterGeneral";
			this.splitterGeneral.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitterGeneral.Panel1
			// 
			this.splitterGeneral.Panel1.Controls.Add(this.gbxDescription);
			this.splitterGeneral.Panel1MinSize = 50;
			// 
			// splitterGeneral.Panel2
			// 
			this.splitterGeneral.Panel2.Controls.Add(this.splitterConditions);
			this.splitterGeneral.Panel2.Controls.Add(this.tsFormulaHelper);
			this.splitterGeneral.Size = new System.Drawing.Size(463, 434);
			this.splitterGeneral.SplitterDistance = 155;
			this.splitterGeneral.TabIndex = 26;
			this.splitterGeneral.Text = "splitContainer1";
			// 
			// gbxDescription
			// 
			this.gbxDescription.Controls.Add(this.lblImplementedValue);
			this.gbxDescription.Controls.Add(this.lblImplemented);
			this.gbxDescription.Controls.Add(this.pbNodeIcon);
			this.gbxDescription.Controls.Add(this.uiSeparator2);
			this.gbxDescription.Controls.Add(this.lblIsTriggerValue);
			this.gbxDescription.Controls.Add(this.lblIsTrigger);
			this.gbxDescription.Controls.Add(this.lblTypeValue);
			this.gbxDescription.Controls.Add(this.lblStatusValue);
			this.gbxDescription.Controls.Add(this.lblType);
			this.gbxDescription.Controls.Add(this.lblStatus);
			this.gbxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbxDescription.Location = new System.Drawing.Point(0, 0);
			this.gbxDescription.Name = "gbxDescription";
			this.gbxDescription.Size = new System.Drawing.Size(463, 155);
			this.gbxDescription.TabIndex = 0;
			// 
			// lblImplementedValue
			// 
			this.lblImplementedValue.AutoSize = true;
			this.lblImplementedValue.Location = new System.Drawing.Point(157, 90);
			this.lblImplementedValue.Name = "lblImplementedValue";
			this.lblImplementedValue.Size = new System.Drawing.Size(101, 13);
			this.lblImplementedValue.TabIndex = 19;
			this.lblImplementedValue.Text = "<Implemented>";
			// 
			// lblImplemented
			// 
			this.lblImplemented.AutoSize = true;
			this.lblImplemented.Location = new System.Drawing.Point(11, 90);
			this.lblImplemented.Name = "lblImplemented";
			this.lblImplemented.Size = new System.Drawing.Size(101, 13);
			this.lblImplemented.TabIndex = 18;
			this.lblImplemented.Text = "<Implemented>";
			// 
			// pbNodeIcon
			// 
			this.pbNodeIcon.Location = new System.Drawing.Point(388, 33);
			this.pbNodeIcon.Name = "pbNodeIcon";
			this.pbNodeIcon.Size = new System.Drawing.Size(64, 64);
			this.pbNodeIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pbNodeIcon.TabIndex = 17;
			this.pbNodeIcon.TabStop = false;
			// 
			// uiSeparator2
			// 
			this.uiSeparator2.BackColor = System.Drawing.Color.Transparent;
			this.uiSeparator2.FrameStyle = Janus.Windows.EditControls.FrameStyle.Top;
			this.uiSeparator2.Location = new System.Drawing.Point(5, 108);
			this.uiSeparator2.Name = "uiSeparator2";
			this.uiSeparator2.Size = new System.Drawing.Size(450, 10);
			this.uiSeparator2.TabIndex = 16;
			// 
			// lblIsTriggerValue
			// 
			this.lblIsTriggerValue.AutoSize = true;
			this.lblIsTriggerValue.Location = new System.Drawing.Point(157, 67);
			this.lblIsTriggerValue.Name = "lblIsTriggerValue";
			this.lblIsTriggerValue.Size = new System.Drawing.Size(113, 13);
			this.lblIsTriggerValue.TabIndex = 5;
			this.lblIsTriggerValue.Text = "<IsTrigger Value>";
			// 
			// lblIsTrigger
			// 
			this.lblIsTrigger.AutoSize = true;
			this.lblIsTrigger.Location = new System.Drawing.Point(11, 67);
			this.lblIsTrigger.Name = "lblIsTrigger";
			this.lblIsTrigger.Size = new System.Drawing.Size(77, 13);
			this.lblIsTrigger.TabIndex = 4;
			this.lblIsTrigger.Text = "<IsTrigger>";
			// 
			// lblTypeValue
			// 
			this.lblTypeValue.AutoSize = true;
			this.lblTypeValue.Location = new System.Drawing.Point(157, 44);
			this.lblTypeValue.Name = "lblTypeValue";
			this.lblTypeValue.Size = new System.Drawing.Size(89, 13);
			this.lblTypeValue.TabIndex = 3;
			this.lblTypeValue.Text = "<Type Value>";
			// 
			// lblStatusValue
			// 
			this.lblStatusValue.AutoSize = true;
			this.lblStatusValue.Location = new System.Drawing.Point(157, 21);
			this.lblStatusValue.Name = "lblStatusValue";
			this.lblStatusValue.Size = new System.Drawing.Size(97, 13);
			this.lblStatusValue.TabIndex = 2;
			this.lblStatusValue.Text = "<Status Value>";
			// 
			// lblType
			// 
			this.lblType.AutoSize = true;
			this.lblType.Location = new System.Drawing.Point(11, 44);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(53, 13);
			this.lblType.TabIndex = 1;
			this.lblType.Text = "<Type>";
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.Location = new System.Drawing.Point(11, 21);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(61, 13);
			this.lblStatus.TabIndex = 0;
			this.lblStatus.Text = "<Status>";
			// 
			// splitterConditions
			// 
			this.splitterConditions.BackColor = System.Drawing.Color.Transparent;
			this.splitterConditions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitterConditions.ForeColor = System.Drawing.SystemColors.ControlText;
			this.splitterConditions.Location = new System.Drawing.Point(0, 25);
			this.splitterConditions.Name = "splitterConditions";
			this.splitterConditions.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitterConditions.Panel1
			// 
			this.splitterConditions.Panel1.Controls.Add(this.txtFormulaOne);
			// 
			// splitterConditions.Panel2
			// 
			this.splitterConditions.Panel2.Controls.Add(this.txtFormulaTwo);
			this.splitterConditions.Size = new System.Drawing.Size(463, 250);
			this.splitterConditions.SplitterDistance = 127;
			this.splitterConditions.SplitterWidth = 5;
			this.splitterConditions.TabIndex = 1;
			this.splitterConditions.Text = "splitContainer1";
			// 
			// txtFormulaOne
			// 
			this.txtFormulaOne.BackColor = System.Drawing.Color.Transparent;
			this.txtFormulaOne.CommonDialogTitleRessourceKey = null;
			this.txtFormulaOne.CommonDialogType = Mitanor.Controls.Buttons.CommonDialogSelection.None;
			this.txtFormulaOne.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtFormulaOne.EditBoxBackColor = System.Drawing.SystemColors.Window;
			this.txtFormulaOne.FilterDialogRessourceKey = "ScenarioDesigner.Filter.XML";
			this.txtFormulaOne.FocusColor = System.Drawing.SystemColors.HotTrack;
			this.txtFormulaOne.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtFormulaOne.InitialDirectory = null;
			this.txtFormulaOne.IntelliSensePadding = new System.Drawing.Point(5, 1);
			this.txtFormulaOne.LabelText = "<Label Text>";
			this.txtFormulaOne.Location = new System.Drawing.Point(0, 0);
			this.txtFormulaOne.MaxLength = 32767;
			this.txtFormulaOne.Name = "txtFormulaOne";
			this.txtFormulaOne.ResultText = "";
			this.txtFormulaOne.ScenarioName = null;
			this.txtFormulaOne.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtFormulaOne.SelectedText = "";
			this.txtFormulaOne.SelectionLength = 0;
			this.txtFormulaOne.SelectionStart = 0;
			this.txtFormulaOne.ShowEllipsisButton = false;
			this.txtFormulaOne.ShowLabel = true;
			this.txtFormulaOne.Size = new System.Drawing.Size(463, 127);
			this.txtFormulaOne.TabIndex = 0;
			this.txtFormulaOne.Enter += new System.EventHandler(this.txtFormulaOne_Enter);
			this.txtFormulaOne.Leave += new System.EventHandler(this.txtFormulaOne_Leave);
			// 
			// txtFormulaTwo
			// 
			this.txtFormulaTwo.BackColor = System.Drawing.Color.Transparent;
			this.txtFormulaTwo.CommonDialogTitleRessourceKey = null;
			this.txtFormulaTwo.CommonDialogType = Mitanor.Controls.Buttons.CommonDialogSelection.None;
			this.txtFormulaTwo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtFormulaTwo.EditBoxBackColor = System.Drawing.SystemColors.Window;
			this.txtFormulaTwo.FilterDialogRessourceKey = "ScenarioDesigner.Filter.XML";
			this.txtFormulaTwo.FocusColor = System.Drawing.SystemColors.HotTrack;
			this.txtFormulaTwo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtFormulaTwo.InitialDirectory = null;
			this.txtFormulaTwo.IntelliSensePadding = new System.Drawing.Point(5, 1);
			this.txtFormulaTwo.LabelText = "<Label Text>";
			this.txtFormulaTwo.Location = new System.Drawing.Point(0, 0);
			this.txtFormulaTwo.MaxLength = 32767;
			this.txtFormulaTwo.Name = "txtFormulaTwo";
			this.txtFormulaTwo.ResultText = "";
			this.txtFormulaTwo.ScenarioName = null;
			this.txtFormulaTwo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtFormulaTwo.SelectedText = "";
			this.txtFormulaTwo.SelectionLength = 0;
			this.txtFormulaTwo.SelectionStart = 0;
			this.txtFormulaTwo.ShowEllipsisButton = false;
			this.txtFormulaTwo.ShowLabel = true;
			this.txtFormulaTwo.Size = new System.Drawing.Size(463, 118);
			this.txtFormulaTwo.TabIndex = 1;
			this.txtFormulaTwo.Enter += new System.EventHandler(this.txtFormulaTwo_Enter);
			// 
			// tsFormulaHelper
			// 
			this.tsFormulaHelper.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.tsFormulaHelper.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsFormulaHelper.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsFormulaHelper.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator0,
            this.tsddbOperators,
            this.toolStripSeparator1,
            this.tsbResetFormula});
			this.tsFormulaHelper.Location = new System.Drawing.Point(0, 0);
			this.tsFormulaHelper.Name = "tsFormulaHelper";
			this.tsFormulaHelper.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.tsFormulaHelper.Size = new System.Drawing.Size(463, 25);
			this.tsFormulaHelper.TabIndex = 0;
			// 
			// toolStripSeparator0
			// 
			this.toolStripSeparator0.Name = "toolStripSeparator0";
			this.toolStripSeparator0.Size = new System.Drawing.Size(6, 25);
			// 
			// tsddbOperators
			// 
			this.tsddbOperators.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itmPlus,
            this.itmMinus,
            this.itmMultiply,
            this.itmDivide,
            this.itmModulo,
            this.toolStripSeparator2,
            this.itmEqual,
            this.itmNotEqual,
            this.itmLesserOrEqual,
            this.itmLesser,
            this.itmGreater,
            this.itmGreaterOrEqual,
            this.toolStripSeparator3,
            this.itmAnd,
            this.itmOr});
			this.tsddbOperators.Image = ((System.Drawing.Image)(resources.GetObject("tsddbOperators.Image")));
			this.tsddbOperators.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsddbOperators.Name = "tsddbOperators";
			this.tsddbOperators.Size = new System.Drawing.Size(93, 22);
			this.tsddbOperators.Text = "Operators";
			this.tsddbOperators.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsddbOperators_DropDownItemClicked);
			// 
			// itmPlus
			// 
			this.itmPlus.Image = global::Mitanor.MelnoRen.Properties.Resources.bullet_blue;
			this.itmPlus.Name = "itmPlus";
			this.itmPlus.Size = new System.Drawing.Size(103, 22);
			this.itmPlus.Text = "+";
			// 
			// itmMinus
			// 
			this.itmMinus.Image = global::Mitanor.MelnoRen.Properties.Resources.bullet_blue;
			this.itmMinus.Name = "itmMinus";
			this.itmMinus.Size = new System.Drawing.Size(103, 22);
			this.itmMinus.Text = "-";
			// 
			// itmMultiply
			// 
			this.itmMultiply.Image = global::Mitanor.MelnoRen.Properties.Resources.bullet_blue;
			this.itmMultiply.Name = "itmMultiply";
			this.itmMultiply.Size = new System.Drawing.Size(103, 22);
			this.itmMultiply.Text = "*";
			// 
			// itmDivide
			// 
			this.itmDivide.Image = global::Mitanor.MelnoRen.Properties.Resources.bullet_blue;
			this.itmDivide.Name = "itmDivide";
			this.itmDivide.Size = new System.Drawing.Size(103, 22);
			this.itmDivide.Text = "/";
			// 
			// itmModulo
			// 
			this.itmModulo.Image = global::Mitanor.MelnoRen.Properties.Resources.bullet_blue;
			this.itmModulo.Name = "itmModulo";
			this.itmModulo.Size = new System.Drawing.Size(103, 22);
			this.itmModulo.Text = "%";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(100, 6);
			// 
			// itmEqual
			// 
			this.itmEqual.Image = global::Mitanor.MelnoRen.Properties.Resources.bullet_magenta;
			this.itmEqual.Name = "itmEqual";
			this.itmEqual.Size = new System.Drawing.Size(103, 22);
			this.itmEqual.Text = "==";
			// 
			// itmNotEqual
			// 
			this.itmNotEqual.Image = global::Mitanor.MelnoRen.Properties.Resources.bullet_magenta;
			this.itmNotEqual.Name = "itmNotEqual";
			this.itmNotEqual.Size = new System.Drawing.Size(103, 22);
			this.itmNotEqual.Text = "!=";
			// 
			// itmLesserOrEqual
			// 
			this.itmLesserOrEqual.Image = global::Mitanor.MelnoRen.Properties.Resources.bullet_magenta;
			this.itmLesserOrEqual.Name = "itmLesserOrEqual";
			this.itmLesserOrEqual.Size = new System.Drawing.Size(103, 22);
			this.itmLesserOrEqual.Text = "<=";
			// 
			// itmLesser
			// 
			this.itmLesser.Image = global::Mitanor.MelnoRen.Properties.Resources.bullet_magenta;
			this.itmLesser.Name = "itmLesser";
			this.itmLesser.Size = new System.Drawing.Size(103, 22);
			this.itmLesser.Text = "<";
			// 
			// itmGreater
			// 
			this.itmGreater.Image = global::Mitanor.MelnoRen.Properties.Resources.bullet_magenta;
			this.itmGreater.Name = "itmGreater";
			this.itmGreater.Size = new System.Drawing.Size(103, 22);
			this.itmGreater.Text = ">";
			// 
			// itmGreaterOrEqual
			// 
			this.itmGreaterOrEqual.Image = global::Mitanor.MelnoRen.Properties.Resources.bullet_magenta;
			this.itmGreaterOrEqual.Name = "itmGreaterOrEqual";
			this.itmGreaterOrEqual.Size = new System.Drawing.Size(103, 22);
			this.itmGreaterOrEqual.Text = ">=";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(100, 6);
			// 
			// itmAnd
			// 
			this.itmAnd.Image = global::Mitanor.MelnoRen.Properties.Resources.bullet_orange;
			this.itmAnd.Name = "itmAnd";
			this.itmAnd.Size = new System.Drawing.Size(103, 22);
			this.itmAnd.Tag = "&&";
			this.itmAnd.Text = "&&&&";
			// 
			// itmOr
			// 
			this.itmOr.Image = global::Mitanor.MelnoRen.Properties.Resources.bullet_orange;
			this.itmOr.Name = "itmOr";
			this.itmOr.Size = new System.Drawing.Size(103, 22);
			this.itmOr.Text = "||";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbResetFormula
			// 
			this.tsbResetFormula.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbResetFormula.Image = ((System.Drawing.Image)(resources.GetObject("tsbResetFormula.Image")));
			this.tsbResetFormula.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbResetFormula.Name = "tsbResetFormula";
			this.tsbResetFormula.Size = new System.Drawing.Size(111, 22);
			this.tsbResetFormula.Text = "<Reset Formula>";
			this.tsbResetFormula.Click += new System.EventHandler(this.tsbResetFormula_Click);
			// 
			// uiTabPageDescription
			// 
			this.uiTabPageDescription.Controls.Add(this.lblDescription);
			this.uiTabPageDescription.Controls.Add(this.txtDescription);
			this.uiTabPageDescription.Image = ((System.Drawing.Image)(resources.GetObject("uiTabPageDescription.Image")));
			this.uiTabPageDescription.Key = "tpDescription";
			this.uiTabPageDescription.Location = new System.Drawing.Point(1, 23);
			this.uiTabPageDescription.Name = "uiTabPageDescription";
			this.uiTabPageDescription.Size = new System.Drawing.Size(463, 434);
			this.uiTabPageDescription.TabIndex = 1;
			this.uiTabPageDescription.Text = "<Description>";
			// 
			// lblDescription
			// 
			this.lblDescription.AutoSize = true;
			this.lblDescription.BackColor = System.Drawing.Color.Transparent;
			this.lblDescription.Location = new System.Drawing.Point(11, 9);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(89, 13);
			this.lblDescription.TabIndex = 2;
			this.lblDescription.Text = "<Description>";
			// 
			// txtDescription
			// 
			this.txtDescription.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtDescription.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtDescription.Location = new System.Drawing.Point(11, 27);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtDescription.Size = new System.Drawing.Size(441, 260);
			this.txtDescription.TabIndex = 0;
			this.txtDescription.TextAlignment = Janus.Windows.GridEX.TextAlignment.Default;
			this.txtDescription.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			// 
			// uiTabPageAdvanced
			// 
			this.uiTabPageAdvanced.Controls.Add(this.uiSeparator1);
			this.uiTabPageAdvanced.Controls.Add(this.chkCritical);
			this.uiTabPageAdvanced.Controls.Add(this.lblAttributes);
			this.uiTabPageAdvanced.Controls.Add(this.gbxTimeout);
			this.uiTabPageAdvanced.Image = ((System.Drawing.Image)(resources.GetObject("uiTabPageAdvanced.Image")));
			this.uiTabPageAdvanced.Key = "tpAdvanced";
			this.uiTabPageAdvanced.Location = new System.Drawing.Point(1, 23);
			this.uiTabPageAdvanced.Name = "uiTabPageAdvanced";
			this.uiTabPageAdvanced.Size = new System.Drawing.Size(463, 434);
			this.uiTabPageAdvanced.TabIndex = 2;
			this.uiTabPageAdvanced.Text = "<Advanced>";
			// 
			// uiSeparator1
			// 
			this.uiSeparator1.BackColor = System.Drawing.Color.Transparent;
			this.uiSeparator1.FrameStyle = Janus.Windows.EditControls.FrameStyle.Top;
			this.uiSeparator1.Location = new System.Drawing.Point(3, 134);
			this.uiSeparator1.Name = "uiSeparator1";
			this.uiSeparator1.Size = new System.Drawing.Size(449, 10);
			this.uiSeparator1.TabIndex = 19;
			// 
			// chkCritical
			// 
			this.chkCritical.BackColor = System.Drawing.Color.Transparent;
			this.chkCritical.Location = new System.Drawing.Point(159, 150);
			this.chkCritical.Name = "chkCritical";
			this.chkCritical.Size = new System.Drawing.Size(108, 17);
			this.chkCritical.TabIndex = 18;
			this.chkCritical.Text = "<Critical>";
			this.chkCritical.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// lblAttributes
			// 
			this.lblAttributes.AutoSize = true;
			this.lblAttributes.BackColor = System.Drawing.Color.Transparent;
			this.lblAttributes.Location = new System.Drawing.Point(11, 147);
			this.lblAttributes.Name = "lblAttributes";
			this.lblAttributes.Size = new System.Drawing.Size(80, 13);
			this.lblAttributes.TabIndex = 17;
			this.lblAttributes.Text = "<Attributes>";
			// 
			// gbxTimeout
			// 
			this.gbxTimeout.BackColor = System.Drawing.Color.Transparent;
			this.gbxTimeout.Controls.Add(this.treatmentTimeout);
			this.gbxTimeout.Location = new System.Drawing.Point(11, 11);
			this.gbxTimeout.Name = "gbxTimeout";
			this.gbxTimeout.Size = new System.Drawing.Size(441, 117);
			this.gbxTimeout.TabIndex = 1;
			this.gbxTimeout.Text = "<TimeOut>";
			// 
			// treatmentTimeout
			// 
			this.treatmentTimeout.BackColor = System.Drawing.Color.Transparent;
			this.treatmentTimeout.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.None;
			this.treatmentTimeout.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
			this.treatmentTimeout.GroupText = "";
			this.treatmentTimeout.Location = new System.Drawing.Point(13, 21);
			this.treatmentTimeout.Maximum = 99999;
			this.treatmentTimeout.MaxLength = 5;
			this.treatmentTimeout.Minimum = 0;
			this.treatmentTimeout.Name = "treatmentTimeout";
			this.treatmentTimeout.Size = new System.Drawing.Size(256, 73);
			this.treatmentTimeout.TabIndex = 1;
			this.treatmentTimeout.Unit = Mitanor.MelnoRen.PaseoObjects.TimeUnit.Seconds;
			this.treatmentTimeout.UnitDisplayed = Mitanor.Controls.EditBox.Timeout.TimeUnitsDisplayed.All;
			this.treatmentTimeout.UnitLabel = "<Unit>";
			this.treatmentTimeout.Value = 0;
			this.treatmentTimeout.ValueLabel = "<TimeOut>";
			this.treatmentTimeout.VisualStyle = Mitanor.Controls.EditBox.Advanced.PaseoVisualStyle.Office2003;
			// 
			// uiPanelMgr
			// 
			this.uiPanelMgr.ContainerControl = this;
			this.uiPanelMgr.PanelPadding.Bottom = 0;
			this.uiPanelMgr.PanelPadding.Left = 0;
			this.uiPanelMgr.PanelPadding.Right = 0;
			this.uiPanelMgr.PanelPadding.Top = 0;
			// 
			// frmNodeProperties
			// 
			this.ClientSize = new System.Drawing.Size(465, 497);
			this.Controls.Add(this.uiBackground);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(330, 200);
			this.Name = "frmNodeProperties";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "<NodeProperties.Title>";
			this.Controls.SetChildIndex(this.uiBackground, 0);
			this.Controls.SetChildIndex(this.btnAccept, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			((System.ComponentModel.ISupportInitialize)(this.uiBackground)).EndInit();
			this.uiBackground.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiTabProperties)).EndInit();
			this.uiTabProperties.ResumeLayout(false);
			this.uiTabPageGeneral.ResumeLayout(false);
			this.splitterGeneral.Panel1.ResumeLayout(false);
			this.splitterGeneral.Panel2.ResumeLayout(false);
			this.splitterGeneral.Panel2.PerformLayout();
			this.splitterGeneral.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gbxDescription)).EndInit();
			this.gbxDescription.ResumeLayout(false);
			this.gbxDescription.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbNodeIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiSeparator2)).EndInit();
			this.splitterConditions.Panel1.ResumeLayout(false);
			this.splitterConditions.Panel2.ResumeLayout(false);
			this.splitterConditions.ResumeLayout(false);
			this.tsFormulaHelper.ResumeLayout(false);
			this.tsFormulaHelper.PerformLayout();
			this.uiTabPageDescription.ResumeLayout(false);
			this.uiTabPageDescription.PerformLayout();
			this.uiTabPageAdvanced.ResumeLayout(false);
			this.uiTabPageAdvanced.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiSeparator1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gbxTimeout)).EndInit();
			this.gbxTimeout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelMgr)).EndInit();
			this.ResumeLayout(false);

		}


		private void txtFormulaOne_Enter(object sender, System.EventArgs e)
		{
			// Either formula box becomes the target of the operator drop-down when it gains focus.
			this.activeEditbox = (Mitanor.Controls.EditBox.Advanced.SysarelAdvancedEditBox)sender;
			// Reset is offered only while the first box has focus, because it rebuilds only the
			// first formula.
			this.tsbResetFormula.Enabled = true;
		}

		private void txtFormulaOne_Leave(object sender, System.EventArgs e)
		{
			// Leaving the first box disables reset again, including when focus moves to the
			// toolbar.
			this.tsbResetFormula.Enabled = false;
		}

		private void txtFormulaTwo_Enter(object sender, System.EventArgs e)
		{
			this.activeEditbox = (Mitanor.Controls.EditBox.Advanced.SysarelAdvancedEditBox)sender;
			// The second box has no generated formula, so reset stays disabled while it has focus.
			this.tsbResetFormula.Enabled = false;
		}

		/// <summary>
		/// Effectue la réinitialisation de la formule courante
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Evènement</param>
		private void tsbResetFormula_Click(object sender, System.EventArgs e)
		{
			// Maps each origin node's text to a descriptor of the link type. Hashtable.Add throws
			// on a duplicate key, so two incoming links from nodes with the same text raise an
			// exception.
			System.Collections.Hashtable linksHash = new System.Collections.Hashtable();

			foreach (Lassalle.Flow.Link link in this.node.InLinks)
			{
				// Only incoming links whose Tag holds a PaseoDefLink contribute to the generated
				// formula.
				if (link.Tag != null && link.Tag is Mitanor.Controls.AddFlow.PaseoDefLink)
				{
					Mitanor.Controls.AddFlow.PaseoDefLink emargination = (Mitanor.Controls.AddFlow.PaseoDefLink)link.Tag;
					Mitanor.MelnoRen.ToolBox.LinkDescriptor linkDesc = new Mitanor.MelnoRen.ToolBox.LinkDescriptor(emargination.Type, link.Org.Text);
					linksHash.Add(link.Org.Text, linkDesc);
				}
			}

			// Setting Text fires TextChanged, which sets formulaEdited to true. The next line must
			// follow it to mark the formula as generated again.
			this.txtFormulaOne.Text = Mitanor.MelnoRen.ToolBox.FormulaManipulation.ComputeFormula(this.node.Text, linksHash);
			this.formulaEdited = false;
		}

		/// <summary>
		/// Ajoute le texte de l'opérateur à la formule.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Evènement</param>
		private void tsddbOperators_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
			// Does nothing until a formula box has been focused or the General tab selected.
			if (this.activeEditbox != null && this.activeEditbox != null)
			{
				// In a ToolStrip, "&&" displays a single ampersand, so the And item's text is
				// "&&&&" for display. The real operator "&&" is read from its Tag instead.
				string operateur = e.ClickedItem.Text.Trim();

				if (e.ClickedItem == this.itmAnd)
				{
					operateur = e.ClickedItem.Tag.ToString();
				}

				// With no selection, the operator is inserted at the caret. Assigning Text resets
				// the caret, so it is restored from the saved start. Example: "ab" with the caret
				// at 1 and "+" gives "a+b" with the caret at 2.
				if (this.activeEditbox.SelectedText == string.Empty)
				{
					int startPos = this.activeEditbox.SelectionStart;
					this.activeEditbox.Text = this.activeEditbox.Text.Insert(this.activeEditbox.SelectionStart, operateur);
					this.activeEditbox.SelectionStart = startPos + operateur.Length;
				}
				else
				{
					// With a selection, the operator replaces the selected text.
					this.activeEditbox.SelectedText = operateur.Trim();
				}
				// Gives focus back to the box. Its Enter handler then runs again and refreshes the
				// reset button state.
				this.activeEditbox.Focus();
			}
		}

		/// <summary>
		/// Gestion de la saisie : formule éditée
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Evènement</param>
		private void txtFormulaOne_TextChanged(object sender, System.EventArgs e)
		{
			// Fires for typing, operator insertion and reset alike. The reset handler clears the
			// flag again right after.
			this.formulaEdited = true;
		}

		/// <summary>
		/// Changement d'onglet : positionne la zone de saisie active
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Evènement</param>
		private void uiTabProperties_SelectedTabChanged(object sender, Janus.Windows.UI.Tab.TabEventArgs e)
		{
			if (e.Page.Equals(this.uiTabPageGeneral))
			{
				// Opening the General tab makes the first formula the operator target, whichever
				// box last had focus.
				this.activeEditbox = this.txtFormulaOne;
			}
		}
	}
}
