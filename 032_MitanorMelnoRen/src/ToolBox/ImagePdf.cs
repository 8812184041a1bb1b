using System;
using System.IO;
using System.Collections;
using iTextSharp.text;

namespace Mitanor.MelnoRen.ToolBox
{
	/// <summary>
	/// Places the flow image of the scenario or of a loop into the PDF, under the path of its
	/// parents (e.g. "Scenario / Loop1"). Ids without an image are skipped.
	/// </summary>
	public class ImagePdf
	{
		private ScenarioToPdf scenarioPdf;
		private Hashtable images;
		private Hashtable idParent;

		/// <summary>
		/// images: System.Drawing.Image by id; idParent: NameImage (name, parent id) by id,
		/// as built by ScenarioToPdf.Open.
		/// </summary>
		public ImagePdf(ScenarioToPdf scenarioPdf, Hashtable images, Hashtable idParent)
		{
			this.scenarioPdf	= scenarioPdf;
			this.images			= images;
			this.idParent		= idParent;
		}

		public void Convert(string id)
		{
			if (images == null || !images.Contains(id))
				return;

			// Path from the scenario down to id; the scenario's parent is no key, which ends the walk.
			NameImage ni		= (NameImage) idParent[id];
			string path			= ni.Name;
			while (idParent.Contains(ni.Image))
			{
				ni				= (NameImage) idParent[ni.Image];
				path			= ni.Name + " / " + path;
			}
			scenarioPdf.Doc.Add(new Paragraph(" ", scenarioPdf.GetFont(ScenarioToPdf.FontKey.Information)));
			scenarioPdf.Doc.Add(new Paragraph(path, scenarioPdf.GetFont(ScenarioToPdf.FontKey.InformationBold)));

			// Handed to iTextSharp as PNG bytes
			MemoryStream ms		= new MemoryStream();
			((System.Drawing.Image) images[id]).Save(ms, System.Drawing.Imaging.ImageFormat.Png);
			Image img			= Image.GetInstance(ms.ToArray());
			// Shrunk to the page if larger, never enlarged
			float width			= scenarioPdf.Doc.Right - scenarioPdf.Doc.Left;
			float height		= (scenarioPdf.Doc.Top - scenarioPdf.Doc.Bottom) / 2;
			if (img.Width > width || img.Height > height)
				img.ScaleToFit(width, height);
			img.Alignment		= Image.MIDDLE_ALIGN;
			scenarioPdf.Doc.Add(img);
		}
	}
}
