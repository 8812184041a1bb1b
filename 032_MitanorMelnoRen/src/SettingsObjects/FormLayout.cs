/*
 * Holds a form's name, size, position and window state so they can be stored as XML settings. The
 * form constructor takes a snapshot of a live form, the parameterless one serves the XML
 * serializer, and Clone gives a separate copy.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;

namespace Mitanor.MelnoRen.SettingsObjects
{
	[Serializable()]
	public class FormLayout : ICloneable
	{
		private string name;
		private Size size;
		private Point location;
		private FormWindowState windowState;
		
		[XmlAttribute("name")]
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}
		
		[XmlElement("Size", typeof(Size))]
		public Size Size
		{
			get
			{
				return this.size;
			}
			set
			{
				this.size = value;
			}
		}

		[XmlElement("Location", typeof(Point))]
		public Point Location
		{
			get
			{
				return this.location;
			}
			set
			{
				this.location = value;
			}
		}

		[XmlElement("WindowState", typeof(FormWindowState))]
		public FormWindowState WindowState
		{
			get
			{
				return this.windowState;
			}
			set
			{
				this.windowState = value;
			}
		}

		/// <summary>
		/// XmlSerializer needs a parameterless constructor; passing null leaves every field at its
		/// default: null name, empty size and location, and the Normal window state.
		/// </summary>
		public FormLayout() : this(null)
		{
		}

		public FormLayout(System.Windows.Forms.Form f)
		{
			if (f != null)
			{
				this.name = f.Name;
				this.location = f.Location;
				this.size = f.Size;
				this.windowState = f.WindowState;
			}
		}

		public object Clone()
		{
			FormLayout formLayout = new FormLayout();
			formLayout.location = new Point(this.location.X, this.location.Y);
			formLayout.name = this.name;
			formLayout.size = new Size(this.size.Width, this.size.Height);
			formLayout.windowState = this.windowState;

			return formLayout;
		}
	}
}
