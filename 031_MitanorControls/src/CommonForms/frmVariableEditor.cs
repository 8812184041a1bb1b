using System;
using System.Drawing;
using System.Windows.Forms;
using Mitanor.Controls.ComboBox;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.Controls.CommonForms
{
	/// <summary>
	/// Creates one scenario variable: name, type, value and description. The type list starts on
	/// the given type when it is one of the listed types. VariableResult is the new variable after
	/// accept and null after cancel.
	/// </summary>
	public class frmVariableEditor : frmBase
	{
		private TextBox txtName;
		private PaseoVariableTypes cbxType;
		private TextBox txtValue;
		private TextBox txtDescription;
		private Variable variableResult;

		public Variable VariableResult
		{
			get { return variableResult; }
		}

		public frmVariableEditor(string name, PaseoCustomType type)
		{
			InitializeComponent();
			this.Text = resMgr.GetRessource("ScenarioDesigner.Menus.NewVariable");
			this.txtName.Text = name;
			this.cbxType.FillCombo();
			if (this.cbxType.Items[type] != null)
			{
				this.cbxType.SelectedItem = this.cbxType.Items[type];
			}
		}

		private void InitializeComponent()
		{
			this.txtName = new TextBox();
			this.cbxType = new PaseoVariableTypes();
			this.txtValue = new TextBox();
			this.txtDescription = new TextBox();
			this.SuspendLayout();
			AddField(this.txtName, "ScenarioDesigner.Variable.Name", 0);
			AddField(this.cbxType, "ScenarioDesigner.Variable.Type", 1);
			AddField(this.txtValue, "ScenarioDesigner.Variable.Value", 2);
			AddField(this.txtDescription, "ScenarioDesigner.Variable.Description", 3);
			this.btnAccept.Location = new Point(112, 148);
			this.btnCancel.Location = new Point(206, 148);
			this.ClientSize = new Size(300, 180);
			this.Name = "frmVariableEditor";
			this.ResumeLayout(false);
		}

		private void AddField(Control field, string labelKey, int row)
		{
			Label label = new Label();
			label.Text = resMgr.GetRessource(labelKey);
			label.Location = new Point(12, 15 + row * 30);
			label.Size = new Size(90, 20);
			field.Location = new Point(104, 12 + row * 30);
			field.Size = new Size(184, 21);
			field.TabIndex = row;
			this.Controls.Add(label);
			this.Controls.Add(field);
		}

		public override void btnAccept_Click(object sender, EventArgs e)
		{
			if (this.txtName.Text.Trim() == string.Empty || this.cbxType.SelectedItem == null)
			{
				return;
			}
			this.variableResult = new Variable(this.txtName.Text.Trim(), this.txtValue.Text, (PaseoCustomType)this.cbxType.SelectedItem.Value, PaseoScope.Scenario);
			this.variableResult.Description = this.txtDescription.Text;
			Accept();
		}
	}
}
