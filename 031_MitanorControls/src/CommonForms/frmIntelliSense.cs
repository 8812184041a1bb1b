/*
 * A borderless popup lists a scenario's variables, optionally filtered by type, and, on request,
 * the known functions with their signatures. The user picks one entry to insert as an expression.
 * The constructor fills and sorts the tree and selects the first node. Double-click or Tab, Return
 * or Space stores the chosen node's name in SelectedExpression. Escape marks the popup as
 * cancelled. Either way the form is hidden rather than closed, so the caller can then read
 * SelectedExpression and Cancel.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.MelnoRen.RegistryOps;

namespace Mitanor.Controls.CommonForms
{
	/// <summary>
	/// Summary description for frmIntelliSense.
	/// </summary>
	public class frmIntelliSense : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ImageList ilVariables;
		private System.Windows.Forms.TreeView tvVariables;
		private bool cancel = false;
		/// <summary>
		/// Set when no scenario name is given; SelectExpression then ignores the shown message
		/// node.
		/// </summary>
		private bool error = false;
		private RegistryManager registryMgr = new RegistryManager();
		private PaseoRessourcesManager resMgr = new PaseoRessourcesManager();
		private string selectedExpression = null;
		private string scenarioName = null;
		private PaseoCustomType variableFilterType = PaseoCustomType.All;
		private VariableCollection variables = new VariableCollection();
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public VariableCollection Variables
		{
			get {return this.variables;}
		}
		public string SelectedExpression
		{
			get {return this.selectedExpression;}
		}
		public bool Cancel
		{
			get {return this.cancel;}
		}
		
		/// <summary>
		/// Shows variables of every type plus the function list.
		/// </summary>
		public frmIntelliSense(string scenarioName) : this(scenarioName, PaseoCustomType.All, true)
		{
		}
		
		public frmIntelliSense(string scenarioName, PaseoCustomType variableFilterType, bool showFunctions)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.scenarioName = scenarioName;
			this.variableFilterType = variableFilterType;
			this.FillVariables();
			if (showFunctions)
				this.FillFunctions();
			// Sorting happens after both variables and functions are added, so the two groups are
			// mixed alphabetically.
			this.tvVariables.Sort();
			if (this.tvVariables.Nodes.Count > 0)
				this.tvVariables.SelectedNode = this.tvVariables.Nodes[0];
			this.ActiveControl = this.tvVariables;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIntelliSense));
			this.ilVariables = new System.Windows.Forms.ImageList(this.components);
			this.tvVariables = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// ilVariables
			// 
			this.ilVariables.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilVariables.ImageStream")));
			this.ilVariables.TransparentColor = System.Drawing.Color.Transparent;
			this.ilVariables.Images.SetKeyName(0, "Text");
			this.ilVariables.Images.SetKeyName(1, "Numeric");
			this.ilVariables.Images.SetKeyName(2, "Boolean");
			this.ilVariables.Images.SetKeyName(3, "Password");
			this.ilVariables.Images.SetKeyName(4, "Date");
			this.ilVariables.Images.SetKeyName(5, "System");
			this.ilVariables.Images.SetKeyName(6, "Function");
			// 
			// tvVariables
			// 
			this.tvVariables.BackColor = System.Drawing.SystemColors.Window;
			this.tvVariables.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tvVariables.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvVariables.FullRowSelect = true;
			this.tvVariables.ImageIndex = 0;
			this.tvVariables.ImageList = this.ilVariables;
			this.tvVariables.Indent = 19;
			this.tvVariables.Location = new System.Drawing.Point(0, 0);
			this.tvVariables.Margin = new Padding(0);
			this.tvVariables.Name = "tvVariables";
			this.tvVariables.SelectedImageIndex = 0;
			this.tvVariables.ShowLines = false;
			this.tvVariables.ShowNodeToolTips = true;
			this.tvVariables.Size = new System.Drawing.Size(212, 172);
			this.tvVariables.TabIndex = 0;
			this.tvVariables.TabStop = false;
			this.tvVariables.DoubleClick += new System.EventHandler(this.tvVariables_DoubleClick);
			this.tvVariables.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvVariables_KeyDown);
			// 
			// frmIntelliSense
			// 
			this.CausesValidation = false;
			this.ClientSize = new System.Drawing.Size(212, 172);
			this.ControlBox = false;
			this.Controls.Add(this.tvVariables);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(50, 80);
			this.Name = "frmIntelliSense";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmIntelliSense_KeyDown);
			this.ResumeLayout(false);
		}
		#endregion
		private void ClearVariables()
		{
			// Bracketed by BeginUpdate/EndUpdate so the tree redraws once.
			this.tvVariables.BeginUpdate();
			this.tvVariables.Nodes.Clear();
			this.selectedExpression = null;
			this.variables.Clear();
			this.tvVariables.EndUpdate();
		}

		private void FillFunctions()
		{
			// Function nodes use the image keyed "Function" in ilVariables for both normal and
			// selected states.
			int index = this.ilVariables.Images.IndexOfKey("Function");
			ArrayList functionNames = FunctionContextCollection.GetFunctionNames();
			foreach(string name in functionNames)
			{
				TreeNode tnFunction = new TreeNode(name, index, index);
				// Contexts are looked up by the lower-cased function name, while the node shows
				// the name as returned.
				FunctionContext context = FunctionContextCollection.GetContext(name.ToLower());
				tnFunction.ToolTipText = context.HelpText;
				foreach(Signature sig in context.Signatures)
				{
					TreeNode tnSignature = new TreeNode(sig.Text, index, index);
					// The Name is what SelectExpression returns, so choosing a signature yields
					// its text.
					tnSignature.Name = sig.Text;
					tnSignature.ToolTipText = sig.HelpText;
					tnFunction.Nodes.Add(tnSignature);
				}
				this.tvVariables.Nodes.Add(tnFunction);
			}
		}

		private void FillVariables()
		{
			// Starts at the minimum form width and grows to the widest measured variable name.
			int width = this.MinimumSize.Width;
			try
			{
				Graphics g = CreateGraphics();
				this.tvVariables.BeginUpdate();
				if (this.scenarioName != null && this.scenarioName != string.Empty)
				{
					this.error = false;
					VariableCollection newVariables = this.registryMgr.GetVariablesByType(this.scenarioName, this.variableFilterType);
					foreach(Variable v in newVariables)
					{
						// The key is SurroundedName, which SelectExpression later returns, while
						// Name is only displayed. The type's string selects the matching image key
						// in ilVariables, such as "Text" or "Numeric".
						TreeNode tn = this.tvVariables.Nodes.Add(v.SurroundedName, v.Name, v.Type.ToString(), v.Type.ToString());
						tn.ToolTipText = v.Description;
						this.variables.Add(v);
						Size size = g.MeasureString(v.Name, this.Font).ToSize();
						if (width < size.Width)
							width = size.Width;
					}
				}
				else
				{
					// Shown in red as a single message node when the scenario name is null or
					// empty.
					TreeNode tn = this.tvVariables.Nodes.Add(this.resMgr.GetRessource("Controls.IntelliSense.ScenarioUndefined"));
					tn.ForeColor = Color.Red;
					this.error = true;
				}
				if (this.tvVariables.Nodes.Count > 0)
					this.tvVariables.SelectedNode = this.tvVariables.Nodes[0];
			}
			catch(Exception ex)
			{
				// Errors are only written to the console, and the popup shows whatever nodes were
				// added before the failure.
				System.Console.WriteLine(ex.Message);
			}
			finally
			{
				this.tvVariables.EndUpdate();
				// Adds room for the icon, indent and a 50-pixel margin. For example, a widest name
				// of 120 pixels with a 16-pixel image gives 120+16+19+50 = 205. That is below the
				// designed 212, so the form keeps its width.
				width = width + this.ilVariables.ImageSize.Width + this.tvVariables.Indent + 50;
				if (this.Width < width)
					this.Size = new Size(width, this.Height);
			}
		}

		private void SelectExpression()
		{
			if (this.tvVariables.SelectedNode != null && !this.error)
			{
				// A leaf node gives its own Name. A function node with signatures gives its first
				// signature's Name instead.
				if (this.tvVariables.SelectedNode.Nodes.Count == 0)
					this.selectedExpression = this.tvVariables.SelectedNode.Name;
				else
					this.selectedExpression = this.tvVariables.SelectedNode.FirstNode.Name;
			}
			this.cancel = false;
			// Hidden, not closed, so the caller can still read SelectedExpression and Cancel.
			this.Hide();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Keys reaching the form itself get the same handling as keys in the tree.
		/// </summary>
		private void frmIntelliSense_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			this.tvVariables_KeyDown(sender, e);
		}

		private void tvVariables_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.Escape:
					// Leaves selectedExpression as it was and only flags the cancel.
					this.cancel = true;
					this.Hide();     
					break;
				case Keys.Tab:
				case Keys.Return:
				case Keys.Space:
					this.SelectExpression();
					break;
			}
		}

		private void tvVariables_DoubleClick(object sender, System.EventArgs e)
		{
			this.SelectExpression();
		}
	}
}
