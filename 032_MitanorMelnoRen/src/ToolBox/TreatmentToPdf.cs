/*
 * Writes one scenario treatment into the PDF that `ScenarioToPdf` builds with iTextSharp, and
 * writes a linked index of a scenario's treatments. `Convert` starts a new page and opens a
 * section that carries a local destination named "id" plus the treatment name. It then adds the
 * description, condition, timeout, properties and the parent's image. When
 * `scenarioPdf.IsInExecution` is true, it adds status, start and finish times, validation and the
 * execution logs as nested sections. `List` adds one link per treatment that jumps to those
 * destinations. Both methods append to the same `scenarioPdf.Doc`, in call order.
 */
using System;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.ToolBox
{
    public class TreatmentToPdf
    {
        /// <summary>
        /// `scenarioPdf` supplies the document, fonts, section creation, condition parsing and the
        /// labels in `common`. `imagePdf` draws a picture into the same output.
        /// </summary>
        private ScenarioToPdf scenarioPdf = null;
        private ImagePdf imagePdf = null;

        public TreatmentToPdf(ScenarioToPdf scenarioPdf, ImagePdf imagePdf)
        {
            this.scenarioPdf = scenarioPdf;
            this.imagePdf = imagePdf;
        }

        /// <summary>
        /// `level` is the section depth of the treatment heading. For example, with level 2 the
        /// heading is at depth 2, "Log" at 3, each log entry at 4, and its Informations, Warnings
        /// and Errors subsections at 5. `level` is a value parameter, so the increments below do
        /// not reach the caller.
        /// </summary>
        public void Convert(Treatment treatment, int level)
        {
            iTextSharp.text.Font infoFont = scenarioPdf.GetFont(ScenarioToPdf.FontKey.Information);
            iTextSharp.text.Font infoFontBold = scenarioPdf.GetFont(ScenarioToPdf.FontKey.InformationBold);
            iTextSharp.text.Font linkFont = scenarioPdf.GetFont(ScenarioToPdf.FontKey.InformationLink);

            // Each treatment begins on a fresh page.
            scenarioPdf.Doc.NewPage();

            iTextSharp.text.Paragraph title = new iTextSharp.text.Paragraph("", scenarioPdf.GetFont(ScenarioToPdf.FontKey.Treatment));
            iTextSharp.text.Chunk chunk = new iTextSharp.text.Chunk(treatment.Name);
            // The destination name must match the one built in `List`. Two treatments with the
            // same name produce the same destination name.
            chunk.SetLocalDestination("id" + treatment.Name);
            title.Add(chunk);
            iTextSharp.text.Section section = scenarioPdf.AddSection(level, title);

            scenarioPdf.Doc.Add(section);

            // A paragraph holding a single space serves as a blank line.
            title = new iTextSharp.text.Paragraph(" ", infoFont);
            scenarioPdf.Doc.Add(title);

            title = new iTextSharp.text.Paragraph();
            title.Add(new iTextSharp.text.Chunk("Description : ", infoFontBold));
            title.Add(new iTextSharp.text.Chunk(treatment.Description, infoFont));
            scenarioPdf.Doc.Add(title);

            if (scenarioPdf.IsInExecution)
            {
                title = new iTextSharp.text.Paragraph();
                title.Add(new iTextSharp.text.Chunk(string.Format("{0} : ", scenarioPdf.common.Status), infoFontBold));
                title.Add(new iTextSharp.text.Chunk(scenarioPdf.common.GetStatus(treatment.Status), infoFont));
                scenarioPdf.Doc.Add(title);
            }

            title = new iTextSharp.text.Paragraph();
            title.Add(new iTextSharp.text.Chunk(string.Format("{0} : ", scenarioPdf.common.Condition), infoFontBold));
            // `ParseConditions` appends the formula to this same paragraph, so the label, the
            // formula and the edited text after " : " form one paragraph.
            scenarioPdf.ParseConditions(treatment.Condition.Formula, title, infoFont, linkFont);
            title.Add(new iTextSharp.text.Chunk(string.Format(" : {0}", treatment.Condition.Edited), infoFont));
            scenarioPdf.Doc.Add(title);

            title = new iTextSharp.text.Paragraph();
            title.Add(new iTextSharp.text.Chunk(string.Format("{0} : ", scenarioPdf.common.TreatementTimeout), infoFontBold));
            // The timeout shows its value, then the unit text returned by `GetUnit` for
            // `DelayUnit`.
            title.Add(new iTextSharp.text.Chunk(string.Format("{0} {1}", treatment.TimeOut.DelayValue, scenarioPdf.common.GetUnit(treatment.TimeOut.DelayUnit)), infoFont));
            scenarioPdf.Doc.Add(title);

            if (scenarioPdf.IsInExecution)
            {
                title = new iTextSharp.text.Paragraph();
                title.Add(new iTextSharp.text.Chunk(string.Format("{0} : ", scenarioPdf.common.StartTime), infoFontBold));
                title.Add(new iTextSharp.text.Chunk(treatment.TimeOut.StartTime.ToString(), infoFont));
                scenarioPdf.Doc.Add(title);

                title = new iTextSharp.text.Paragraph();
                title.Add(new iTextSharp.text.Chunk(string.Format("{0} : ", scenarioPdf.common.FinishTime), infoFontBold));
                title.Add(new iTextSharp.text.Chunk(treatment.TimeOut.FinishTime.ToString(), infoFont));
                scenarioPdf.Doc.Add(title);

                title = new iTextSharp.text.Paragraph();
                title.Add(new iTextSharp.text.Chunk(string.Format("{0} : ", scenarioPdf.common.Validated), infoFontBold));
                title.Add(new iTextSharp.text.Chunk(treatment.Validated ? scenarioPdf.common.Yes : scenarioPdf.common.No, infoFont));
                scenarioPdf.Doc.Add(title);
            }

            title = new iTextSharp.text.Paragraph(" ", infoFont);
            scenarioPdf.Doc.Add(title);
            title = new iTextSharp.text.Paragraph(string.Format("{0} :", scenarioPdf.common.Properties), scenarioPdf.GetFont(ScenarioToPdf.FontKey.Paragraph));
            scenarioPdf.Doc.Add(title);

            Properties(treatment.Properties);

            // The image is produced from the treatment's `Parent`, not from the treatment itself.
            imagePdf.Convert(treatment.Parent);

            if (scenarioPdf.IsInExecution)
            {
                // The log heading sits one level below the treatment, and each log entry sits one
                // level below that.
                level++;

                title = new iTextSharp.text.Paragraph(scenarioPdf.common.Log, scenarioPdf.GetFont(ScenarioToPdf.FontKey.Paragraph));
                section = scenarioPdf.AddSection(level, title);
                scenarioPdf.Doc.Add(section);

                level++;

                iTextSharp.text.Font logFont = scenarioPdf.GetFont(ScenarioToPdf.FontKey.Log);
                iTextSharp.text.Font logErrorFont = scenarioPdf.GetFont(ScenarioToPdf.FontKey.LogError);
                iTextSharp.text.Font informationFont = scenarioPdf.GetFont(ScenarioToPdf.FontKey.Informations);
                iTextSharp.text.Font warningsFont = scenarioPdf.GetFont(ScenarioToPdf.FontKey.Warnings);
                iTextSharp.text.Font errorsFont = scenarioPdf.GetFont(ScenarioToPdf.FontKey.Errors);

                foreach (Log l in treatment.TreatmentLogs)
                {
                    iTextSharp.text.Font currentFont;
                    // A log with at least one error gets the error font for its heading. For
                    // example, a log with 0 informations, 1 warning and 2 errors gets an
                    // error-font heading followed by "Warnings (1)" and "Errors (2)" subsections.
                    if (l.Errors.Count != 0)
                        currentFont = logErrorFont;
                    else
                        currentFont = logFont;

                    title = new iTextSharp.text.Paragraph(l.BeginExecution.ToString(), currentFont);
                    section = scenarioPdf.AddSection(level, title);
                    scenarioPdf.Doc.Add(section);

                    // Each log entry is headed by its begin time, followed by a finish-time line
                    // in the plain information font.
                    title = new iTextSharp.text.Paragraph(string.Format("{0} : {1}", scenarioPdf.common.FinishTime, l.EndExecution), infoFont);
                    scenarioPdf.Doc.Add(title);

                    // A category subsection is added only when it has messages, and its heading
                    // shows the count. Every message is printed in the plain information font,
                    // whatever its category.
                    if (l.Informations.Count != 0)
                    {
                        title = new iTextSharp.text.Paragraph(string.Format("{0} ({1})", scenarioPdf.common.Informations, l.Informations.Count), informationFont);
                        section = scenarioPdf.AddSection(level + 1, title);
                        scenarioPdf.Doc.Add(section);
                        foreach (Information info in l.Informations)
                        {
                            title = new iTextSharp.text.Paragraph(info.Message, infoFont);
                            scenarioPdf.Doc.Add(title);
                        }
                    }

                    if (l.Warnings.Count != 0)
                    {
                        title = new iTextSharp.text.Paragraph(string.Format("{0} ({1})", scenarioPdf.common.Warnings, l.Warnings.Count), warningsFont);
                        section = scenarioPdf.AddSection(level + 1, title);
                        scenarioPdf.Doc.Add(section);
                        foreach (Warning warning in l.Warnings)
                        {
                            title = new iTextSharp.text.Paragraph(warning.Message, infoFont);
                            scenarioPdf.Doc.Add(title);
                        }
                    }

                    if (l.Errors.Count != 0)
                    {
                        title = new iTextSharp.text.Paragraph(string.Format("{0} ({1})", scenarioPdf.common.Errors, l.Errors.Count), errorsFont);
                        section = scenarioPdf.AddSection(level + 1, title);
                        scenarioPdf.Doc.Add(section);
                        foreach (Error error in l.Errors)
                        {
                            title = new iTextSharp.text.Paragraph(error.Message, infoFont);
                            scenarioPdf.Doc.Add(title);
                        }
                    }
                }
            }


        }

        /// <summary>
        /// Adds a spacer, then one linked treatment name per line in the scenario's order. The
        /// links resolve only to destinations that `Convert` writes into the same document.
        /// </summary>
        public void List(Scenario scenario)
        {
            iTextSharp.text.Font infoFont = scenarioPdf.GetFont(ScenarioToPdf.FontKey.Information);
            iTextSharp.text.Font linkFont = scenarioPdf.GetFont(ScenarioToPdf.FontKey.InformationLink);

            iTextSharp.text.Paragraph title = new iTextSharp.text.Paragraph(" ", infoFont);
            scenarioPdf.Doc.Add(title);

            foreach (Treatment treatment in scenario.Treatments)
            {
                title = new iTextSharp.text.Paragraph();
                iTextSharp.text.Chunk chunk = new iTextSharp.text.Chunk(treatment.Name, linkFont);
                chunk.SetLocalGoto("id" + treatment.Name);
                title.Add(chunk);
                scenarioPdf.Doc.Add(title);
            }
        }

        /// <summary>
        /// Writes each property as "Name : value", with the name in bold and the value from
        /// `GetStringValue`, one paragraph per property.
        /// </summary>
        private void Properties(PropertyCollection properties)
        {
            iTextSharp.text.Font infoFont = scenarioPdf.GetFont(ScenarioToPdf.FontKey.Information);
            iTextSharp.text.Font infoFontBold = scenarioPdf.GetFont(ScenarioToPdf.FontKey.InformationBold);

            foreach (Property p in properties)
            {
                iTextSharp.text.Paragraph propParagraph = new iTextSharp.text.Paragraph();
                propParagraph.Add(new iTextSharp.text.Chunk(string.Format("{0} : ", p.Name), infoFontBold));
                propParagraph.Add(new iTextSharp.text.Chunk(p.GetStringValue(), infoFont));
                scenarioPdf.Doc.Add(propParagraph);
            }
        }
    }
}
