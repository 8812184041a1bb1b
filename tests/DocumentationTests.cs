using System;
using System.Collections;
using System.Drawing;
using System.IO;
using File = System.IO.File;
using Mitanor.MelnoRen.Catalog;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.ToolBox;
using Xunit;

namespace Paseo.Tests
{
	[Collection("PaseoRegistry")]
	public class DocumentationTests
	{
		private readonly EngineFixture fixture;
		public DocumentationTests(EngineFixture fixture) { this.fixture = fixture; }

		/// <summary>
		/// A scenario with a treatment inside a loop, another at the top, a variable and a note;
		/// its treatment type (4242) is given a catalog entry, whose small image the HTML shows.
		/// </summary>
		private Scenario DocScenario(string name)
		{
			CatalogEntry entry = new CatalogEntry(4242);
			entry.SmallImageData = IconsToolbox.ConvertBitmapToString(new Bitmap(32, 32));
			SerializationTools.SerializeCatalogEntry(entry, Path.Combine(fixture.Home, "catalogs", "4242.xml"));

			Scenario scenario = new Scenario();
			scenario.Name = name;
			Loop loop = new Loop();
			loop.ID = Guid.NewGuid().ToString();
			loop.Name = "Again";
			loop.Parent = scenario.ID;
			loop.RepeatCondition.Formula = "@count@ < 10";
			Treatment start = new Treatment("Start");
			start.Parent = scenario.ID;
			start.Condition.Formula = "@count@ > 1";
			Treatment inner = new Treatment("Inner");
			inner.Parent = loop.ID;
			foreach (Treatment t in new Treatment[] { start, inner })
			{
				t.Properties.Add(new Property("Type", "4242", PaseoCustomType.Numeric));
				scenario.Treatments.Add(t);
			}
			loop.Targets.Add(new LoopTarget(inner.ID, PaseoObjectType.Treatment));
			scenario.Loops.Add(loop);
			scenario.Variables.Add(new Variable("count", "3", PaseoCustomType.Numeric, PaseoScope.Scenario));
			scenario.Notes.Add(new Note("remember", NoteType.Information, start.ID));
			return scenario;
		}

		[Fact]
		public void HtmlDocumentationNamesTreatmentsLoopsAndVariables()
		{
			string output = Path.Combine(fixture.Home, "html");
			Directory.CreateDirectory(output);
			string index = new Documentation().HtmlCreate(DocumentationType.Conception, DocScenario("DocHtml"), null, output);

			Assert.True(File.Exists(index), index);
			string folder = Path.GetDirectoryName(index);
			string menu = File.ReadAllText(Path.Combine(folder, "menu.htm"));
			Assert.Contains(">Start</a>", menu);
			Assert.Contains(">Inner</a>", menu);
			Assert.Contains("href=\"variablesFiles.htm\" target=\"data\">count</a>@ < 10", File.ReadAllText(Path.Combine(folder, "Again.htm")));
			Assert.Contains("<TD>count</TD>", File.ReadAllText(Path.Combine(folder, "variablesFiles.htm")));
		}

		[Fact]
		public void PdfDocumentationIsWrittenWithTheFlowImage()
		{
			Scenario scenario = DocScenario("DocPdf");
			Hashtable images = new Hashtable();
			images[scenario.ID] = new Bitmap(300, 150);

			string pdf = new Documentation().PdfCreate(DocumentationType.Conception, scenario, images, fixture.Home);

			Assert.True(File.Exists(pdf), pdf);
			byte[] bytes = File.ReadAllBytes(pdf);
			Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(bytes, 0, 4));
			Assert.Contains("/Subtype/Image", System.Text.Encoding.ASCII.GetString(bytes));

			// A section two levels down gets an empty parent section at level 1.
			ScenarioToPdf nested = new ScenarioToPdf();
			nested.Open(DocumentationType.Execution, fixture.Home, DocScenario("DocPdfNested"), images);
			nested.AddChapter("Nested");
			nested.AddSection(2, new iTextSharp.text.Paragraph("deep"));
			Assert.NotNull(nested.CurrentSections[1]);
			nested.Close();
		}
	}
}
