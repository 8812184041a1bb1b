/*
 * Writes a scenario's variables into the PDF being built by a ScenarioToPdf as a centered
 * four-column table (name, description, type, value), preceded by a blank paragraph. Fonts, column
 * labels and the target document all come from that ScenarioToPdf, supplied in the constructor,
 * and Convert adds to its Doc.
 */
using System;
using iTextSharp.text;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.ToolBox
{
	public class VariableToPdf
	{

		ScenarioToPdf scenarioPdf = null;

		public VariableToPdf(ScenarioToPdf scenarioPdf)
		{
			this.scenarioPdf = scenarioPdf;
		}
		
		public void Convert(VariableCollection variableCollection)
		{
			Font fontInformation = scenarioPdf.GetFont(ScenarioToPdf.FontKey.Information);
			Font fontLink = scenarioPdf.GetFont(ScenarioToPdf.FontKey.InformationLink);
			Font fontInformationBold = scenarioPdf.GetFont(ScenarioToPdf.FontKey.InformationBold);

			Paragraph par = new Paragraph(" ", fontInformation);
			scenarioPdf.Doc.Add(par);
			Table table = new Table(4,1);
			table.Cellpadding = 2;
			table.AutoFillEmptyCells = true;
			table.SetAlignment("center");

			Chunk ck;
			Cell cell;
			// Row index: row 0 holds the bold header row, and each listed variable takes the next
			// row in collection order.
			int narrays = 0;
				
			cell = new Cell(new Chunk(scenarioPdf.common.Variable, fontInformationBold));
			cell.SetHorizontalAlignment("center");
			table.AddCell(cell, narrays, 0);

			cell = new Cell(new Chunk(scenarioPdf.common.Description, fontInformationBold));
			cell.SetHorizontalAlignment("center");
			table.AddCell(cell, narrays, 1);

			cell = new Cell(new Chunk(scenarioPdf.common.Type, fontInformationBold));
			cell.SetHorizontalAlignment("center");
			table.AddCell(cell, narrays, 2);

			cell = new Cell(new Chunk(scenarioPdf.common.Value, fontInformationBold));
			cell.SetHorizontalAlignment("center");
			table.AddCell(cell, narrays, 3);

			foreach(Variable v in variableCollection)
			{
				// Outside an execution only scenario-scope variables are listed; during an
				// execution every variable is. For example, with two scenario variables and one of
				// another scope, a non-execution document gets rows 1 to 2, an execution one rows
				// 1 to 3.
				if (scenarioPdf.IsInExecution || v.Scope == PaseoScope.Scenario)
				{
					narrays++;
					ck = new Chunk(v.Name, fontInformation);
					// Names of variables from other scopes become internal links to an anchor
					// named "id" plus the extracted name.
					if (v.Scope != PaseoScope.Scenario)
					{
						ck = new Chunk(v.Name, fontLink);
						ck.SetLocalGoto("id" + scenarioPdf.common.ExtractNameVariable(v.Name));
					}
					cell = new Cell(ck);
					cell.SetHorizontalAlignment("center");
					table.AddCell(cell, narrays, 0);

					ck = new Chunk(v.Description, fontInformation);
					cell = new Cell(ck);
					cell.SetHorizontalAlignment("center");
					table.AddCell(cell, narrays, 1);

					ck = new Chunk(v.Type.ToString(), fontInformation);
					cell = new Cell(ck);
					cell.SetHorizontalAlignment("center");
					table.AddCell(cell, narrays, 2);
				
					// The value column shows the variable's value passed through GetStatus.
					ck = new Chunk(scenarioPdf.common.GetStatus(v.GetStringValue()), fontInformation);
					cell = new Cell(ck);
					cell.SetHorizontalAlignment("center");
					table.AddCell(cell, narrays, 3);
				}
			}
			// On place le tableau dans le document *************************
			scenarioPdf.Doc.Add(table);
		}
	}
}
