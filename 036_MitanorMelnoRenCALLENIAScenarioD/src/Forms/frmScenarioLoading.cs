using System.Windows.Forms;
using Mitanor.Controls.CommonForms;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
    #region Enums

    /// <summary>
    /// Scenario loading event handler
    /// </summary>
    public delegate void ScenarioLoadingEventHandler(object sender, ScenarioLoadingEventArgs e);
    #endregion

}
