/*
 * Writes one HTML page per treatment into the scenario's folder under the solution path.
 * DefaultPage supplies the layout, images and frames, and CommonDocumentation labels supply the
 * captions. The constructor does all the work: it first saves one small image per distinct
 * treatment type, then builds and writes each treatment's page.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Text;
using Mitanor.MelnoRen.Catalog;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.Ressources;

namespace Mitanor.MelnoRen.ToolBox
{
	/// <summary>
	/// Summary description for TreatmentsHtml.
	/// </summary>
	public class TreatmentsHtml
	{
		TreatmentCollection treatmentCollection;
		DefaultPage page;
		public TreatmentsHtml ( TreatmentCollection treatmentCollection,DefaultPage page)
		{
			this.treatmentCollection=treatmentCollection;
			this.page=page;

			DirectoryInfo diParent = new DirectoryInfo(Path.Combine(this.page.PathSolution,this.page.NameScenario));
			// When the scenario folder does not exist, neither images nor pages are produced.
			if (!diParent.Exists ) 
				return;
			LoadImage();
			foreach (Treatment ta in treatmentCollection ) 
			{
				// For a treatment named "Step1" the file is Step1.htm inside the scenario folder,
				// and an existing file is overwritten.
				string treatmentFile = Path.Combine(diParent.FullName,string.Format("{0}.htm",ta.Name) );
				TreatmentHtml(treatmentFile,ta);
			}
		}
		private void LoadImage()
		{
			// The Hashtable acts as a set keyed by the distinct Type values, so a type shared by
			// several treatments saves its image only once.
			Hashtable list = new Hashtable();
			foreach (Treatment ta in this.treatmentCollection ) 
				list[ta.Properties["Type"].Value] =null;

			
			{
				CatalogManager catalog = new CatalogManager();
				foreach (string type in list.Keys) 
				{
					Image imgeDsuntcha;
					// The type string is read as a catalog code with Convert.ToInt32, which throws
					// FormatException for non-numeric text.
					imgeDsuntcha = catalog.GetSmallImage(Convert.ToInt32(type) ) ;
					page.SaveImg(imgeDsuntcha, DefaultPage.GetImgName(type),System.Drawing.Imaging.ImageFormat.Bmp);
				}
			}
	
		}
		private void TreatmentHtml(string nameFile,Treatment treatment) 
		{
			StreamWriter sw = new StreamWriter(nameFile,false,System.Text.Encoding.Default);
			StringBuilder sb = new StringBuilder();
			sb.Append("<table width=\"100%\">");
			sb.AppendFormat("<TR><TD class=\"name\">{0}{1}</TD></TR>",page.GetHtmlImg(DefaultPage.GetImgName(treatment.Properties["Type"].Value ),""),treatment.Name);
			sb.AppendFormat("<TR><TD><a class=\"parameter\">{0} :</a> {1}</TD></TR>",page.common.Description,treatment.Description);
			// Status, start and finish times, validation and the log section appear only when the
			// page documents a scenario in execution.
			if (page.IsInExecution ) 
				sb.AppendFormat("<TR><TD><a class=\"parameter\">{0} :</a> {1}</TD></TR>",page.common.Status,page.common.GetStatus(treatment.Status ));
			sb.AppendFormat("<TR><TD><a class=\"parameter\">{0} :</a> {1} : {2}</TD></TR>",page.common.Condition,
				page.ParseConditions(treatment.Condition.Formula ),treatment.Condition.Edited );
			sb.AppendFormat("<TR><TD><a class=\"parameter\">{0} :</a> {1} {2}</TD></TR>",
				page.common.TreatementTimeout,treatment.TimeOut.DelayValue,page.common.GetUnit(treatment.TimeOut.DelayUnit) );
			if (page.IsInExecution ) 
			{
				sb.AppendFormat("<TR><TD><a class=\"parameter\">{0} :</a> {1}</TD></TR>",
					page.common.StartTime,treatment.TimeOut.StartTime);
				sb.AppendFormat("<TR><TD><a class=\"parameter\">{0} :</a> {1}</TD></TR>",
					page.common.FinishTime,treatment.TimeOut.FinishTime);
				sb.AppendFormat("<TR><TD><a class=\"parameter\">{0} :</a> {1}</TD></TR>",
					page.common.Validated,treatment.Validated ? page.common.Yes : page.common.No);
			}
			// The properties and logs blocks start hidden and are toggled by the page's open_close
			// script through the ids 'properties' and 'logs'.
			sb.AppendFormat("<tr><td><a class=\"lien\" href=\"javascript:open_close('properties')\">+ {0}</a><div style=\"display:none\" id=\"properties\">{1}</div></td></tr>",page.common.Properties,
				Properties(treatment.Properties ));
			if (page.IsInExecution ) 
			{
				sb.AppendFormat("<tr><td><a class=\"lien\" href=\"javascript:open_close('logs')\">+ {0}</a><div style=\"display:none\" id=\"logs\">{1}</div></td></tr>",page.common.Log,
					LogGenerator.TableCreate(treatment) );
			}
			sb.Append("</table>");			
			
			// The table is wrapped into a full page before it is written, and WriteFrame runs only
			// after the file is closed.
			string contenu = page.CreatePage (Page.Treatment , sb.ToString ()  );
			sw.Write(contenu ); 
			sw.Flush(); 
			sw.Close(); 
			page.WriteFrame(treatment.Name,treatment.Parent );
		}
		private string Properties(PropertyCollection properties ) 
		{
			StringBuilder sb = new StringBuilder();
			sb.Append ("<table width=\"100%\">");  
			foreach (Property pr in properties)
			{
				// Each property value passes through LogGenerator.CharReplace before it is
				// inserted into the row.
				sb.AppendFormat("<tr><td><a class=\"parameter\">{0} :</a> {1}</td></tr>",pr.Name,LogGenerator.CharReplace( pr.GetStringValue () ));
			}
			sb.Append ("</table>");  
			return sb.ToString();
		}
	}
}
