/*
 * Writes one scenario loop into the PDF document owned by ScenarioToPdf. It starts a new page and
 * a section heading that carries a named destination, then adds description, trigger and repeat
 * conditions, with status and iteration only in execution mode, then the parent's image. After
 * that it walks the loop's targets one level deeper, using id_type to send treatments to
 * TreatmentToPdf and nested loops back into Convert.
 */
using System;

using iTextSharp.text;

using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.ToolBox
{
	/// <summary>
	/// Permet de convertir une boucle d'un scénario en pdf
	/// </summary>
	public class LoopToPdf
	{
		private ScenarioToPdf scenarioPdf;
		private System.Collections.Hashtable id_type;
		private Scenario scenario;
		private TreatmentToPdf treatments;
		private ImagePdf imagePdf;

		public LoopToPdf(ScenarioToPdf scenarioPdf, Scenario scenario, System.Collections.Hashtable id_type, TreatmentToPdf treatments, ImagePdf imagePdf)
		{
			this.scenarioPdf = scenarioPdf;
			this.scenario = scenario;
			this.id_type = id_type;
			this.treatments = treatments;
			this.imagePdf = imagePdf;
		}

		public void Convert(Loop loop, int level)
		{
			iTextSharp.text.Font baseFont = scenarioPdf.GetFont( ScenarioToPdf.FontKey.Information);
			iTextSharp.text.Font boldFont = scenarioPdf.GetFont( ScenarioToPdf.FontKey.InformationBold);
			iTextSharp.text.Font linkFont = scenarioPdf.GetFont( ScenarioToPdf.FontKey.InformationLink);

			scenarioPdf.Doc.NewPage();
			Paragraph paragraph = new Paragraph("", scenarioPdf.GetFont( ScenarioToPdf.FontKey.Loop ));
			Chunk chunk = new Chunk(loop.Name);
			// The destination is "id" plus the loop name, so a link to "idLoop1" jumps to the
			// heading of the loop named Loop1.
			chunk.SetLocalDestination("id" + loop.Name);
			paragraph.Add(chunk);
			Section section = scenarioPdf.AddSection(level, paragraph);
			scenarioPdf.Doc.Add(section);

			// Add blank line
			paragraph = new Paragraph(" ", baseFont);
			scenarioPdf.Doc.Add(paragraph);

			paragraph = new Paragraph();
			paragraph.Add(new Chunk("Description : ", boldFont));
			paragraph.Add(new Chunk(loop.Description, baseFont));
			scenarioPdf.Doc.Add(paragraph);

			// Status is written only when the scenario is rendered in execution mode; design-mode
			// output omits it, as it does the iteration count.
			if (scenarioPdf.IsInExecution)
			{
				paragraph = new Paragraph();
				paragraph.Add(new Chunk(string.Format("{0} : ", scenarioPdf.common.Status), boldFont));
				paragraph.Add(new Chunk(scenarioPdf.common.GetStatus(loop.Status), baseFont));
				scenarioPdf.Doc.Add(paragraph);
			}

			paragraph = new Paragraph();
			paragraph.Add(new Chunk(string.Format("{0} : ", scenarioPdf.common.TriggerCondition), boldFont));
			// ParseConditions appends the formula chunks into this paragraph between the bold
			// label and the edited text.
			scenarioPdf.ParseConditions(loop.TriggerCondition.Formula, paragraph, baseFont, linkFont);
			paragraph.Add(new Chunk(string.Format(" : {0}", loop.TriggerCondition.Edited), baseFont));
			scenarioPdf.Doc.Add(paragraph);

			paragraph = new Paragraph();
			paragraph.Add(new Chunk(string.Format("{0} : ", scenarioPdf.common.RepeatCondition), boldFont));
			scenarioPdf.ParseConditions(loop.RepeatCondition.Formula, paragraph, baseFont, linkFont);
			paragraph.Add(new Chunk(string.Format(" : {0}", loop.RepeatCondition.Edited), baseFont));
			scenarioPdf.Doc.Add(paragraph);

			if (scenarioPdf.IsInExecution)
			{
				paragraph = new Paragraph();
				paragraph.Add(new Chunk(string.Format("{0} : ", scenarioPdf.common.Iteration), boldFont));
				paragraph.Add(new Chunk(loop.Iteration.ToString(), baseFont));
				scenarioPdf.Doc.Add(paragraph);
			}

			// The image rendered is the loop's parent, not the loop itself.
			imagePdf.Convert(loop.Parent);
			
			// Targets become subsections one level below this loop: a loop at level 1 places its
			// treatments and loops at level 2.
			level++;
			foreach (LoopTarget loopTarget in loop.Targets)
			{
				// Any target whose id_type entry is not Treatment is handled as a loop and looked
				// up in scenario.Loops.
				if ((Page)id_type[loopTarget.ID] == Page.Treatment)
				{
					treatments.Convert(scenario.Treatments[loopTarget.ID], level);
				}
				else
				{
					Convert(scenario.Loops[loopTarget.ID], level);
				}
			}
		}
	}
}
