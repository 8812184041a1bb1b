/*
 * Keeps the list of link styles (PaseoDefLink) used to draw flow links, and keeps their shared
 * font and line style in step with that list. The constructor creates the list and can fill it
 * with the built-in system styles. Setting LinkFont or LinkGraphicalType pushes the new value onto
 * every style already in the list, and lookups scan the list in order, returning the first match
 * or null. Only the font, as text, and the line style are written to XML; the list itself is
 * ignored, so on deserialization the parameterless constructor rebuilds the system styles and the
 * restored setters then restyle them.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using Lassalle.Flow;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.Controls.AddFlow
{
	[Serializable]
	public class DefLinkManager
	{
		/// <summary>
		/// Shared font for all styles; while it is null, SetLinkFont leaves each style's own font
		/// untouched.
		/// </summary>
		private Font linkFont;
		private ArrayList defLinksCollection;
		private PaseoDefLink currentDefLink;
		private LinkGraphicalType linkGraphicalType;

		#region Properties

		#region LinkFont

		[XmlIgnore()]
		public Font LinkFont
		{
			get { return this.linkFont; }
			set 
			{ 
				this.linkFont = value;
				// Applies the font to every style now in the list; styles added later by
				// AddSystemDefLinks also receive it.
				this.SetLinkFont();
			}
		}

		// Text form of LinkFont, written to XML in its place because Font cannot be built by the serializer.
		[XmlElement("LinkFont")]
		public string LinkFontText
		{
			get { return this.linkFont == null ? null : new FontConverter().ConvertToInvariantString(this.linkFont); }
			// Round-trips through FontConverter's culture-invariant text and assigns through
			// LinkFont, so a deserialized font is also applied to the styles.
			set { this.LinkFont = value == null ? null : (Font)new FontConverter().ConvertFromInvariantString(value); }
		}

		#endregion
		#region CurrentDefLink

		[XmlIgnore()]
		public PaseoDefLink CurrentDefLink
		{
			get { return this.currentDefLink; }
			set { this.currentDefLink = value; }
		}

		#endregion
		#region LinkGraphicalType

		[XmlElement("LinkGraphicalType")]
		public LinkGraphicalType LinkGraphicalType
		{
			get { return this.linkGraphicalType; }
			set 
			{ 
				this.linkGraphicalType = value;
				// Restyles every link already in the list; AddSystemDefLinks also reads this value
				// for the styles it creates later.
				this.SetLineStyle();
			}
		}

		#endregion
		#region PaseoDefLinks

		[XmlIgnore()]
		public ArrayList PaseoDefLinks
		{
			get { return this.defLinksCollection; }
			set { this.defLinksCollection = value; }
		}

		#endregion

		#endregion
		#region Constructors

		public DefLinkManager()
			: this(LinkGraphicalType.Line, true)
		{
		}

		public DefLinkManager(bool addDefaultLinks)
			: this(LinkGraphicalType.Line, addDefaultLinks)
		{
		}

		public DefLinkManager(LinkGraphicalType type, bool addDefaultLinks)
		{
			// Assigned to the field, not the property: the property setter walks
			// defLinksCollection, which is still null at this point and would throw.
			this.linkGraphicalType = type;
			this.defLinksCollection = new ArrayList();
			
			if(addDefaultLinks)
				this.AddSystemDefLinks();
		}

		#endregion
		#region Metodi

		/// <summary>
		/// Appends the built-in styles without clearing or checking the list. Each style is tied to
		/// a condition on the previous step's Status and HasResult, and the None style gets an
		/// empty condition.
		/// </summary>
		public void AddSystemDefLinks()
		{
			#region Graphical Definitions

			PaseoDefLink paseoActiveLink = new PaseoDefLink(LinkModelType.Success, "@$PRV_TRT$.Status@ = Complete");
			PaseoDefLink paseoPreviousIsCompletedLink = new PaseoDefLink(LinkModelType.Finish, "(@$PRV_TRT$.Status@ = Complete || @$PRV_TRT$.Status@ = Error)");
			PaseoDefLink paseoPreviousIsErrorLink = new PaseoDefLink(LinkModelType.Error, "@$PRV_TRT$.Status@ = Error");
			PaseoDefLink paseoActIfCompletedAndResultIsNullLink = new PaseoDefLink(LinkModelType.UnTrigger, "(@$PRV_TRT$.Status@ = Complete && @$PRV_TRT$.HasResult@ = false)");
			PaseoDefLink paseoActIfCompletedAndResultIsNotNullLink = new PaseoDefLink(LinkModelType.Trigger, "(@$PRV_TRT$.Status@ = Complete && @$PRV_TRT$.HasResult@ = true)");
			PaseoDefLink paseoStandardLink = new PaseoDefLink(LinkModelType.None, string.Empty);

			paseoActiveLink.DrawColor = Color.Lime;
			paseoPreviousIsCompletedLink.DrawColor = Color.Black;
			paseoPreviousIsErrorLink.DrawColor = Color.Red;
			paseoActIfCompletedAndResultIsNullLink.DrawColor = Color.Navy;
			paseoActIfCompletedAndResultIsNotNullLink.DrawColor = Color.LimeGreen;
			paseoStandardLink.DrawColor = Color.Gray;

			// Uses the manager's current line style so the new styles match those already restyled
			// by the LinkGraphicalType setter.
			paseoActiveLink.Line.Style = this.linkGraphicalType;
			paseoPreviousIsCompletedLink.Line.Style = this.linkGraphicalType;
			paseoPreviousIsErrorLink.Line.Style = this.linkGraphicalType;
			paseoActIfCompletedAndResultIsNullLink.Line.Style = this.linkGraphicalType;
			paseoActIfCompletedAndResultIsNotNullLink.Line.Style = this.linkGraphicalType;
			paseoStandardLink.Line.Style = this.linkGraphicalType;

			paseoActiveLink.DrawWidth = 2;
			paseoPreviousIsCompletedLink.DrawWidth = 2;
			paseoPreviousIsErrorLink.DrawWidth = 2;
			paseoActIfCompletedAndResultIsNullLink.DrawWidth = 1;
			paseoActIfCompletedAndResultIsNotNullLink.DrawWidth = 2;
			paseoStandardLink.DrawWidth = 3;

			paseoActiveLink.DashStyle = DashStyle.Solid;
			paseoPreviousIsCompletedLink.DashStyle = DashStyle.Solid;
			paseoPreviousIsErrorLink.DashStyle = DashStyle.Solid;
			paseoActIfCompletedAndResultIsNullLink.DashStyle = DashStyle.Dash;
			paseoActIfCompletedAndResultIsNotNullLink.DashStyle = DashStyle.Dash;
			paseoStandardLink.DashStyle = DashStyle.DashDot;

			this.defLinksCollection.AddRange(new PaseoDefLink[] {paseoActiveLink, paseoPreviousIsCompletedLink, paseoPreviousIsErrorLink, paseoActIfCompletedAndResultIsNullLink,
			paseoPreviousIsErrorLink, paseoActIfCompletedAndResultIsNotNullLink, paseoStandardLink});

			#endregion

			// Needed so the new styles pick up a font set before this call.
			this.SetLinkFont();
		}

		/// <summary>
		/// Restituisce la descrizione grafica di un tipo di collegamento
		/// </summary>
		/// <param name="type">Il tipo di collegamento cui è associata una descrizione grafica</param>
		public PaseoDefLink GetDefLink(LinkModelType type)
		{
			// Linear scan in list order; when several Custom styles share a type, only the first
			// one is returned.
			foreach(PaseoDefLink aPaseoDef in this.defLinksCollection)
			{
				if(aPaseoDef.Type == type)
					return aPaseoDef;
			}
			return null;
		}

		/// <summary>
		/// Restituisce la descrizione grafica di un tipo di collegamento
		/// </summary>
		/// <param name="id">l'identificativo della descrizione grafica cui è associata una descrizione grafica</param>
		public PaseoDefLink GetDefLink(string id)
		{
			// Compares with string ==, so the match is ordinal and case-sensitive; if nothing
			// matches, the result is null.
			foreach(PaseoDefLink aPaseoDef in this.defLinksCollection)
			{
				if(aPaseoDef.Id == id)
					return aPaseoDef;
			}
			return null;
		}

		/// <summary>
		/// Removes every style whose Type is not Custom, leaving user-defined styles in place.
		/// </summary>
		public void RemoveSystemDefLinks()
		{
			// Matches are collected first because removing from an ArrayList inside its own
			// foreach makes the enumerator throw InvalidOperationException.
			ArrayList removablePaseoDefLinks = new ArrayList();
			foreach(PaseoDefLink aPaseoDef in this.defLinksCollection)
			{
				if(aPaseoDef.Type != LinkModelType.Custom)
					removablePaseoDefLinks.Add(aPaseoDef);
			}
			foreach(PaseoDefLink aPaseoDef in removablePaseoDefLinks)
			{
				this.defLinksCollection.Remove(aPaseoDef);
			}
		}

		/// <summary>
		/// Mirror of RemoveSystemDefLinks: drops only Custom styles, using the same
		/// collect-then-remove pattern.
		/// </summary>
		public void RemoveNonSystemDefLinks()
		{
			ArrayList removablePaseoDefLinks = new ArrayList();
			foreach(PaseoDefLink aPaseoDef in this.defLinksCollection)
			{
				if(aPaseoDef.Type == LinkModelType.Custom)
					removablePaseoDefLinks.Add(aPaseoDef);
			}
			foreach(PaseoDefLink aPaseoDef in removablePaseoDefLinks)
			{
				this.defLinksCollection.Remove(aPaseoDef);
			}
		}

		/// <summary>
		/// Affects only the styles in the list now; styles added afterwards keep their own setting.
		/// </summary>
		public void SetOrientedText(bool orientedText)
		{
			foreach(PaseoDefLink aPaseoDef in 	this.defLinksCollection)
			{
				aPaseoDef.OrientedText = orientedText;
			}
		}

		private void SetLinkFont()
		{
			if(this.linkFont!=null)
			{
				foreach(PaseoDefLink aPaseoDef in 	this.defLinksCollection)
				{
					aPaseoDef.Font = this.linkFont;
				}
			}
		}

		private void SetLineStyle()
		{
			foreach(PaseoDefLink aPaseoDef in 	this.defLinksCollection)
			{
				aPaseoDef.Line.Style = this.linkGraphicalType;
			}
		}

		#endregion
	}
}
