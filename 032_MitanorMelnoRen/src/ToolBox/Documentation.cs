/*
 * Produces scenario documentation as HTML or PDF; both methods catch every exception and turn it
 * into a return value.
 */
using System;
using System.Collections;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.ToolBox
{
	public class Documentation
	{
		public Documentation()
		{
		}

		public string HtmlCreate(DocumentationType documentationType, Scenario scenario, Hashtable images, string pathSolution)
		{
			try
			{
				DefaultPage dp = new DefaultPage(documentationType, pathSolution, scenario, images);
				return dp.IndexPage;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return string.Empty;
			}
		}

		public string PdfCreate(DocumentationType documentationType, Scenario scenario, Hashtable images, string pathSolution)
		{
			try
			{
				ScenarioToPdf stp = new ScenarioToPdf();
				stp.Open(documentationType, pathSolution, scenario, images);
				stp.Start();
				stp.Close();
				return stp.FileName;
			}
			catch (Exception ex)
			{
				// On failure the exception text is returned where a file name would be, so callers
				// must tell the two apart.
				return ex.Message;
			}
		}
	}
}
