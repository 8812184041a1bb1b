/*
 * Renders a scenario into a PDF with iTextSharp. Each scenario gets one chapter, with part
 * sections for the scenario itself, its treatments and its variables, and nested sections drawn by
 * helper converters. Open must run first: it builds the ID, name and parent maps, sizes the
 * section slot array to the nesting depth, creates the output file and opens the document. Start
 * then writes the content, passing this instance to TreatmentToPdf, LoopToPdf and VariableToPdf,
 * which use its fonts, sections and link parsing. Close ends the document and drops the chapter
 * and section state.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.ToolBox
{
	public class ScenarioToPdf
	{			
		/// <summary>
		/// Keys into the fonts table. GetFont falls back to the default font for any key without an
		/// entry.
		/// </summary>
		public enum FontKey
		{
			Partie				= 0,
			Treatment			= 1,
			Loop				= 2,
			Scenario			= 3,
			Information			= 4,
			InformationBold		= 5,
			InformationLink		= 6,
			Paragraph			= 7,
			Log					= 8,
			LogError			= 9,
			Informations		= 10,
			Errors				= 11,
			Warnings			= 12
		}		
		
		public ScenarioToPdf()
		{
			// The document, writer, chapters and section slots stay null until Open, so AddChapter
			// or AddSection called before Open fails.
			doc							= null;
			writer						= null;
			currentSections				= null;
			chapters					= null;
			numberDepth					= 0;
			fonts						= new Hashtable();
			defaultFont					= FontFactory.GetFont(FontFactory.HELVETICA, 10, Font.NORMAL);

			AddFont(FontKey.Scenario,		FontFactory.HELVETICA, 18, Font.BOLD);
			AddFont(FontKey.Partie,			FontFactory.HELVETICA, 16, Font.UNDERLINE);
			AddFont(FontKey.Treatment,		FontFactory.HELVETICA, 14, Font.BOLD);
			AddFont(FontKey.Loop,			FontFactory.HELVETICA, 14, Font.BOLD);
			AddFont(FontKey.InformationBold,FontFactory.HELVETICA, 10, Font.BOLD);			
			AddFont(FontKey.Information,	FontFactory.HELVETICA, 10, Font.NORMAL);
			AddFont(FontKey.InformationLink,FontFactory.HELVETICA, 10, Font.UNDERLINE);
			AddFont(FontKey.Paragraph,		FontFactory.HELVETICA, 12, Font.UNDERLINE);
			AddFont(FontKey.Log,			FontFactory.HELVETICA, 12, Font.BOLD);
			AddFont(FontKey.LogError,		FontFactory.HELVETICA, 12, Font.BOLD, new BaseColor(System.Drawing.Color.Red));
			AddFont(FontKey.Informations,	FontFactory.HELVETICA, 10, Font.BOLD);
			AddFont(FontKey.Errors,			FontFactory.HELVETICA, 10, Font.BOLD, new BaseColor(System.Drawing.Color.Red));
			AddFont(FontKey.Warnings,		FontFactory.HELVETICA, 10, Font.BOLD);

			common						= new CommonDocumentation();
		}

		/// <summary>
		/// Same as the public overload but without a colour; a later call with the same key
		/// replaces the earlier font.
		/// </summary>
		private void AddFont(FontKey key, string fontName, float size, int type)
		{
			Font font					= FontFactory.GetFont(fontName, size, type);
			fonts[ key ]				= font;
		}

		public void AddFont(FontKey key, string fontName, float size, int type, BaseColor color)
		{
			iTextSharp.text.Font font	= FontFactory.GetFont(fontName, size, type, color);
			fonts[key]					= font;
		}

		public Font GetFont(FontKey key)
		{
			if ( fonts.Contains(key))
				return (iTextSharp.text.Font) fonts[ key ];
			return defaultFont;
		}
		
		public void ParseConditions(string conditions, Paragraph p, Font f, Font fLink)
		{
			Chunk c					= null;
			int indexStart, indexEnd;
			indexStart				= 0;
			indexEnd				= 0;
			string conditionOrigin, conditionParsed;
			int aAfter				= 0;
			while(true)
			{
				indexStart			= conditions.IndexOf('@',indexEnd);
				if(indexStart == -1)
					break;
				c					= new Chunk(conditions.Substring(indexEnd, indexStart-indexEnd),f);
				p.Add(c);
				// Remembers where the tail starts in case no closing '@' follows.
				aAfter				= indexStart;
				indexEnd			= conditions.IndexOf('@',indexStart+1);
				if(indexEnd == -1)
					break;
				indexStart++;
				conditionOrigin		= conditions.Substring(indexStart,indexEnd - indexStart);
				conditionParsed		= common.ExtractNameVariable(conditionOrigin);
				c					= new Chunk(String.Format("@ {0} @", conditionOrigin), fLink);
				if (this.name_link.Contains(conditionParsed))
					c.SetLocalGoto("id" + conditionParsed);
				else
					c.SetLocalGoto("id" + common.Variables);
				p.Add(c);
				// Steps past the closing '@' so the next search and the tail start after it.
				indexEnd++;
				aAfter				= indexEnd;				
			}			
			int end					= conditions.Length;
			c						= new Chunk(conditions.Substring(aAfter,end - aAfter),f);
			p.Add(c);
		}

		public void Start()
		{
			Font fInformation		= GetFont(FontKey.Information);
			Font fInformationStrong	= GetFont(FontKey.InformationBold);
			// Relies on Open having run, because the chapter list, maps, image converter and
			// top-level list come from there.
			AddChapter(scenario.Name);

			Paragraph desPartie		= new Paragraph("",GetFont(FontKey.Partie));
			Chunk chunk				= new Chunk(common.Scenario);
			// Anchors named "id" plus a label serve as targets for local links such as those made
			// in ParseConditions.
			chunk.SetLocalDestination("id"+common.Scenario);
			desPartie.Add(chunk);
			Section section			= AddSection(0, desPartie);
			Doc.Add(section);

			Paragraph space			= new Paragraph(" ",fInformation);
			Doc.Add(space);
			Paragraph desc			= new Paragraph();
			desc.Add(new Chunk(string.Format("{0} : ", common.Description), fInformationStrong));
			desc.Add(new Chunk(scenario.Description, fInformation));			
			Doc.Add(desc);
			// Status is shown only when Open was called for execution documentation.
			if(IsInExecution)
			{
				Paragraph status	= new Paragraph();
				status.Add(new Chunk(string.Format("{0} : ", common.Status), fInformationStrong));
				status.Add(new Chunk(common.GetStatus(scenario.Status), fInformation));
				Doc.Add(status);								
			}
			Paragraph version		= new Paragraph();
			version.Add(new Chunk(string.Format("{0} : ", common.Version), fInformationStrong));
			version.Add(new Chunk(scenario.Version.ToString(), fInformation));
			Doc.Add(version);			
			Paragraph autorefresh	= new Paragraph();
			autorefresh.Add(new Chunk(string.Format("{0} : ", common.AutoRefresh), fInformationStrong));
			autorefresh.Add(new Chunk(string.Format("{0} {1}", scenario.AutoRefresh.DelayValue, common.GetUnit(scenario.AutoRefresh.DelayUnit)), fInformation));
			Doc.Add(autorefresh);			
			imagePdf.Convert(scenario.ID);

			TreatmentToPdf tToPdf	= new TreatmentToPdf(this, imagePdf);

			LoopToPdf lToPdf		= new LoopToPdf(this,scenario, id_type, tToPdf, imagePdf);
			// Top-level items are written in niveau0 order, with treatments before loops as Open
			// collected them. They start at section level 1, under the part section at level 0.
			foreach(string s in niveau0)
				if((Page) id_type[s] == Page.Treatment)
					tToPdf.Convert(scenario.Treatments[s],1);
				else
					lToPdf.Convert(scenario.Loops[s],1);

			Doc.NewPage();
			desPartie				= new Paragraph("",GetFont(FontKey.Partie));			
			chunk					= new Chunk(common.Treatments);
			chunk.SetLocalDestination("id"+common.Treatments);
			desPartie.Add(chunk);
			section					= AddSection(0,desPartie);
			Doc.Add(section);
			// The level 0 section added above cleared every deeper slot, so the list starts a
			// fresh branch.
			tToPdf.List(this.scenario);

			Doc.NewPage();
			desPartie				= new Paragraph("",GetFont(FontKey.Partie));			
			chunk					= new Chunk(common.Variables);
			chunk.SetLocalDestination("id"+common.Variables);
			desPartie.Add(chunk);
			section					= AddSection(0,desPartie);
			Doc.Add(section);

			VariableToPdf vToPdf	= new VariableToPdf(this);
			vToPdf.Convert(scenario.Variables);
		}

		/// <summary>
		/// Returns the deepest section level under a loop: the loop takes the next level, a
		/// treatment inside it one more, and nested loops recurse. For example, a top-level loop
		/// holding a loop that holds a treatment gives 2, then 3, then 4, so 4 is returned.
		/// </summary>
		private int ReadLevel(Loop loop, int level)
		{
			level++;
			int max					= level;
			int tmp;
			foreach(LoopTarget t in loop.Targets)
			{
				if((Page) id_type[t.ID] == Page.Treatment)
					tmp				= level+1;
				else
					tmp				= ReadLevel(scenario.Loops[t.ID],level);
				if(tmp			> max)
					max				= tmp;
			}
			return max;
		}
		#region // Chapter & Section

		public Chapter AddChapter(string title)
		{
			if (title == null)
				throw new System.ArgumentNullException("title");
			return AddChapter(new Paragraph(title, GetFont(FontKey.Scenario)));
		}

		public Chapter AddChapter(Paragraph p)
		{
			// Chapters are numbered 1, 2 and so on in the order added. Starting a chapter empties
			// all section slots, so new sections hang under it.
			Chapter chapter			= new Chapter(p, chapters.Count + 1);
			chapters.Add(chapter);
			Doc.Add(chapter);
			ClearSections(0);
			return CurrentChapter;					
		}

		public Section AddSection(int level, Paragraph p)
		{
			if (p == null)
				throw new System.ArgumentNullException("p");
			if (CurrentChapter == null)
				throw new System.Exception("CurrentChapter is not defined");
			// Clearing this level and deeper makes a new section replace any previous sibling and
			// its descendants as parents for later calls. The level must be below the slot count
			// set in Open, or the array index fails.
			ClearSections(level);
			if (level > 0)
			{
				Paragraph pTmp		= new Paragraph();
				// Missing ancestors are created on the way: an empty slot 0 gets a section titled
				// by p under the chapter, and deeper gaps get untitled sections. For example,
				// AddSection(2, p) right after a chapter fills slots 0, 1 and 2.
				if (currentSections[0] == null)
					currentSections[0]	= CurrentChapter.AddSection(p, NumberDepth);
				for (int i = 1; i < level; i++)
				{
					if (currentSections[i] == null)
						currentSections[i]	= currentSections[i - 1].AddSection(pTmp, NumberDepth);
				}
				Section s			= currentSections[level - 1].AddSection(p, NumberDepth);
				currentSections[level] = s;
				// Bookmarks start collapsed in the PDF outline.
				s.BookmarkOpen		= false;
				return s;
			}
			else
			{
				Section s			= CurrentChapter.AddSection(p, NumberDepth);
				currentSections[level] = s;
				s.BookmarkOpen		= false;
				return s;
			}
		}

		public void ClearSections(int level)
		{
			// Walks CurrentSections, so it needs the array created in Open.
			for (int i = level; i < CurrentSections.Length; i++)
				currentSections[i]	= null;
		}
		#endregion

		#region // Open & Close & BD
		public void Open(DocumentationType documentationType, string pathSolution, Scenario scenario,Hashtable images)
		{			
			if (pathSolution == null)
				throw new System.ArgumentNullException("pathSolution");
			// Execution documentation sets the flag that Start and the slot count below both read.
			if (documentationType == DocumentationType.Execution)
				isInExecution		= true;
			else
				isInExecution		= false;
			this.scenario			= scenario;
			doc						= new Document();
			chapters				= new ArrayList();
			string scenarioID		= scenario.ID;
			// These maps are rebuilt on each Open. id_type gives Treatment or Loop per ID,
			// name_link holds the names usable as link targets, idParent gives name and parent ID
			// for the image converter, and niveau0 lists the direct children of the scenario.
			id_type					= new Hashtable();
			niveau0					= new ArrayList();			
			name_link				= new Hashtable();			
			idParent				= new Hashtable();
			NameImage nameIcone		= new NameImage(scenario.Name,"null");
			idParent[scenario.ID]	= nameIcone;

			foreach(Treatment treatment in this.scenario.Treatments)
			{
				id_type[treatment.ID]		= Page.Treatment;				
				name_link[treatment.Name]	= treatment.Name;
				nameIcone			= new NameImage(treatment.Name, treatment.Parent);
				idParent[treatment.ID]		= nameIcone;
				if (treatment.Parent == scenarioID)
					niveau0.Add(treatment.ID);
			}

			foreach(Loop loop in this.scenario.Loops)
			{
				name_link[loop.Name]		= loop.Name;
				id_type[loop.ID]			= Page.Loop;
				nameIcone			= new NameImage(loop.Name, loop.Parent);
				idParent[loop.ID]			= nameIcone;
				if (loop.Parent == scenarioID)
					niveau0.Add(loop.ID);
			}
			this.imagePdf			= new ImagePdf(this, images, idParent);
			///// Get number of levels from Scenario and adapt the number of sections in consequence;
			int level				= 1;
			int max					= level;
			int tmp;
			foreach(string id in niveau0)
			{
				if((Page) id_type[id] == Page.Treatment)
					tmp				= level+1;
				else
					tmp				= ReadLevel(scenario.Loops[id],level);
				if(tmp			> max)
					max				= tmp;
			}
			// Execution mode adds three slots, so a depth of 2 becomes 5.
			if (IsInExecution)
				max					+= 3;
			currentSections			= new Section[max];
			/// Create File
			this.fileName			= pathSolution + String.Format("/{0}.pdf", scenario.Name);
			writer					= PdfWriter.GetInstance(Doc,new System.IO.FileStream(fileName, System.IO.FileMode.Create));
			header					= new HeaderFooter(new Phrase("MITANOR"), false);
			header.SetAlignment("left");
			// The true flag numbers the footer, so the page number follows the scenario name.
			footer					= new HeaderFooter(new Phrase(String.Format("{0}. ", scenario.Name)), true);
			footer.SetAlignment("right");
			// The header, footer and metadata are applied before Doc.Open so they take effect from
			// the first page.
			if (this.Header != null)
				Doc.Header			= this.Header;
			if (Footer != null)
				Doc.Footer			= this.Footer;
			Doc.AddAuthor("MITANOR");
			Doc.AddTitle(scenario.Name);
			Doc.AddSubject(common.Scenario);
			Doc.AddCreator("MITANOR");
			Doc.Open();
		}

		/// <summary>
		/// Once chapters and section slots are nulled, another Open is needed before adding
		/// chapters or sections.
		/// </summary>
		public void Close()
		{
			doc.Close();
			chapters				= null;
			currentSections			= null;
		}

		#endregion

		#region // Properties
		public string FileName
		{
			get
			{
				return fileName;
			}
		}

		public Scenario GetScenario
		{
			get {return scenario;}
		}

		public Document Doc
		{
			get {return doc;}
		}

		public PdfWriter Writer
		{
			get {return writer;}
		}

		public int NumberDepth
		{
			get {return numberDepth;}
		}

		public iTextSharp.text.Font DefaultFont
		{
			get {return defaultFont;}
		}

		/// <summary>
		/// Returns the chapter added last, or null before any; AddSection refuses to run without
		/// one.
		/// </summary>
		public Chapter CurrentChapter
		{
			get
			{
				if (chapters.Count == 0)
					return null;
				return chapters[chapters.Count-1] as Chapter;
			}
		}

		public Section[] CurrentSections
		{
			get {return currentSections;}
		}

		public HeaderFooter Header
		{
			get {return header;}
			set {header = value;}
		}

		public HeaderFooter Footer
		{
			get {return footer;}
			set {footer = value;}
		}

		public bool IsInExecution
		{
			get {return isInExecution;}
		}
		#endregion
		#region // Datas

		private Document doc;
		private PdfWriter writer;
		private Hashtable fonts;
		private iTextSharp.text.Font defaultFont;
		private Section[] currentSections;
		private ArrayList chapters;
		private int numberDepth;
		private HeaderFooter header;
		private HeaderFooter footer;

		private ImagePdf imagePdf;
		private Scenario scenario;
		private Hashtable id_type;
		private ArrayList niveau0;
		private string fileName;
		/// <summary>
		/// Supplies the localized labels, anchor names and lookups used throughout the document.
		/// </summary>
		public CommonDocumentation common;
		private Hashtable name_link;
		private bool isInExecution;
		private Hashtable idParent;
		#endregion
	}
}
