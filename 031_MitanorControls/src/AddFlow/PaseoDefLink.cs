using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.ToolBox;

namespace Mitanor.Controls.AddFlow
{
	/// <summary>
	/// A link model: the kind of link, the condition formula it carries and how links made from it
	/// are drawn. Flow links refer to it through their Tag. PatternFormula names the origin
	/// treatment with the $PRV_TRT$ placeholder; Formula is that pattern computed for one origin.
	/// </summary>
	[Serializable]
	public class PaseoDefLink : ICloneable
	{
		/// <summary>
		/// The line part of the drawing: straight or curved.
		/// </summary>
		[Serializable]
		public class LinkLine
		{
			private LinkGraphicalType style;

			public LinkGraphicalType Style
			{
				get { return style; }
				set { style = value; }
			}
		}

		private string id;
		private string name;
		private bool locked;
		private LinkModelType type;
		private string patternFormula;
		private string formula;
		private Color drawColor;
		private int drawWidth;
		private DashStyle dashStyle;
		private LinkLine line;
		private bool orientedText;
		private Font font;

		public string Id { get { return id; } set { id = value; } }
		public string Name { get { return name; } set { name = value; } }
		public bool Locked { get { return locked; } set { locked = value; } }
		public LinkModelType Type { get { return type; } set { type = value; } }
		public string PatternFormula { get { return patternFormula; } set { patternFormula = value; } }
		public string Formula { get { return formula; } set { formula = value; } }
		public Color DrawColor { get { return drawColor; } set { drawColor = value; } }
		public int DrawWidth { get { return drawWidth; } set { drawWidth = value; } }
		public DashStyle DashStyle { get { return dashStyle; } set { dashStyle = value; } }
		public LinkLine Line { get { return line; } set { line = value; } }
		public bool OrientedText { get { return orientedText; } set { orientedText = value; } }
		public Font Font { get { return font; } set { font = value; } }

		/// <summary>
		/// A user link model (the link editor fills it).
		/// </summary>
		public PaseoDefLink() : this(LinkModelType.Custom, string.Empty)
		{
		}

		/// <summary>
		/// The formula given is the pattern; Formula equals it until ComputeFormula is called.
		/// </summary>
		public PaseoDefLink(LinkModelType type, string formula)
		{
			this.id = Guid.NewGuid().ToString();
			this.name = type.ToString();
			this.type = type;
			this.patternFormula = formula;
			this.formula = formula;
			this.drawColor = Color.Black;
			this.drawWidth = 1;
			this.dashStyle = DashStyle.Solid;
			this.line = new LinkLine();
		}

		/// <summary>
		/// Fills Formula from PatternFormula for links leaving the node named parentName.
		/// </summary>
		public void ComputeFormula(string parentName)
		{
			this.formula = FormulaManipulation.ComputeFormula(this.patternFormula == null ? string.Empty : this.patternFormula, parentName);
		}

		/// <summary>
		/// A user model as one line (name, colour, width, dash, pattern), kept by a saved link
		/// (GFXLink.Description) so the model can be made again when the scenario is opened.
		/// </summary>
		public string ToDescription()
		{
			return string.Join("|", new string[] { this.name, this.drawColor.ToArgb().ToString(), this.drawWidth.ToString(), this.dashStyle.ToString(), this.patternFormula });
		}

		public static PaseoDefLink FromDescription(string description)
		{
			string[] parts = (description ?? string.Empty).Split(new char[] { '|' }, 5);
			PaseoDefLink link = new PaseoDefLink(LinkModelType.Custom, parts.Length == 5 ? parts[4] : string.Empty);
			if (parts.Length == 5)
			{
				link.name = parts[0];
				link.drawColor = Color.FromArgb(int.Parse(parts[1]));
				link.drawWidth = int.Parse(parts[2]);
				link.dashStyle = (DashStyle)Enum.Parse(typeof(DashStyle), parts[3]);
			}
			return link;
		}

		/// <summary>
		/// The copy keeps the same Id, so it still names the same model.
		/// </summary>
		public object Clone()
		{
			PaseoDefLink copy = (PaseoDefLink)this.MemberwiseClone();
			copy.line = new LinkLine();
			copy.line.Style = this.line.Style;
			return copy;
		}
	}
}
