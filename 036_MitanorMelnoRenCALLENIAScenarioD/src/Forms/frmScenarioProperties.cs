/*
 * Lets the user view and edit the properties of the scenario open in the parent scenario view,
 * working directly on that view's scenario command. The constructor captures the command and save
 * path from the parent. Load first runs InitializeText, which sets localized captions, placeholder
 * values and the radio button Tags, and then LoadScenarioProperties, which fills the controls from
 * the command and from the saved file. The technology radio buttons keep scenarioTechnology
 * current through their CheckedChanged handler. Accepting validates the inputs, writes them back
 * into the command and marks the parent as modified; Ctrl+Shift+D shows or hides a debug tab.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.UI.Tab;
using Mitanor.Controls.CommonForms;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.ToolBox;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
	/// <summary>
	/// Form to set Scenario properties
	/// </summary>
	public class frmScenarioProperties : frmBase
	{
		#region Private members
		/// <summary>
		/// Joins a value and its unit with one space; the size label uses it, for example 1.5 and
		/// the kilobyte text give "1.5 &lt;unit&gt;".
		/// </summary>
		private const string PROPERTY_FORMAT = "{0} {1}";
		/// <summary>
		/// Used only as text in the forbidden-characters message; the actual test is done by
		/// RegExpTools with ExpressionValidation.Name, so editing this string changes only what the
		/// user is told.
		/// </summary>
		private const string FORBIDDEN_CHARACTERS = "[<>\\?!,;|'\"&%:{}~\\[\\]@\\.\\/]";
		/// <summary>
		/// Scenario property key that is read to fill the execution date label; this form never
		/// writes it.
		/// </summary>
		private const string SCENARIO_EXECUTION_DATE_PROPERTY = "Date Traitement";
		/// <summary>
		/// Scenario property key that SaveScenarioProperties writes with the execution mode as
		/// numeric text.
		/// </summary>
		private const string SCENARIO_PROCESSMODE_PROPERTY = "Traitement";

		private ExecutionMode executionMode;
		/// <summary>
		/// Source of the command, save path and debug IDs, and the receiver of the edited name and
		/// the modified flag.
		/// </summary>
		private frmScenarioView parentScenarioSheet = null;
		/// <summary>
		/// The same command object the parent held at construction, so saving edits it in place
		/// with no copy.
		/// </summary>
		private PaseoCommand scenarioCommand = null;
		/// <summary>
		/// Null when the scenario has no saved file; the location, size and date labels then keep
		/// their placeholder text.
		/// </summary>
		private string scenarioSavePath = null;
		/// <summary>
		/// Written to the scenario on save; kept in step with whichever technology radio button is
		/// checked.
		/// </summary>
		private Technology scenarioTechnology = Technology.DotNet;

		private UIGroupBox uiBackground;
		private UITab uiTabProperties;
		private UITabPage uiTabPageGeneral;
		private System.Windows.Forms.Label lblOwnerGroupNameValue;
		private System.Windows.Forms.Label lblOwnerGroupName;
		private System.Windows.Forms.Label lblOwnerNameValue;
		private System.Windows.Forms.Label lblOwnerName;
		private System.Windows.Forms.Label lblScenarioExecutionDateValue;
		private System.Windows.Forms.Label lblScenarioModificationDateValue;
		private System.Windows.Forms.Label lblScenarioCreationDateValue;
		private System.Windows.Forms.Label lblScenarioSizeValue;
		private System.Windows.Forms.Label lblScenarioLocationValue;
		private Janus.Windows.EditControls.UIGroupBox uiSeparator3;
		private System.Windows.Forms.Label lblScenarioName;
		private Janus.Windows.EditControls.UIGroupBox uiSeparator2;
		private Janus.Windows.EditControls.UIGroupBox uiSeparator1;
		private System.Windows.Forms.Label lblScenarioExecutionDate;
		private System.Windows.Forms.Label lblScenarioModificationDate;
		private System.Windows.Forms.Label lblScenarioCreationDate;
		private System.Windows.Forms.Label lblScenarioSize;
		private System.Windows.Forms.Label lblScenarioLocation;
		private System.Windows.Forms.PictureBox picScenario;
		private Janus.Windows.GridEX.EditControls.EditBox txtScenarioName;
		private Janus.Windows.UI.Tab.UITabPage uiTabPageExecution;
		private System.Windows.Forms.GroupBox gbxAutoRefresh;
		private Mitanor.Controls.EditBox.Timeout.PaseoTimeoutBox ptbAutoRefreshDelay;
		private System.Windows.Forms.GroupBox gbxHeaderTimeout;
		private Mitanor.Controls.EditBox.Timeout.PaseoTimeoutBox ptbHeaderTimeout;
		private System.Windows.Forms.GroupBox gbxTechnology;
		private Janus.Windows.EditControls.UIRadioButton optTechnologyJava;
		private Janus.Windows.EditControls.UIRadioButton optTechnologyDotNet;
		private Janus.Windows.UI.Tab.UITabPage uiTabPageAdvanced;
		private Janus.Windows.EditControls.UIGroupBox gbxAdvanced;
		private Janus.Windows.GridEX.EditControls.NumericEditBox txtScenarioVersion;
		private System.Windows.Forms.Label lblScenarioVersion;
		private System.Windows.Forms.Label lblDescription;
		private Janus.Windows.GridEX.EditControls.EditBox txtDescription;
		private Janus.Windows.UI.Tab.UITabPage uiTabPageDebug;
		private System.Windows.Forms.GroupBox gbxDebug;
		private System.Windows.Forms.Label lblScenarioStatusValue;
		private System.Windows.Forms.Label lblScenarioStatus;
		private System.Windows.Forms.Label lblScenarioTypeValue;
		private System.Windows.Forms.Label lblScenarioType;
		private System.Windows.Forms.Label lblScenarioIdValue;
		private System.Windows.Forms.Label lblScenarioId;
		private System.Windows.Forms.Label lblMasterViewIdValue;
		private System.Windows.Forms.Label lblMasterViewId;
		private System.Windows.Forms.Label lblScenarioJobIdValue;
		private System.Windows.Forms.Label lblScenarioJobId;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Public members
		/// <summary>
		/// The Owner Name of the scenario (Response)
		/// </summary>
		public string OwnerName
		{
			// Write-only: the value goes straight to the label. InitializeText never touches this
			// label, so a value set before or after Load is kept.
			set 
			{
				lblOwnerNameValue.Text = value;
			}
		}

		/// <summary>
		/// The Group Owner Name of the scenario (Response)
		/// </summary>
		public string OwnerGroupName
		{
			// Write-only, like OwnerName; the value shows in the group label and survives
			// InitializeText.
			set 
			{
				lblOwnerGroupNameValue.Text = value;
			}
		}
		#endregion

		#region Constructors/Destructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parentScenarioSheet">The scenario design</param>
		public frmScenarioProperties(frmScenarioView parentScenarioSheet)
		{
			// Must run first, because every following line uses controls that it creates.
			InitializeComponent();
				
			// Ensure Enumerations default value
			this.executionMode = ExecutionMode.Drived;
			this.scenarioTechnology = Technology.DotNet;

			// Default Initialization
			this.optTechnologyDotNet.Checked = true;

			// parentScenarioSheet must not be null. The command and save path are read only once,
			// here, so later changes on the parent are not seen by this form.
			this.parentScenarioSheet = parentScenarioSheet;
			this.scenarioCommand = parentScenarioSheet.ScenarioCommand;
			this.scenarioSavePath = parentScenarioSheet.ScenarioSavePath;

			// Hidden until Ctrl+Shift+D is pressed, which frmScenarioProperties_KeyDown handles.
			this.uiTabPageDebug.TabVisible = false;
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScenarioProperties));
			this.uiBackground = new Janus.Windows.EditControls.UIGroupBox();
			this.uiTabProperties = new Janus.Windows.UI.Tab.UITab();
			this.uiTabPageGeneral = new Janus.Windows.UI.Tab.UITabPage();
			this.lblOwnerGroupNameValue = new System.Windows.Forms.Label();
			this.lblOwnerGroupName = new System.Windows.Forms.Label();
			this.lblOwnerNameValue = new System.Windows.Forms.Label();
			this.lblOwnerName = new System.Windows.Forms.Label();
			this.lblScenarioExecutionDateValue = new System.Windows.Forms.Label();
			this.lblScenarioModificationDateValue = new System.Windows.Forms.Label();
			this.lblScenarioCreationDateValue = new System.Windows.Forms.Label();
			this.lblScenarioSizeValue = new System.Windows.Forms.Label();
			this.lblScenarioLocationValue = new System.Windows.Forms.Label();
			this.uiSeparator3 = new Janus.Windows.EditControls.UIGroupBox();
			this.lblScenarioName = new System.Windows.Forms.Label();
			this.uiSeparator2 = new Janus.Windows.EditControls.UIGroupBox();
			this.uiSeparator1 = new Janus.Windows.EditControls.UIGroupBox();
			this.lblScenarioExecutionDate = new System.Windows.Forms.Label();
			this.lblScenarioModificationDate = new System.Windows.Forms.Label();
			this.lblScenarioCreationDate = new System.Windows.Forms.Label();
			this.lblScenarioSize = new System.Windows.Forms.Label();
			this.lblScenarioLocation = new System.Windows.Forms.Label();
			this.picScenario = new System.Windows.Forms.PictureBox();
			this.txtScenarioName = new Janus.Windows.GridEX.EditControls.EditBox();
			this.uiTabPageExecution = new Janus.Windows.UI.Tab.UITabPage();
			this.gbxAutoRefresh = new System.Windows.Forms.GroupBox();
			this.ptbAutoRefreshDelay = new Mitanor.Controls.EditBox.Timeout.PaseoTimeoutBox();
			this.gbxHeaderTimeout = new System.Windows.Forms.GroupBox();
			this.ptbHeaderTimeout = new Mitanor.Controls.EditBox.Timeout.PaseoTimeoutBox();
			this.gbxTechnology = new System.Windows.Forms.GroupBox();
			this.optTechnologyJava = new Janus.Windows.EditControls.UIRadioButton();
			this.optTechnologyDotNet = new Janus.Windows.EditControls.UIRadioButton();
			this.uiTabPageAdvanced = new Janus.Windows.UI.Tab.UITabPage();
			this.gbxAdvanced = new Janus.Windows.EditControls.UIGroupBox();
			this.txtScenarioVersion = new Janus.Windows.GridEX.EditControls.NumericEditBox();
			this.lblScenarioVersion = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.txtDescription = new Janus.Windows.GridEX.EditControls.EditBox();
			this.uiTabPageDebug = new Janus.Windows.UI.Tab.UITabPage();
			this.gbxDebug = new System.Windows.Forms.GroupBox();
			this.lblScenarioStatusValue = new System.Windows.Forms.Label();
			this.lblScenarioStatus = new System.Windows.Forms.Label();
			this.lblScenarioTypeValue = new System.Windows.Forms.Label();
			this.lblScenarioType = new System.Windows.Forms.Label();
			this.lblScenarioIdValue = new System.Windows.Forms.Label();
			this.lblScenarioId = new System.Windows.Forms.Label();
			this.lblMasterViewIdValue = new System.Windows.Forms.Label();
			this.lblMasterViewId = new System.Windows.Forms.Label();
			this.lblScenarioJobIdValue = new System.Windows.Forms.Label();
			this.lblScenarioJobId = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.uiBackground)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiTabProperties)).BeginInit();
			this.uiTabProperties.SuspendLayout();
			this.uiTabPageGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiSeparator3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiSeparator2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiSeparator1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picScenario)).BeginInit();
			this.uiTabPageExecution.SuspendLayout();
			this.gbxAutoRefresh.SuspendLayout();
			this.gbxHeaderTimeout.SuspendLayout();
			this.gbxTechnology.SuspendLayout();
			this.uiTabPageAdvanced.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gbxAdvanced)).BeginInit();
			this.gbxAdvanced.SuspendLayout();
			this.uiTabPageDebug.SuspendLayout();
			this.gbxDebug.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(502, 392);
			// 
			// btnAccept
			// 
			this.btnAccept.Location = new System.Drawing.Point(406, 392);
			// 
			// uiBackground
			// 
			this.uiBackground.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.Panel;
			this.uiBackground.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uiBackground.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
			this.uiBackground.Location = new System.Drawing.Point(0, 0);
			this.uiBackground.Name = "uiBackground";
			this.uiBackground.Size = new System.Drawing.Size(594, 425);
			this.uiBackground.TabIndex = 21;
			this.uiBackground.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// uiTabProperties
			// 
			this.uiTabProperties.Controls.Add(this.uiTabPageGeneral);
			this.uiTabProperties.Controls.Add(this.uiTabPageExecution);
			this.uiTabProperties.Controls.Add(this.uiTabPageAdvanced);
			this.uiTabProperties.Controls.Add(this.uiTabPageDebug);
			this.uiTabProperties.Dock = System.Windows.Forms.DockStyle.Top;
			this.uiTabProperties.Location = new System.Drawing.Point(0, 0);
			this.uiTabProperties.Name = "uiTabProperties";
			this.uiTabProperties.ShowFocusRectangle = false;
			this.uiTabProperties.Size = new System.Drawing.Size(594, 384);
			this.uiTabProperties.TabIndex = 23;
			this.uiTabProperties.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
																							this.uiTabPageGeneral,
																							this.uiTabPageExecution,
																							this.uiTabPageAdvanced,
																							this.uiTabPageDebug});
			this.uiTabProperties.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.ExcelMobile;
			// 
			// uiTabPageGeneral
			// 
			this.uiTabPageGeneral.Controls.Add(this.lblOwnerGroupNameValue);
			this.uiTabPageGeneral.Controls.Add(this.lblOwnerGroupName);
			this.uiTabPageGeneral.Controls.Add(this.lblOwnerNameValue);
			this.uiTabPageGeneral.Controls.Add(this.lblOwnerName);
			this.uiTabPageGeneral.Controls.Add(this.lblScenarioExecutionDateValue);
			this.uiTabPageGeneral.Controls.Add(this.lblScenarioModificationDateValue);
			this.uiTabPageGeneral.Controls.Add(this.lblScenarioCreationDateValue);
			this.uiTabPageGeneral.Controls.Add(this.lblScenarioSizeValue);
			this.uiTabPageGeneral.Controls.Add(this.lblScenarioLocationValue);
			this.uiTabPageGeneral.Controls.Add(this.uiSeparator3);
			this.uiTabPageGeneral.Controls.Add(this.lblScenarioName);
			this.uiTabPageGeneral.Controls.Add(this.uiSeparator2);
			this.uiTabPageGeneral.Controls.Add(this.uiSeparator1);
			this.uiTabPageGeneral.Controls.Add(this.lblScenarioExecutionDate);
			this.uiTabPageGeneral.Controls.Add(this.lblScenarioModificationDate);
			this.uiTabPageGeneral.Controls.Add(this.lblScenarioCreationDate);
			this.uiTabPageGeneral.Controls.Add(this.lblScenarioSize);
			this.uiTabPageGeneral.Controls.Add(this.lblScenarioLocation);
			this.uiTabPageGeneral.Controls.Add(this.picScenario);
			this.uiTabPageGeneral.Controls.Add(this.txtScenarioName);
			this.uiTabPageGeneral.Image = ((System.Drawing.Image)(resources.GetObject("uiTabPageGeneral.Image")));
			this.uiTabPageGeneral.Key = "tpGeneral";
			this.uiTabPageGeneral.Location = new System.Drawing.Point(1, 23);
			this.uiTabPageGeneral.Name = "uiTabPageGeneral";
			this.uiTabPageGeneral.Size = new System.Drawing.Size(592, 360);
			this.uiTabPageGeneral.TabIndex = 0;
			this.uiTabPageGeneral.Text = "<General>";
			// 
			// lblOwnerGroupNameValue
			// 
			this.lblOwnerGroupNameValue.AutoSize = true;
			this.lblOwnerGroupNameValue.BackColor = System.Drawing.Color.Transparent;
			this.lblOwnerGroupNameValue.Location = new System.Drawing.Point(219, 279);
			this.lblOwnerGroupNameValue.Name = "lblOwnerGroupNameValue";
			this.lblOwnerGroupNameValue.Size = new System.Drawing.Size(162, 13);
			this.lblOwnerGroupNameValue.TabIndex = 32;
			this.lblOwnerGroupNameValue.Text = "<OwnerGroupNameValue>";
			// 
			// lblOwnerGroupName
			// 
			this.lblOwnerGroupName.AutoSize = true;
			this.lblOwnerGroupName.BackColor = System.Drawing.Color.Transparent;
			this.lblOwnerGroupName.Location = new System.Drawing.Point(25, 279);
			this.lblOwnerGroupName.Name = "lblOwnerGroupName";
			this.lblOwnerGroupName.Size = new System.Drawing.Size(130, 13);
			this.lblOwnerGroupName.TabIndex = 31;
			this.lblOwnerGroupName.Text = "<OwnerGroupName>";
			// 
			// lblOwnerNameValue
			// 
			this.lblOwnerNameValue.AutoSize = true;
			this.lblOwnerNameValue.BackColor = System.Drawing.Color.Transparent;
			this.lblOwnerNameValue.Location = new System.Drawing.Point(219, 253);
			this.lblOwnerNameValue.Name = "lblOwnerNameValue";
			this.lblOwnerNameValue.Size = new System.Drawing.Size(127, 13);
			this.lblOwnerNameValue.TabIndex = 30;
			this.lblOwnerNameValue.Text = "<OwnerNameValue>";
			// 
			// lblOwnerName
			// 
			this.lblOwnerName.AutoSize = true;
			this.lblOwnerName.BackColor = System.Drawing.Color.Transparent;
			this.lblOwnerName.Location = new System.Drawing.Point(25, 253);
			this.lblOwnerName.Name = "lblOwnerName";
			this.lblOwnerName.Size = new System.Drawing.Size(95, 13);
			this.lblOwnerName.TabIndex = 29;
			this.lblOwnerName.Text = "<OwnerName>";
			// 
			// lblScenarioExecutionDateValue
			// 
			this.lblScenarioExecutionDateValue.AutoSize = true;
			this.lblScenarioExecutionDateValue.BackColor = System.Drawing.Color.Transparent;
			this.lblScenarioExecutionDateValue.Location = new System.Drawing.Point(219, 207);
			this.lblScenarioExecutionDateValue.Name = "lblScenarioExecutionDateValue";
			this.lblScenarioExecutionDateValue.Size = new System.Drawing.Size(147, 13);
			this.lblScenarioExecutionDateValue.TabIndex = 26;
			this.lblScenarioExecutionDateValue.Text = "<Valeur de Exécuté le >";
			// 
			// lblScenarioModificationDateValue
			// 
			this.lblScenarioModificationDateValue.AutoSize = true;
			this.lblScenarioModificationDateValue.BackColor = System.Drawing.Color.Transparent;
			this.lblScenarioModificationDateValue.Location = new System.Drawing.Point(219, 182);
			this.lblScenarioModificationDateValue.Name = "lblScenarioModificationDateValue";
			this.lblScenarioModificationDateValue.Size = new System.Drawing.Size(124, 13);
			this.lblScenarioModificationDateValue.TabIndex = 25;
			this.lblScenarioModificationDateValue.Text = "<Valeur Modifié le >";
			// 
			// lblScenarioCreationDateValue
			// 
			this.lblScenarioCreationDateValue.AutoSize = true;
			this.lblScenarioCreationDateValue.BackColor = System.Drawing.Color.Transparent;
			this.lblScenarioCreationDateValue.Location = new System.Drawing.Point(219, 158);
			this.lblScenarioCreationDateValue.Name = "lblScenarioCreationDateValue";
			this.lblScenarioCreationDateValue.Size = new System.Drawing.Size(130, 13);
			this.lblScenarioCreationDateValue.TabIndex = 24;
			this.lblScenarioCreationDateValue.Text = "<Valeur de Créé le >";
			// 
			// lblScenarioSizeValue
			// 
			this.lblScenarioSizeValue.AutoSize = true;
			this.lblScenarioSizeValue.BackColor = System.Drawing.Color.Transparent;
			this.lblScenarioSizeValue.Location = new System.Drawing.Point(219, 110);
			this.lblScenarioSizeValue.Name = "lblScenarioSizeValue";
			this.lblScenarioSizeValue.Size = new System.Drawing.Size(132, 13);
			this.lblScenarioSizeValue.TabIndex = 23;
			this.lblScenarioSizeValue.Text = "<Valeur de la Taille >";
			// 
			// lblScenarioLocationValue
			// 
			this.lblScenarioLocationValue.AutoEllipsis = true;
			this.lblScenarioLocationValue.AutoSize = true;
			this.lblScenarioLocationValue.BackColor = System.Drawing.Color.Transparent;
			this.lblScenarioLocationValue.Location = new System.Drawing.Point(219, 86);
			this.lblScenarioLocationValue.Name = "lblScenarioLocationValue";
			this.lblScenarioLocationValue.Size = new System.Drawing.Size(171, 13);
			this.lblScenarioLocationValue.TabIndex = 22;
			this.lblScenarioLocationValue.Text = "<Valeur de l\'Emplacement >";
			// 
			// uiSeparator3
			// 
			this.uiSeparator3.BackColor = System.Drawing.Color.Transparent;
			this.uiSeparator3.FrameStyle = Janus.Windows.EditControls.FrameStyle.Top;
			this.uiSeparator3.Location = new System.Drawing.Point(15, 231);
			this.uiSeparator3.Name = "uiSeparator3";
			this.uiSeparator3.Size = new System.Drawing.Size(560, 10);
			this.uiSeparator3.TabIndex = 20;
			// 
			// lblScenarioName
			// 
			this.lblScenarioName.AutoSize = true;
			this.lblScenarioName.BackColor = System.Drawing.Color.Transparent;
			this.lblScenarioName.Location = new System.Drawing.Point(85, 13);
			this.lblScenarioName.Name = "lblScenarioName";
			this.lblScenarioName.Size = new System.Drawing.Size(123, 13);
			this.lblScenarioName.TabIndex = 19;
			this.lblScenarioName.Text = "<Nom du Scénario>";
			// 
			// uiSeparator2
			// 
			this.uiSeparator2.BackColor = System.Drawing.Color.Transparent;
			this.uiSeparator2.FrameStyle = Janus.Windows.EditControls.FrameStyle.Top;
			this.uiSeparator2.Location = new System.Drawing.Point(15, 135);
			this.uiSeparator2.Name = "uiSeparator2";
			this.uiSeparator2.Size = new System.Drawing.Size(560, 10);
			this.uiSeparator2.TabIndex = 15;
			// 
			// uiSeparator1
			// 
			this.uiSeparator1.BackColor = System.Drawing.Color.Transparent;
			this.uiSeparator1.FrameStyle = Janus.Windows.EditControls.FrameStyle.Top;
			this.uiSeparator1.Location = new System.Drawing.Point(15, 64);
			this.uiSeparator1.Name = "uiSeparator1";
			this.uiSeparator1.Size = new System.Drawing.Size(560, 10);
			this.uiSeparator1.TabIndex = 14;
			// 
			// lblScenarioExecutionDate
			// 
			this.lblScenarioExecutionDate.AutoSize = true;
			this.lblScenarioExecutionDate.BackColor = System.Drawing.Color.Transparent;
			this.lblScenarioExecutionDate.Location = new System.Drawing.Point(25, 207);
			this.lblScenarioExecutionDate.Name = "lblScenarioExecutionDate";
			this.lblScenarioExecutionDate.Size = new System.Drawing.Size(93, 13);
			this.lblScenarioExecutionDate.TabIndex = 9;
			this.lblScenarioExecutionDate.Text = "<Exécuté le :>";
			// 
			// lblScenarioModificationDate
			// 
			this.lblScenarioModificationDate.AutoSize = true;
			this.lblScenarioModificationDate.BackColor = System.Drawing.Color.Transparent;
			this.lblScenarioModificationDate.Location = new System.Drawing.Point(25, 182);
			this.lblScenarioModificationDate.Name = "lblScenarioModificationDate";
			this.lblScenarioModificationDate.Size = new System.Drawing.Size(88, 13);
			this.lblScenarioModificationDate.TabIndex = 8;
			this.lblScenarioModificationDate.Text = "<Modifié le :>";
			// 
			// lblScenarioCreationDate
			// 
			this.lblScenarioCreationDate.AutoSize = true;
			this.lblScenarioCreationDate.BackColor = System.Drawing.Color.Transparent;
			this.lblScenarioCreationDate.Location = new System.Drawing.Point(25, 158);
			this.lblScenarioCreationDate.Name = "lblScenarioCreationDate";
			this.lblScenarioCreationDate.Size = new System.Drawing.Size(76, 13);
			this.lblScenarioCreationDate.TabIndex = 7;
			this.lblScenarioCreationDate.Text = "<Créé le :>";
			// 
			// lblScenarioSize
			// 
			this.lblScenarioSize.AutoSize = true;
			this.lblScenarioSize.BackColor = System.Drawing.Color.Transparent;
			this.lblScenarioSize.Location = new System.Drawing.Point(25, 110);
			this.lblScenarioSize.Name = "lblScenarioSize";
			this.lblScenarioSize.Size = new System.Drawing.Size(64, 13);
			this.lblScenarioSize.TabIndex = 5;
			this.lblScenarioSize.Text = "<Taille :>";
			// 
			// lblScenarioLocation
			// 
			this.lblScenarioLocation.AutoSize = true;
			this.lblScenarioLocation.BackColor = System.Drawing.Color.Transparent;
			this.lblScenarioLocation.Location = new System.Drawing.Point(25, 86);
			this.lblScenarioLocation.Name = "lblScenarioLocation";
			this.lblScenarioLocation.Size = new System.Drawing.Size(111, 13);
			this.lblScenarioLocation.TabIndex = 4;
			this.lblScenarioLocation.Text = "<Emplacement :>";
			// 
			// picScenario
			// 
			this.picScenario.BackColor = System.Drawing.Color.Transparent;
			this.picScenario.Image = ((System.Drawing.Image)(resources.GetObject("picScenario.Image")));
			this.picScenario.Location = new System.Drawing.Point(25, 25);
			this.picScenario.Name = "picScenario";
			this.picScenario.Size = new System.Drawing.Size(32, 32);
			this.picScenario.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picScenario.TabIndex = 1;
			this.picScenario.TabStop = false;
			// 
			// txtScenarioName
			// 
			this.txtScenarioName.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtScenarioName.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtScenarioName.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtScenarioName.Location = new System.Drawing.Point(87, 31);
			this.txtScenarioName.Name = "txtScenarioName";
			this.txtScenarioName.Size = new System.Drawing.Size(488, 21);
			this.txtScenarioName.TabIndex = 0;
			this.txtScenarioName.Text = "<Scenario Name>";
			this.txtScenarioName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.txtScenarioName.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			this.txtScenarioName.Enter += new System.EventHandler(this.editBox_Enter);
			// 
			// uiTabPageExecution
			// 
			this.uiTabPageExecution.Controls.Add(this.gbxAutoRefresh);
			this.uiTabPageExecution.Controls.Add(this.gbxHeaderTimeout);
			this.uiTabPageExecution.Controls.Add(this.gbxTechnology);
			this.uiTabPageExecution.Image = ((System.Drawing.Image)(resources.GetObject("uiTabPageExecution.Image")));
			this.uiTabPageExecution.Key = "tpExecution";
			this.uiTabPageExecution.Location = new System.Drawing.Point(1, 23);
			this.uiTabPageExecution.Name = "uiTabPageExecution";
			this.uiTabPageExecution.Size = new System.Drawing.Size(592, 360);
			this.uiTabPageExecution.TabIndex = 1;
			this.uiTabPageExecution.Text = "<Execution>";
			this.uiTabPageExecution.Visible = false;
			// 
			// gbxAutoRefresh
			// 
			this.gbxAutoRefresh.BackColor = System.Drawing.Color.Transparent;
			this.gbxAutoRefresh.Controls.Add(this.ptbAutoRefreshDelay);
			this.gbxAutoRefresh.Location = new System.Drawing.Point(10, 117);
			this.gbxAutoRefresh.Name = "gbxAutoRefresh";
			this.gbxAutoRefresh.Size = new System.Drawing.Size(576, 104);
			this.gbxAutoRefresh.TabIndex = 1;
			this.gbxAutoRefresh.TabStop = false;
			this.gbxAutoRefresh.Text = "<Auto-Refresh>";
			// 
			// ptbAutoRefreshDelay
			// 
			this.ptbAutoRefreshDelay.BackColor = System.Drawing.Color.Transparent;
			this.ptbAutoRefreshDelay.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.Control;
			this.ptbAutoRefreshDelay.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
			this.ptbAutoRefreshDelay.GroupText = "";
			this.ptbAutoRefreshDelay.Location = new System.Drawing.Point(16, 20);
			this.ptbAutoRefreshDelay.Maximum = 99999;
			this.ptbAutoRefreshDelay.MaxLength = 5;
			this.ptbAutoRefreshDelay.Minimum = 1;
			this.ptbAutoRefreshDelay.Name = "ptbAutoRefreshDelay";
			this.ptbAutoRefreshDelay.Size = new System.Drawing.Size(272, 72);
			this.ptbAutoRefreshDelay.TabIndex = 0;
			this.ptbAutoRefreshDelay.Unit = Mitanor.MelnoRen.PaseoObjects.TimeUnit.Seconds;
			this.ptbAutoRefreshDelay.UnitDisplayed = Mitanor.Controls.EditBox.Timeout.TimeUnitsDisplayed.All;
			this.ptbAutoRefreshDelay.UnitLabel = "<Unité>";
			this.ptbAutoRefreshDelay.Value = 1;
			this.ptbAutoRefreshDelay.ValueLabel = "<Refresh Delay>";
			this.ptbAutoRefreshDelay.VisualStyle = Mitanor.Controls.EditBox.Advanced.PaseoVisualStyle.Office2003;
			// 
			// gbxHeaderTimeout
			// 
			this.gbxHeaderTimeout.BackColor = System.Drawing.Color.Transparent;
			this.gbxHeaderTimeout.Controls.Add(this.ptbHeaderTimeout);
			this.gbxHeaderTimeout.Location = new System.Drawing.Point(10, 12);
			this.gbxHeaderTimeout.Name = "gbxHeaderTimeout";
			this.gbxHeaderTimeout.Size = new System.Drawing.Size(297, 88);
			this.gbxHeaderTimeout.TabIndex = 0;
			this.gbxHeaderTimeout.TabStop = false;
			this.gbxHeaderTimeout.Text = "<HeaderTimeout>";
			// 
			// ptbHeaderTimeout
			// 
			this.ptbHeaderTimeout.BackColor = System.Drawing.Color.Transparent;
			this.ptbHeaderTimeout.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.Control;
			this.ptbHeaderTimeout.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
			this.ptbHeaderTimeout.GroupText = "";
			this.ptbHeaderTimeout.Location = new System.Drawing.Point(16, 10);
			this.ptbHeaderTimeout.Maximum = 99999;
			this.ptbHeaderTimeout.MaxLength = 5;
			this.ptbHeaderTimeout.Minimum = 0;
			this.ptbHeaderTimeout.Name = "ptbHeaderTimeout";
			this.ptbHeaderTimeout.Size = new System.Drawing.Size(272, 72);
			this.ptbHeaderTimeout.TabIndex = 0;
			this.ptbHeaderTimeout.Unit = Mitanor.MelnoRen.PaseoObjects.TimeUnit.Seconds;
			this.ptbHeaderTimeout.UnitDisplayed = Mitanor.Controls.EditBox.Timeout.TimeUnitsDisplayed.All;
			this.ptbHeaderTimeout.UnitLabel = "<TimeOut Unit>";
			this.ptbHeaderTimeout.Value = 0;
			this.ptbHeaderTimeout.ValueLabel = "<TimeOut Value>";
			this.ptbHeaderTimeout.VisualStyle = Mitanor.Controls.EditBox.Advanced.PaseoVisualStyle.Office2003;
			// 
			// gbxTechnology
			// 
			this.gbxTechnology.BackColor = System.Drawing.Color.Transparent;
			this.gbxTechnology.Controls.Add(this.optTechnologyJava);
			this.gbxTechnology.Controls.Add(this.optTechnologyDotNet);
			this.gbxTechnology.Location = new System.Drawing.Point(314, 12);
			this.gbxTechnology.Name = "gbxTechnology";
			this.gbxTechnology.Size = new System.Drawing.Size(270, 88);
			this.gbxTechnology.TabIndex = 0;
			this.gbxTechnology.TabStop = false;
			this.gbxTechnology.Text = "<Technology>";
			// 
			// optTechnologyJava
			// 
			this.optTechnologyJava.BackColor = System.Drawing.Color.Transparent;
			this.optTechnologyJava.Image = ((System.Drawing.Image)(resources.GetObject("optTechnologyJava.Image")));
			this.optTechnologyJava.ImageSize = new System.Drawing.Size(20, 26);
			this.optTechnologyJava.Location = new System.Drawing.Point(17, 53);
			this.optTechnologyJava.Name = "optTechnologyJava";
			this.optTechnologyJava.Size = new System.Drawing.Size(250, 26);
			this.optTechnologyJava.TabIndex = 1;
			this.optTechnologyJava.Text = "<Java>";
			this.optTechnologyJava.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.optTechnologyJava.CheckedChanged += new System.EventHandler(this.optTechnology_CheckedChanged);
			// 
			// optTechnologyDotNet
			// 
			this.optTechnologyDotNet.BackColor = System.Drawing.Color.Transparent;
			this.optTechnologyDotNet.Checked = true;
			this.optTechnologyDotNet.Image = ((System.Drawing.Image)(resources.GetObject("optTechnologyDotNet.Image")));
			this.optTechnologyDotNet.ImageSize = new System.Drawing.Size(26, 16);
			this.optTechnologyDotNet.Location = new System.Drawing.Point(17, 26);
			this.optTechnologyDotNet.Name = "optTechnologyDotNet";
			this.optTechnologyDotNet.Size = new System.Drawing.Size(250, 23);
			this.optTechnologyDotNet.TabIndex = 0;
			this.optTechnologyDotNet.TabStop = true;
			this.optTechnologyDotNet.Text = "<DotNet>";
			this.optTechnologyDotNet.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.optTechnologyDotNet.CheckedChanged += new System.EventHandler(this.optTechnology_CheckedChanged);
			// 
			// uiTabPageAdvanced
			// 
			this.uiTabPageAdvanced.Controls.Add(this.gbxAdvanced);
			this.uiTabPageAdvanced.Image = ((System.Drawing.Image)(resources.GetObject("uiTabPageAdvanced.Image")));
			this.uiTabPageAdvanced.Key = "tpAdvanced";
			this.uiTabPageAdvanced.Location = new System.Drawing.Point(1, 23);
			this.uiTabPageAdvanced.Name = "uiTabPageAdvanced";
			this.uiTabPageAdvanced.Size = new System.Drawing.Size(592, 360);
			this.uiTabPageAdvanced.TabIndex = 3;
			this.uiTabPageAdvanced.Text = "<Avanced>";
			this.uiTabPageAdvanced.Visible = false;
			// 
			// gbxAdvanced
			// 
			this.gbxAdvanced.BackColor = System.Drawing.Color.Transparent;
			this.gbxAdvanced.Controls.Add(this.txtScenarioVersion);
			this.gbxAdvanced.Controls.Add(this.lblScenarioVersion);
			this.gbxAdvanced.Controls.Add(this.lblDescription);
			this.gbxAdvanced.Controls.Add(this.txtDescription);
			this.gbxAdvanced.Location = new System.Drawing.Point(10, 12);
			this.gbxAdvanced.Name = "gbxAdvanced";
			this.gbxAdvanced.Size = new System.Drawing.Size(571, 310);
			this.gbxAdvanced.TabIndex = 0;
			// 
			// txtScenarioVersion
			// 
			this.txtScenarioVersion.AllowParentheses = Janus.Windows.GridEX.TriState.False;
			this.txtScenarioVersion.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtScenarioVersion.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtScenarioVersion.FormatMask = Janus.Windows.GridEX.NumericEditFormatMask.Currency;
			this.txtScenarioVersion.Location = new System.Drawing.Point(163, 231);
			this.txtScenarioVersion.Name = "txtScenarioVersion";
			this.txtScenarioVersion.Size = new System.Drawing.Size(120, 21);
			this.txtScenarioVersion.TabIndex = 37;
			this.txtScenarioVersion.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
			this.txtScenarioVersion.Value = new decimal(new int[] {
																	0,
																	0,
																	0,
																	131072});
			this.txtScenarioVersion.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			// 
			// lblScenarioVersion
			// 
			this.lblScenarioVersion.AutoSize = true;
			this.lblScenarioVersion.BackColor = System.Drawing.Color.Transparent;
			this.lblScenarioVersion.Location = new System.Drawing.Point(12, 235);
			this.lblScenarioVersion.Name = "lblScenarioVersion";
			this.lblScenarioVersion.Size = new System.Drawing.Size(77, 13);
			this.lblScenarioVersion.TabIndex = 39;
			this.lblScenarioVersion.Text = "<Version :>";
			// 
			// lblDescription
			// 
			this.lblDescription.AutoSize = true;
			this.lblDescription.Location = new System.Drawing.Point(12, 20);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(89, 13);
			this.lblDescription.TabIndex = 38;
			this.lblDescription.Text = "<Description>";
			// 
			// txtDescription
			// 
			this.txtDescription.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtDescription.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtDescription.Location = new System.Drawing.Point(12, 39);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtDescription.Size = new System.Drawing.Size(534, 182);
			this.txtDescription.TabIndex = 36;
			this.txtDescription.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.txtDescription.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			// 
			// uiTabPageDebug
			// 
			this.uiTabPageDebug.Controls.Add(this.gbxDebug);
			this.uiTabPageDebug.Image = ((System.Drawing.Image)(resources.GetObject("uiTabPageDebug.Image")));
			this.uiTabPageDebug.Key = "tpDebug";
			this.uiTabPageDebug.Location = new System.Drawing.Point(1, 23);
			this.uiTabPageDebug.Name = "uiTabPageDebug";
			this.uiTabPageDebug.Size = new System.Drawing.Size(592, 360);
			this.uiTabPageDebug.TabIndex = 4;
			this.uiTabPageDebug.Text = "<Debug>";
			// 
			// gbxDebug
			// 
			this.gbxDebug.BackColor = System.Drawing.Color.Transparent;
			this.gbxDebug.Controls.Add(this.lblScenarioStatusValue);
			this.gbxDebug.Controls.Add(this.lblScenarioStatus);
			this.gbxDebug.Controls.Add(this.lblScenarioTypeValue);
			this.gbxDebug.Controls.Add(this.lblScenarioType);
			this.gbxDebug.Controls.Add(this.lblScenarioIdValue);
			this.gbxDebug.Controls.Add(this.lblScenarioId);
			this.gbxDebug.Controls.Add(this.lblMasterViewIdValue);
			this.gbxDebug.Controls.Add(this.lblMasterViewId);
			this.gbxDebug.Controls.Add(this.lblScenarioJobIdValue);
			this.gbxDebug.Controls.Add(this.lblScenarioJobId);
			this.gbxDebug.Location = new System.Drawing.Point(11, 13);
			this.gbxDebug.Name = "gbxDebug";
			this.gbxDebug.Size = new System.Drawing.Size(570, 334);
			this.gbxDebug.TabIndex = 37;
			this.gbxDebug.TabStop = false;
			this.gbxDebug.Text = "<Debug>";
			// 
			// lblScenarioStatusValue
			// 
			this.lblScenarioStatusValue.AutoSize = true;
			this.lblScenarioStatusValue.BackColor = System.Drawing.Color.Transparent;
			this.lblScenarioStatusValue.Location = new System.Drawing.Point(256, 153);
			this.lblScenarioStatusValue.Name = "lblScenarioStatusValue";
			this.lblScenarioStatusValue.Size = new System.Drawing.Size(151, 13);
			this.lblScenarioStatusValue.TabIndex = 44;
			this.lblScenarioStatusValue.Text = "<Scenario Status Value>";
			// 
			// lblScenarioStatus
			// 
			this.lblScenarioStatus.AutoSize = true;
			this.lblScenarioStatus.BackColor = System.Drawing.Color.Transparent;
			this.lblScenarioStatus.Location = new System.Drawing.Point(16, 153);
			this.lblScenarioStatus.Name = "lblScenarioStatus";
			this.lblScenarioStatus.Size = new System.Drawing.Size(124, 13);
			this.lblScenarioStatus.TabIndex = 43;
			this.lblScenarioStatus.Text = "<Scenario Status :>";
			// 
			// lblScenarioTypeValue
			// 
			this.lblScenarioTypeValue.AutoSize = true;
			this.lblScenarioTypeValue.BackColor = System.Drawing.Color.Transparent;
			this.lblScenarioTypeValue.Location = new System.Drawing.Point(256, 131);
			this.lblScenarioTypeValue.Name = "lblScenarioTypeValue";
			this.lblScenarioTypeValue.Size = new System.Drawing.Size(184, 13);
			this.lblScenarioTypeValue.TabIndex = 42;
			this.lblScenarioTypeValue.Text = "<Valeur du Type du Scénario>";
			// 
			// lblScenarioType
			// 
			this.lblScenarioType.AutoSize = true;
			this.lblScenarioType.BackColor = System.Drawing.Color.Transparent;
			this.lblScenarioType.Location = new System.Drawing.Point(16, 131);
			this.lblScenarioType.Name = "lblScenarioType";
			this.lblScenarioType.Size = new System.Drawing.Size(116, 13);
			this.lblScenarioType.TabIndex = 41;
			this.lblScenarioType.Text = "<Scenario Type :>";
			// 
			// lblScenarioIdValue
			// 
			this.lblScenarioIdValue.AutoSize = true;
			this.lblScenarioIdValue.BackColor = System.Drawing.Color.Transparent;
			this.lblScenarioIdValue.Location = new System.Drawing.Point(256, 106);
			this.lblScenarioIdValue.Name = "lblScenarioIdValue";
			this.lblScenarioIdValue.Size = new System.Drawing.Size(154, 13);
			this.lblScenarioIdValue.TabIndex = 40;
			this.lblScenarioIdValue.Text = "<Valeur de Scenario Id >";
			// 
			// lblScenarioId
			// 
			this.lblScenarioId.AutoSize = true;
			this.lblScenarioId.BackColor = System.Drawing.Color.Transparent;
			this.lblScenarioId.Location = new System.Drawing.Point(16, 106);
			this.lblScenarioId.Name = "lblScenarioId";
			this.lblScenarioId.Size = new System.Drawing.Size(100, 13);
			this.lblScenarioId.TabIndex = 39;
			this.lblScenarioId.Text = "<Scenario Id :>";
			// 
			// lblMasterViewIdValue
			// 
			this.lblMasterViewIdValue.AutoSize = true;
			this.lblMasterViewIdValue.BackColor = System.Drawing.Color.Transparent;
			this.lblMasterViewIdValue.Location = new System.Drawing.Point(256, 81);
			this.lblMasterViewIdValue.Name = "lblMasterViewIdValue";
			this.lblMasterViewIdValue.Size = new System.Drawing.Size(169, 13);
			this.lblMasterViewIdValue.TabIndex = 38;
			this.lblMasterViewIdValue.Text = "<Valeur de MasterView Id >";
			// 
			// lblMasterViewId
			// 
			this.lblMasterViewId.AutoSize = true;
			this.lblMasterViewId.BackColor = System.Drawing.Color.Transparent;
			this.lblMasterViewId.Location = new System.Drawing.Point(16, 81);
			this.lblMasterViewId.Name = "lblMasterViewId";
			this.lblMasterViewId.Size = new System.Drawing.Size(115, 13);
			this.lblMasterViewId.TabIndex = 37;
			this.lblMasterViewId.Text = "<MasterView Id :>";
			// 
			// lblScenarioJobIdValue
			// 
			this.lblScenarioJobIdValue.AutoSize = true;
			this.lblScenarioJobIdValue.BackColor = System.Drawing.Color.Transparent;
			this.lblScenarioJobIdValue.Location = new System.Drawing.Point(256, 57);
			this.lblScenarioJobIdValue.Name = "lblScenarioJobIdValue";
			this.lblScenarioJobIdValue.Size = new System.Drawing.Size(119, 13);
			this.lblScenarioJobIdValue.TabIndex = 36;
			this.lblScenarioJobIdValue.Text = "<Valeur de JobId >";
			// 
			// lblScenarioJobId
			// 
			this.lblScenarioJobId.AutoSize = true;
			this.lblScenarioJobId.BackColor = System.Drawing.Color.Transparent;
			this.lblScenarioJobId.Location = new System.Drawing.Point(16, 57);
			this.lblScenarioJobId.Name = "lblScenarioJobId";
			this.lblScenarioJobId.Size = new System.Drawing.Size(179, 13);
			this.lblScenarioJobId.TabIndex = 34;
			this.lblScenarioJobId.Text = "<Numéro unique de travail :>";
			// 
			// frmScenarioProperties
			// 
			this.ClientSize = new System.Drawing.Size(594, 425);
			this.Controls.Add(this.uiTabProperties);
			this.Controls.Add(this.uiBackground);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "frmScenarioProperties";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "<Scenario Properties>";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmScenarioProperties_KeyDown);
			this.Load += new System.EventHandler(this.frmScenarioProperties_Load);
			this.Controls.SetChildIndex(this.uiBackground, 0);
			this.Controls.SetChildIndex(this.uiTabProperties, 0);
			this.Controls.SetChildIndex(this.btnAccept, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			((System.ComponentModel.ISupportInitialize)(this.uiBackground)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiTabProperties)).EndInit();
			this.uiTabProperties.ResumeLayout(false);
			this.uiTabPageGeneral.ResumeLayout(false);
			this.uiTabPageGeneral.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiSeparator3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiSeparator2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiSeparator1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picScenario)).EndInit();
			this.uiTabPageExecution.ResumeLayout(false);
			this.gbxAutoRefresh.ResumeLayout(false);
			this.gbxHeaderTimeout.ResumeLayout(false);
			this.gbxTechnology.ResumeLayout(false);
			this.uiTabPageAdvanced.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gbxAdvanced)).EndInit();
			this.gbxAdvanced.ResumeLayout(false);
			this.gbxAdvanced.PerformLayout();
			this.uiTabPageDebug.ResumeLayout(false);
			this.gbxDebug.ResumeLayout(false);
			this.gbxDebug.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
		
		#region Private Methods
		/// <summary>
		/// Allows to Add a Property in the Scenario Properties Collection
		/// </summary>
		/// <param name="propertyName">The name of the Property to add or update</param>
		/// <param name="propertyValue">The Property value</param>
		/// <param name="propertyType">The Value Type of the Property</param>
		private void AddOrUdpateProperty(string propertyName, string propertyValue, PaseoCustomType propertyType)
		{
			// The indexer returns null when no property has this name. An existing property keeps
			// its own type and gets only the new value; propertyType is used only when a new
			// property is created.
			Property property = scenarioCommand.Scenario.Properties[propertyName];
			if (property != null)
				property.Value = propertyValue;
			else
			{
				property = new Property(propertyName, propertyValue, propertyType);
				scenarioCommand.Scenario.Properties.Add(property);
			}
		}

		/// <summary>
		/// Allows to disable Scenario properties
		/// </summary>
		public void DisableModification()
		{
			// Disables each direct child of every tab page. Controls inside group boxes become
			// unusable through their disabled box, and the accept and cancel buttons sit outside
			// the tabs, so they stay enabled. Load does not re-enable anything.
			foreach (UITabPage tabPage in uiTabProperties.TabPages)
			{
				foreach (Control control in tabPage.Controls)
				{
					control.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Initialize All Scenario properties
		/// </summary>
		private void InitializeText()
		{
			uiTabProperties.VisualStyle = TabVisualStyle.ExcelMobile;

			// Fills the title with an empty name; LoadScenarioProperties formats it again with the
			// real scenario name.
			this.Text = string.Format(resMgr.GetRessource("ScenarioDesigner.Info.ScenarioProperties"), string.Empty);
			
			// General		
			uiTabPageGeneral.Text = resMgr.GetRessource("ScenarioDesigner.Info.General");
			uiTabPageExecution.Text = resMgr.GetRessource("ScenarioDesigner.Info.Execution");
			uiTabPageAdvanced.Text = resMgr.GetRessource("ScenarioDesigner.Info.Advanced");

			lblScenarioName.Text = resMgr.GetRessource("ScenarioDesigner.Info.ScenarioName");
			// Builds a bold copy of the form's own font so the caption matches its family and
			// size.
			lblScenarioName.Font = new Font(this.Font.FontFamily.Name, this.Font.Size, FontStyle.Bold);

			// Adds " :" after the localized caption, matching the other captions.
			lblOwnerName.Text = string.Format("{0} :", resMgr.GetRessource("ScenarioDesigner.Info.ScenarioOwner"));
			lblOwnerGroupName.Text = string.Format("{0} :", resMgr.GetRessource("ScenarioDesigner.Info.ScenarioOwnerGroup"));
			lblDescription.Text = resMgr.GetRessource("ScenarioDesigner.Info.Description");
			lblScenarioType.Text = resMgr.GetRessource("ScenarioDesigner.Info.ScenarioType");
			lblScenarioLocation.Text = resMgr.GetRessource("ScenarioDesigner.Info.ScenarioLocation");
			lblScenarioSize.Text = resMgr.GetRessource("ScenarioDesigner.Info.ScenarioSize");
			lblScenarioCreationDate.Text = resMgr.GetRessource("ScenarioDesigner.Info.ScenarioCreationDate");
			lblScenarioModificationDate.Text = resMgr.GetRessource("ScenarioDesigner.Info.ScenarioModificationDate");
			lblScenarioExecutionDate.Text = resMgr.GetRessource("ScenarioDesigner.Info.ScenarioExecutionDate");
			lblScenarioJobId.Text = resMgr.GetRessource("ScenarioDesigner.Info.ScenarioJobId");
			lblScenarioVersion.Text = resMgr.GetRessource("ScenarioDesigner.Info.Version");

			// Placeholder "undefined" text for every value label. LoadScenarioProperties
			// overwrites only the labels it has data for, so for example the type stays undefined
			// when TaskType is None.
			lblScenarioTypeValue.Text = resMgr.GetRessource("ScenarioDesigner.Error.Undefined");
			lblScenarioLocationValue.Text = resMgr.GetRessource("ScenarioDesigner.Error.Undefined");
			lblScenarioSizeValue.Text = resMgr.GetRessource("ScenarioDesigner.Error.Undefined");
			lblScenarioCreationDateValue.Text = resMgr.GetRessource("ScenarioDesigner.Error.Undefined");
			lblScenarioModificationDateValue.Text = resMgr.GetRessource("ScenarioDesigner.Error.Undefined");
			lblScenarioExecutionDateValue.Text = resMgr.GetRessource("ScenarioDesigner.Error.Undefined");
			lblScenarioJobIdValue.Text = resMgr.GetRessource("ScenarioDesigner.Error.Undefined");
			lblScenarioJobIdValue.Text = resMgr.GetRessource("ScenarioDesigner.Error.Undefined");
			
			// Execution
			ptbAutoRefreshDelay.ValueLabel = resMgr.GetRessource("ScenarioDesigner.Info.Delay");
			// Both timeout boxes use the same delay and unit captions.
			ptbAutoRefreshDelay.UnitLabel = resMgr.GetRessource("ScenarioDesigner.Info.TimeUnit");

			ptbHeaderTimeout.ValueLabel = resMgr.GetRessource("ScenarioDesigner.Info.Delay");
			ptbHeaderTimeout.UnitLabel = resMgr.GetRessource("ScenarioDesigner.Info.TimeUnit");

			gbxTechnology.Text = resMgr.GetRessource("ScenarioDesigner.Info.Technology");
			gbxHeaderTimeout.Text = resMgr.GetRessource("ScenarioDesigner.Info.Header.Timeout");
			gbxAutoRefresh.Text = resMgr.GetRessource("ScenarioDesigner.Info.AutoRefresh");

			// Advanced
			gbxAdvanced.Text = string.Empty;

			// Simulation Technology
			this.optTechnologyDotNet.Text = resMgr.GetRessource("ScenarioDesigner.Info.Technology.DotNet");
			this.optTechnologyJava.Text = resMgr.GetRessource("ScenarioDesigner.Info.Technology.Java");
			// The CheckedChanged handler casts these Tags to Technology, so they must be set
			// before LoadScenarioProperties checks a button.
			this.optTechnologyDotNet.Tag = Technology.DotNet;
			this.optTechnologyJava.Tag = Technology.Java;

			// GroupBox Items
			this.txtScenarioName.Text = string.Empty;
			
			// Time Out Item
			this.ptbHeaderTimeout.Value = 0;
		}

		/// <summary>
		/// Verify properties set before valid them (OK Button)
		/// </summary>
		/// <returns>True if all properties are correct / False otherwise</returns>
		private bool IsValidProperties()
		{
			// Name is mandatory
			if (txtScenarioName.Text.Trim() == string.Empty)
			{
				// Each check works the same way: show a message, switch to the tab that holds the
				// faulty control, focus that control and return false, so only the first problem
				// found is reported. The name counts as empty when it is blank or whitespace only.
				MessageBox.Show(resMgr.GetRessource("ScenarioDesigner.Warning.MissingScenarioName"), Application.ProductName,  MessageBoxButtons.OK, MessageBoxIcon.Warning);
				uiTabProperties.SelectedTab = uiTabPageGeneral;
				txtScenarioName.Focus();
				return false;			
			}
			
			// Tests the untrimmed text, so surrounding spaces are passed to the character check.
			if (RegExpTools.HasForbiddenCharacters(ExpressionValidation.Name, txtScenarioName.Text))
			{
				MessageBox.Show(string.Format(resMgr.GetRessource("Common.Messages.HasForbiddenCharacters"), FORBIDDEN_CHARACTERS), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				uiTabProperties.SelectedTab = uiTabPageGeneral;
				txtScenarioName.Focus();
				return false;
			}

			// Time Out cannot be less than 0
			if (Convert.ToInt32(ptbHeaderTimeout.Value) < 0)
			{
				// The timeout value is converted to Int32 before it is compared with zero.
				MessageBox.Show(resMgr.GetRessource("ScenarioDesigner.Warning.InvalidTimeout"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				uiTabProperties.SelectedTab = uiTabPageExecution;
				ptbHeaderTimeout.Focus();
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Loads Scenario Properties witches have been set
		/// </summary>
		private void LoadScenarioProperties()
		{
			// With no command, the controls keep the placeholder text that InitializeText set.
			if (scenarioCommand == null)
				return;
			
			// Scenario Name / Location
			this.Text = string.Format(resMgr.GetRessource("ScenarioDesigner.Info.ScenarioProperties"), scenarioCommand.Scenario.Name);
			txtScenarioName.Text = scenarioCommand.Scenario.Name;

			if (scenarioSavePath != null)
			{
				// FileInfo.Length needs the file to exist at the saved path.
				FileInfo fileInfo = new FileInfo(scenarioSavePath);
				lblScenarioLocationValue.Text = scenarioSavePath;
				// Format the file size nicely
				float fileSizeKb = fileInfo.Length / 1024.0f;
				// Bytes are divided by 1024 and rounded to two decimals, for example 2560 bytes
				// give 2.5 and 1300 bytes give 1.27, followed by the kilobyte unit text.
				lblScenarioSizeValue.Text = string.Format(PROPERTY_FORMAT, Math.Round(fileSizeKb, 2), resMgr.GetRessource("Common.Info.Kilobytes"));
				// Both dates are formatted with the current culture's default format.
				lblScenarioCreationDateValue.Text = fileInfo.CreationTime.ToString();
				lblScenarioModificationDateValue.Text = fileInfo.LastWriteTime.ToString();
			}

			// Shown exactly as stored; the text is not parsed as a date.
			Property processDate = scenarioCommand.Scenario.Properties[SCENARIO_EXECUTION_DATE_PROPERTY];
			if (processDate != null)
				lblScenarioExecutionDateValue.Text = processDate.Value;

			// Timeout
			if (scenarioCommand.Scenario.LifeTime != null)
			{
				// A scenario with no LifeTime is shown as 0 minutes; saving then creates a
				// LifeTime from whatever the box holds.
				ptbHeaderTimeout.Value = Convert.ToInt32(scenarioCommand.Scenario.LifeTime.DelayValue);
				ptbHeaderTimeout.Unit = scenarioCommand.Scenario.LifeTime.DelayUnit;
			}
			else
			{
				ptbHeaderTimeout.Value = 0;
				ptbHeaderTimeout.Unit = TimeUnit.Minutes;
			}

			// Simulation Technology
			switch (scenarioCommand.Scenario.Technology)
			{
				// Checking a button raises optTechnology_CheckedChanged, which updates
				// scenarioTechnology. When DotNet is already checked no change occurs, but the
				// field already holds DotNet from the constructor, so it matches in either case.
				// Unknown values fall back to DotNet.
				case Technology.DotNet :
					optTechnologyDotNet.Checked = true;
					break;
				case Technology.Java :
					optTechnologyJava.Checked = true;
					break;
				default :
					optTechnologyDotNet.Checked = true;
					break;
			}
			
			// Unlike LifeTime, AutoRefresh is read with no null check.
			ptbAutoRefreshDelay.Value = Convert.ToInt32(scenarioCommand.Scenario.AutoRefresh.DelayValue);
			ptbAutoRefreshDelay.Unit = scenarioCommand.Scenario.AutoRefresh.DelayUnit;

			// Description
			txtDescription.Text = scenarioCommand.Scenario.Description;
			
			// Version
			this.txtScenarioVersion.Value = scenarioCommand.Scenario.Version;
			
			// Debug
			lblScenarioJobIdValue.Text = scenarioCommand.Header.JobID;
			// The debug IDs and status come from the parent, overwriting their placeholder text.
			lblMasterViewIdValue.Text = parentScenarioSheet.MasterView.ID;
			lblScenarioIdValue.Text = parentScenarioSheet.ScenarioCommand.Scenario.ID;

			// A None task type leaves the "undefined" placeholder.
			if (scenarioCommand.Header.TaskType != PaseoTaskType.None)
				lblScenarioTypeValue.Text = scenarioCommand.Header.TaskType.ToString();
			
			lblScenarioStatusValue.Text = parentScenarioSheet.ScenarioCommand.Scenario.Status.ToString();
		}

		/// <summary>
		/// Save Scenario properties into the scenario command
		/// </summary>
		private void SaveScenarioProperties()
		{
			// The trimmed name is given to the parent view, not directly to the command.
			parentScenarioSheet.ScenarioName = txtScenarioName.Text.Trim();
			// executionMode is assigned only in the constructor, so this always stores the integer
			// of ExecutionMode.Drived as text.
			AddOrUdpateProperty(SCENARIO_PROCESSMODE_PROPERTY, ((int) executionMode).ToString(), PaseoCustomType.Numeric);

			// A new LifeTime object replaces any earlier one on every save, even when the timeout
			// is 0.
			scenarioCommand.Scenario.LifeTime = new ScenarioLifeTime(ptbHeaderTimeout.Value, ptbHeaderTimeout.Unit);
			scenarioCommand.Scenario.Technology = scenarioTechnology;

			scenarioCommand.Scenario.AutoRefresh.DelayValue = ptbAutoRefreshDelay.Value;
			scenarioCommand.Scenario.AutoRefresh.DelayUnit = ptbAutoRefreshDelay.Unit;

			scenarioCommand.Scenario.Description = txtDescription.Text;
			
			// The decimal version from the edit box is narrowed to a float.
			scenarioCommand.Scenario.Version = Convert.ToSingle(this.txtScenarioVersion.Value);

			// Force the modified to be saved
			parentScenarioSheet.IsModified = true;
		}

		/// <summary>
		/// Springs up a folder selector to choose a directory
		/// </summary>
		/// <returns>A String directory path</returns>
		private string SelectDirectory()
		{
			// Returns the chosen path when the user presses OK, and null on cancel or close.
			FolderBrowserDialog folderDlg = new FolderBrowserDialog();
			DialogResult result = folderDlg.ShowDialog();
			if (result == DialogResult.OK) 
			{
				return folderDlg.SelectedPath;
			}

			return null;
		}
		#endregion
		
		#region Events Indexer for inherited class
		/// <summary>
		/// Event when use clic on Valid Button
		/// </summary>
		/// <param name="sender">The original sender object</param>
		/// <param name="e">Information about the event</param>
		public override void btnAccept_Click(object sender, EventArgs e)
		{
			// If validation fails, the form stays open with the faulty control already focused by
			// IsValidProperties; the scenario is saved before Accept is called.
			if (IsValidProperties())
			{
				SaveScenarioProperties();
				Accept();
			}
		}
		#endregion

		#region Form events overrides
		/// <summary>
		/// Cleanup any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Frees the designer components only when called from Dispose, then lets the base form
			// release its own resources.
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Janus EditBox events

		/// <summary>
		/// When the editBox gets the focus, the text is selected
		/// </summary>
		/// <param name="sender">Information about the sender of the event</param>
		/// <param name="e">Information about the event</param>
		private void editBox_Enter(object sender, System.EventArgs e)
		{
			// Wired only to txtScenarioName; selecting all the text on entry lets typing replace
			// the whole name.
			if (sender is EditBox)
			{
				EditBox editBox = (EditBox) sender;
				editBox.SelectAll();
			}
		}
		#endregion
		#region Janus.Windows.UI RadioButton events

		/// <summary>
		/// When one radio button is checked
		/// </summary>
		/// <param name="sender">Information about the sender of the event</param>
		/// <param name="e">Information about the event</param>
		private void optTechnology_CheckedChanged(object sender, System.EventArgs e)
		{
			if (sender is UIRadioButton)
			{
				UIRadioButton radioButton = (UIRadioButton) sender;
				// The button being unchecked raises the event too; ignoring it stops its Tag from
				// overwriting the newly selected technology.
				if (radioButton.Checked)
					scenarioTechnology = (Technology)(radioButton.Tag);
			}
		}
		#endregion

		private void frmScenarioProperties_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyPreview, set in InitializeComponent, lets the form receive this shortcut even
			// while a child control has the focus.
			if (e.Control && e.Shift && e.KeyCode == Keys.D)
				uiTabPageDebug.TabVisible = !uiTabPageDebug.TabVisible;
		}

		private void frmScenarioProperties_Load(object sender, EventArgs e)
		{
			// This order matters: InitializeText resets the name and timeout and sets the radio
			// Tags, and the load step then overwrites those defaults with the scenario's values.
			InitializeText();
			LoadScenarioProperties();

			// Force the focus
			ActiveControl = txtScenarioName;
		}
	}
}
