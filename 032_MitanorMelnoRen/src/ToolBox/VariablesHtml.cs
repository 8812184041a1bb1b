/*
 * Writes the variables table page for a scenario into the scenario's folder under the page's
 * solution path, and does nothing when that folder is missing. The constructor does all the work.
 * It builds an HTML table row by row, wraps it through the page's CreatePage for the variables
 * page and overwrites variablesFiles.htm.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.ToolBox
{
	public class VariablesHtml
	{		
		private DefaultPage page;

		public VariablesHtml(VariableCollection variableCollection, DefaultPage page)
		{
			this.page			= page;			
			DirectoryInfo dir	= new DirectoryInfo(Path.Combine(this.page.PathSolution, this.page.NameScenario));
			if (dir.Exists)
			{					
				StreamWriter file			= new StreamWriter(Path.Combine(dir.FullName, "variablesFiles.htm"), false, Encoding.Default);
				StringBuilder sb			= new StringBuilder();
				sb.Append("<table width=\"100%\">");
				// An empty collection yields one blank row instead of a header.
				if (variableCollection.Count == 0)
					sb.Append("<tr><td>&nbsp;</td></tr>");
				else
				{
					bool alternance	= false;
					sb.AppendFormat("<TR><TH>Variable</TH><TH>Description</TH><TH>Type</TH><TH>Value</TH></TR>", page.common.Variable, page.common.Description, page.common.Type, page.common.Value);
					foreach (Variable v in variableCollection) 
					{
						// Outside execution, only scenario-scope variables are listed, so such a
						// page may hold just the header row.
						if (page.IsInExecution || v.Scope == PaseoScope.Scenario)
						{
							string name;
							// Scenario-scope names are shown as they are; other names go through
							// the page's ParseVariable.
							if (v.Scope == PaseoScope.Scenario)
								name		= v.Name;
							else
								name			= page.ParseVariable(v.Name);

							sb.AppendFormat("<TR class=\"{0}\" align=\"center\"><TD>{1}</TD><TD align=\"left\">&nbsp;{2}</TD><TD>{3}</TD><TD>{4}</TD></TR>",
								(alternance?"ligneI":"ligneP"),
								name,
								v.Description,
								page.GetHtmlImg(DefaultPage.GetTypeImgName(v.Type), ""),
								page.common.GetStatus(v.GetStringValue()));
							// Toggles only for rows actually written, so visible rows alternate
							// ligneP and ligneI even when skipped variables sit between them.
							alternance = !alternance;
						}
					}
				}
				sb.Append("</table>");
				string html		= page.CreatePage(Page.Variables, sb.ToString());
				file.Write(html);
				file.Flush();
				file.Close();
			}
		}		
	}
}
