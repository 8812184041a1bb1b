using System;
using System.Text;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.ToolBox
{
	/// <summary>
	/// HTML of the execution logs of a treatment: the log table, its styles and its script.
	/// </summary>
	public static class LogGenerator
	{
		/// <summary>
		/// Styles of the log table, appended to style.css
		/// </summary>
		public static string Styles()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("\nTD.information");
			sb.Append("\n{");
			sb.Append("\ncolor:Black;");
			sb.Append("\nfont-size: 8.5pt;");
			sb.Append("\n}");

			sb.Append("\nTD.warning");
			sb.Append("\n{");
			sb.Append("\ncolor:#E07000;");
			sb.Append("\nfont-size: 8.5pt;");
			sb.Append("\n}");

			sb.Append("\nTD.error");
			sb.Append("\n{");
			sb.Append("\ncolor:#B71C00;");
			sb.Append("\nfont-weight: bold;");
			sb.Append("\nfont-size: 8.5pt;");
			sb.Append("\n}");
			return sb.ToString();
		}

		/// <summary>
		/// Script of the log table: shows or hides the message rows of one log
		/// (a table row is shown with display '' rather than 'block')
		/// </summary>
		public static string JavaScript()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("\nfunction open_log(row){");
			sb.Append("\nvar r=document.getElementById(row);");
			sb.Append("\nif(r.style.display=='none'){r.style.display='';}");
			sb.Append("\nelse{r.style.display='none';}}");
			return sb.ToString();
		}

		/// <summary>
		/// Table of the logs of a treatment: one row per execution, whose messages show on click
		/// </summary>
		public static string TableCreate(Treatment treatment)
		{
			CommonDocumentation common = new CommonDocumentation();
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("<table width=\"100%\"><TR><TH>{0}</TH><TH>{1}</TH><TH>{2}</TH><TH>{3}</TH><TH>{4}</TH></TR>",
				common.StartTime, common.FinishTime, common.Informations, common.Warnings, common.Errors);
			int n = 0;
			foreach (Log l in treatment.TreatmentLogs)
			{
				string row = string.Format("log{0}", n);
				sb.AppendFormat("<TR class=\"{0}\" align=\"center\"><TD><a class=\"lien\" href=\"javascript:open_log('{1}')\">{2}</a></TD><TD>{3}</TD><TD>{4}</TD><TD>{5}</TD><TD>{6}</TD></TR>",
					(n % 2 == 1 ? "ligneI" : "ligneP"), row, l.BeginExecution, l.EndExecution, l.Informations.Count, l.Warnings.Count, l.Errors.Count);
				sb.AppendFormat("<TR style=\"display:none\" id=\"{0}\"><TD colspan=\"5\"><table width=\"100%\">", row);
				foreach (LogItem item in l.Informations)
					sb.AppendFormat("<tr><td class=\"information\">{0}</td></tr>", CharReplace(item.Message));
				foreach (LogItem item in l.Warnings)
					sb.AppendFormat("<tr><td class=\"warning\">{0}</td></tr>", CharReplace(item.Message));
				foreach (LogItem item in l.Errors)
					sb.AppendFormat("<tr><td class=\"error\">{0}</td></tr>", CharReplace(item.Message));
				sb.Append("</table></TD></TR>");
				n++;
			}
			sb.Append("</table>");
			return sb.ToString();
		}

		/// <summary>
		/// Text made safe for a page: HTML characters become entities, and so do braces, since the
		/// page text is used as a format string (DefaultPage.CreatePage)
		/// </summary>
		public static string CharReplace(string text)
		{
			StringBuilder sb = new StringBuilder(text);
			sb.Replace("&", "&amp;");
			sb.Replace("<", "&lt;");
			sb.Replace(">", "&gt;");
			sb.Replace("\"", "&quot;");
			sb.Replace("{", "&#123;");
			sb.Replace("}", "&#125;");
			sb.Replace("\r\n", "<br />");
			sb.Replace("\n", "<br />");
			return sb.ToString();
		}
	}
}
