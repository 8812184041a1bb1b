/*
 * Writes an HTML information page for one scenario into its solution folder when the object is
 * constructed. The constructor stores the scenario and the page helper, then builds the page only
 * if the scenario's folder already exists. The page helper supplies the labels, images, page
 * template and frame.
 */
using System;
using System.IO;
using System.Text;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.RegistryOps;

namespace Mitanor.MelnoRen.ToolBox
{
    public class ScenarioHtml
	{
		#region les attributs
		private Scenario scenario;
		private DefaultPage page;
		#endregion
		#region constructeur

        public ScenarioHtml(Scenario scenario, DefaultPage page)
        {
            this.scenario = scenario;
            this.page = page;
            DirectoryInfo dirInfo=new System.IO.DirectoryInfo(string.Format("{0}/{1}",this.page.PathSolution,this.page.NameScenario));
			// Nothing is written when the folder is missing, and the constructor returns without
			// error.
			if(!dirInfo.Exists)
				return;
			InformationsScenario();
        }

		#endregion
		#region les méthodes privées
		
		private void InformationsScenario()
		{
			string pathFile = string.Format("{0}/{1}/{2}.htm",page.PathSolution,page.NameScenario,scenario.Name);
			// Passing false overwrites any existing file of the same name, and the text is written
			// in the platform's default encoding.
			StreamWriter streamW = new StreamWriter (pathFile,false,Encoding.Default);
			StringBuilder builder = new StringBuilder();
			builder.AppendFormat("<TR><TD class=\"name\">{0}{1}</TD><TR>",page.GetHtmlImg(DefaultPage.GetPngImgName("Logo.Paseo"),""),scenario.Name);
			builder.AppendFormat("<TR><TD><a class=\"parameter\">{0} :</a> {1}</TD></TR>",page.common.Description,scenario.Description);
			// The status row is added only when the page is built during execution.
			if(page.IsInExecution)
				builder.AppendFormat("<TR><TD><a class=\"parameter\">{0} :</a> {1}</TD></TR>",page.common.Status,page.common.GetStatus(scenario.Status));
			builder.AppendFormat("<TR><TD><a class=\"parameter\">{0} :</a> {1}</TD></TR>",page.common.Version,scenario.Version);
			// Shows the raw auto-refresh value with its unit label, not converted to seconds.
			builder.AppendFormat("<TR><TD><a class=\"parameter\">{0} :</a> {1} {2}</TD></TR>",page.common.AutoRefresh,scenario.AutoRefresh.DelayValue,
				page.common.GetUnit(scenario.AutoRefresh.DelayUnit));
			page.GetGraphImg(scenario.ID);
			string contenu = page.CreatePage(Page.Scenario,builder.ToString());
			streamW.Write(contenu);
			streamW.Flush();
			streamW.Close();
			page.WriteFrame(scenario.Name,scenario.ID);
		}
		#endregion
	}
}
