using System;
using System.IO;
using System.Text;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.ToolBox
{
	/// <summary>
	/// Writes one page per loop of the scenario, like TreatmentsHtml; nothing is written when the
	/// scenario folder is missing.
	/// </summary>
	public class LoopsHtml
	{
		LoopCollection loopCollection;
		DefaultPage page;

		public LoopsHtml(LoopCollection loopCollection, DefaultPage page)
		{
			this.loopCollection=loopCollection;
			this.page=page;

			DirectoryInfo diParent = new DirectoryInfo(Path.Combine(this.page.PathSolution,this.page.NameScenario));
			if (!diParent.Exists )
				return;
			foreach (Loop loop in loopCollection )
				LoopHtml(Path.Combine(diParent.FullName,string.Format("{0}.htm",loop.Name) ),loop);
		}
		private void LoopHtml(string nameFile,Loop loop)
		{
			StreamWriter sw = new StreamWriter(nameFile,false,System.Text.Encoding.Default);
			StringBuilder sb = new StringBuilder();
			sb.Append("<table width=\"100%\">");
			sb.AppendFormat("<TR><TD class=\"name\">{0}{1}</TD></TR>",page.GetHtmlImg(DefaultPage.GetPngImgName(DefaultPage.IMG_LOOP),""),loop.Name);
			sb.AppendFormat("<TR><TD><a class=\"parameter\">{0} :</a> {1}</TD></TR>",page.common.Description,loop.Description);
			if (page.IsInExecution )
				sb.AppendFormat("<TR><TD><a class=\"parameter\">{0} :</a> {1}</TD></TR>",page.common.Status,page.common.GetStatus(loop.Status ));
			sb.AppendFormat("<TR><TD><a class=\"parameter\">{0} :</a> {1} : {2}</TD></TR>",page.common.TriggerCondition,
				page.ParseConditions(loop.TriggerCondition.Formula ),loop.TriggerCondition.Edited );
			sb.AppendFormat("<TR><TD><a class=\"parameter\">{0} :</a> {1} : {2}</TD></TR>",page.common.RepeatCondition,
				page.ParseConditions(loop.RepeatCondition.Formula ),loop.RepeatCondition.Edited );
			if (page.IsInExecution )
				sb.AppendFormat("<TR><TD><a class=\"parameter\">{0} :</a> {1}</TD></TR>",page.common.Iteration,loop.Iteration);
			sb.Append("</table>");

			string contenu = page.CreatePage (Page.Loop , sb.ToString ()  );
			sw.Write(contenu );
			sw.Flush();
			sw.Close();
			// The loop's own flow image is the one its targets' frames show; the loop's frame
			// shows its parent's, as in LoopToPdf.
			page.GetGraphImg(loop.ID);
			page.WriteFrame(loop.Name,loop.Parent );
		}
	}
}
