using System.Windows.Forms;
using Mitanor.Controls.CommonForms;
using Mitanor.MelnoRen.CALLENIAScenarioDesigner.ScenarioExecutor;
using Mitanor.Controls.HelpersLib.DiagnosisHelper;
using Mitanor.Controls.CALLENIAScenarioCommon;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
    #region Enums

    /// <summary>
    /// Scenario loading event handler
    /// </summary>
    public delegate void ScenarioLoadingEventHandler(object sender, ScenarioLoadingEventArgs e);
    #endregion

}
