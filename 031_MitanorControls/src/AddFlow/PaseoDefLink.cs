using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.Controls.AddFlow
{
	/// <summary>
	/// A link model: the kind of link, the condition formula it carries and how links made from it
	/// are drawn. Flow links refer to it through their Tag.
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
		private LinkModelType type;
		private string formula;
		private Color drawColor;
		private int drawWidth;
		private DashStyle dashStyle;
		private LinkLine line;
		private bool orientedText;
		private Font font;

		public string Id { get { return id; } set { id = value; } }
		public LinkModelType Type { get { return type; } set { type = value; } }
		public string Formula { get { return formula; } set { formula = value; } }
		public Color DrawColor { get { return drawColor; } set { drawColor = value; } }
		public int DrawWidth { get { return drawWidth; } set { drawWidth = value; } }
		public DashStyle DashStyle { get { return dashStyle; } set { dashStyle = value; } }
		public LinkLine Line { get { return line; } set { line = value; } }
		public bool OrientedText { get { return orientedText; } set { orientedText = value; } }
		public Font Font { get { return font; } set { font = value; } }

		public PaseoDefLink(LinkModelType type, string formula)
		{
			this.id = Guid.NewGuid().ToString();
			this.type = type;
			this.formula = formula;
			this.drawColor = Color.Black;
			this.drawWidth = 1;
			this.dashStyle = DashStyle.Solid;
			this.line = new LinkLine();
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
