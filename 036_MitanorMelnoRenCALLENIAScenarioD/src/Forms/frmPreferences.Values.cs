using System;
using System.Windows.Forms;
using Mitanor.MelnoRen.SettingsObjects;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
	public partial class frmPreferences
	{
		/// <summary>
		/// Fills the choices that do not come from an enum: zoom levels, and the default colours
		/// offered by the colour buttons.
		/// </summary>
		private void SetDefaultValues()
		{
			this.cbZoomLevels.Items.Clear();
			foreach (int zoom in frmScenarioView.ZoomLevels)
			{
				this.cbZoomLevels.Items.Add(new Janus.Windows.EditControls.UIComboBoxItem(zoom + " %", zoom));
			}
			this.ucbMasterViewBackColor.ColorPicker.AutomaticColor = Preferences.GetDefaultAddFlowBackColor();
			this.ucbLoopFlowBackColor.ColorPicker.AutomaticColor = Preferences.GetDefaultLoopFlowBackColor();
		}

		/// <summary>
		/// Shows the preferences being edited in the controls.
		/// </summary>
		private void LoadPreferences()
		{
			this.cbWrappersView.SelectedValue = this.prefs.WrappersBarView;
			this.ucbMasterViewBackColor.SelectedColor = this.prefs.AddFlowBackColor;
			this.ucbLoopFlowBackColor.SelectedColor = this.prefs.LoopFlowBackColor;
			this.cbTextSize.SelectedValue = this.prefs.TextSize;
			this.cbZoomLevels.SelectedValue = this.prefs.ZoomLevel;
			// The grid style combo holds the diagram's own grid styles, which follow the same order.
			this.cbGridStyle.SelectedValue = (Lassalle.Flow.GridStyle)(int)this.prefs.AddFlowGridStyle;
			this.chkShowGrid.Checked = this.prefs.AddFlowShowGrid;
			this.cbGridStyle.Enabled = this.prefs.AddFlowShowGrid;
			this.cbLinkStyle.SelectedValue = this.prefs.LinkGraphicalType;
			// An address of the preferences that this machine no longer has is listed so it stays
			// selected.
			if (this.cbLocalIPs.Items[this.prefs.LocalIP] == null)
			{
				this.cbLocalIPs.Items.Add(this.prefs.LocalIP, this.prefs.LocalIP);
			}
			this.cbLocalIPs.SelectedValue = this.prefs.LocalIP;
			this.txtSenderPort.Value = (ushort)this.prefs.LocalPort;
			this.iudExecutionBackupFileNumber.Value = this.prefs.ExecutionBackupFileNumber;
			this.tvResetCustomMessagesBoxes.Nodes["nodEnableForbiddenCharactersMessage"].Checked = !this.prefs.StopForbiddenCharactersMessage;
			UpdateWarning();
		}
	}
}
