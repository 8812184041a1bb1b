using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;



namespace Mitanor.Controls.Panel
{	
	/// <summary>Defines a three dimensional panel</summary>
	[System.ComponentModel.ToolboxItem(true)]
	[System.Drawing.ToolboxBitmap(typeof(SysarelPanel))]
	[Designer(typeof(SysarelPanelDesigner))]
	public class SysarelPanel : System.Windows.Forms.Panel
	{
		// Public Enumerations
		// ===================
		/// <summary>Defines the style of a three-dimensional panel.</summary>
		/// <remarks>The Panel.Border3DStyle property sets the style of a three-dimensional 
		/// panel</remarks>
		public enum  XPStyle
		{ 
			/// <summary>
			/// Normal panel with controllable sides
			/// </summary>
			Standard = 0,
			/// <summary>
			/// Adjust to Luna XP Blue skin
			/// </summary>
			LunaBlue,
			/// <summary>
			/// Adjust to Luna XP Olive skin
			/// </summary>
			LunaOlive,
			/// <summary>
			/// Adjust to Luna XP Silver skin
			/// </summary>
			LunaSilver
		}


		// Field declarations
		// ===================
		//mode Style
		private System.Windows.Forms.Border3DSide     borderSide;
		private System.Windows.Forms.Border3DStyle    border3DStyle;
		
		//mode Color Gradient
		private LinearGradientMode gradientMode;
		/// <summary>
		/// Recomputed from panelStyle on every paint. With Standard these keep whatever they last
		/// held, starting from default(Color).
		/// </summary>
		private Color firstColor;      
		private Color secondColor;     
		/// <summary>
		/// Used as the alpha of the coloured end of the gradient, while the Snow end stays opaque.
		/// The setter stores values above 255 as 255. The value goes to Color.FromArgb, which
		/// accepts only 0 to 255.
		/// </summary>
		private int   alphaBlend;
		private XPStyle panelStyle;
		private bool flipMode;

       
		// Public Properties
        // ================

        #region Border Style Properties

        /// <summary>
        /// Gets or sets which sides of the panel are three-dimensional borders.
        /// </summary>
        [System.ComponentModel.DefaultValue(System.Windows.Forms.Border3DSide.All),
		Category("Style Options"),
		Bindable(true),
		Description("Specifies the sides of the panel to apply a three-dimensional border to.")]
		public System.Windows.Forms.Border3DSide BorderSide
		{
			get
			{
				return this.borderSide;
			}
			
			set
			{
				// Invalidates only on an actual change, so setting the same value causes no
				// repaint.
				if(this.borderSide != value)
				{
					this.borderSide = value;
					this.Invalidate();
				}
			}
		}


		/// <summary>
		/// Gets or sets the style of a three-dimensional panel.
		/// </summary>
		[
		Bindable(true),
		Category("Style Options"),
		Description("Specifies the style of the three-dimensional border."),
		DefaultValue(Border3DStyle.Etched)
		]
		public System.Windows.Forms.Border3DStyle Border3DStyle
		{
			get
			{
				return this.border3DStyle;
			}
			set
			{
				if (border3DStyle != value)
				{
					border3DStyle = value;
					this.Invalidate();
				}
			}
		}

        #endregion


		#region XP Style Properties

		/// <summary>
		/// Gets or sets the XP Style selecteded.
		/// </summary>
        [DefaultValue("LunaOlive"),
		Category("Style Options"),
		Description("Adjust the XP style."),
		Bindable (true),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public XPStyle PanelStyle
		{
			get
			{
				return this.panelStyle;
			}
			set
			{
				this.panelStyle = value;
				this.Invalidate();
			}
		}

		#endregion


        #region Gradient Style Properties
        
        /// <summary>Gradient Line mode
		/// Gets or sets the gradient mode
		/// </summary>
        [Category("Style Options"),
		Description("Select the drawing style of gradient colors"),
		Bindable (true)
		]
		public LinearGradientMode GradientMode
		{
			get
			{
				return this.gradientMode;
			}
		
			set
			{
				this.gradientMode = value;
				this.Invalidate();
			}
		}

        /// <summary>		
		/// Gets or sets the alpha blend
		/// </summary>
		[Category("Style Options"),
		Description("Select the blending value between the two colors"),
		Bindable (true),
		]
		public int AlphaBlend
		{
			get
			{
				return this.alphaBlend;
			}
		
			set
			{
				if (value < 0)
				{
					this.alphaBlend = 0;
				}
				else if (value <= 255)
				{
					this.alphaBlend = value;
				}
				else
				{
					this.alphaBlend = 255;
				}
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the FlipMode
		/// </summary>
        [Category("Style Options"),
		Description("Swap the two colors when 'true'"),
		Bindable (true)
		]
		public bool FlipMode
		{
			get
			{
				return this.flipMode;
			}
		
			set
			{
				this.flipMode = value;
				this.Invalidate();
			}
		}

		#endregion

        #region Constructors


		/// <summary>
		/// Creates a new SysarelPanel that uses border styles.
		/// </summary>
        public SysarelPanel()
        {
			// These match the DefaultValue attributes, so the designer does not serialize them
			// while unchanged.
			this.borderSide = System.Windows.Forms.Border3DSide.All;
			this.border3DStyle = System.Windows.Forms.Border3DStyle.Etched;
			// Set through the property so the cap and Invalidate apply. A value of 255 makes the
			// coloured end fully opaque.
			this.AlphaBlend = 255;
        }

		#endregion


		// Protected Events
        // ================
	    /// <summary>
		/// Overrides the PaintComponent method to draw a line with the selected style
		/// </summary>
		protected override void OnPaint (PaintEventArgs e)
		{ 
			// Affichage 3d
			base.OnPaint(e);

			// Création des sides
			if(this.borderSide == System.Windows.Forms.Border3DSide.All || 
			   this.borderSide == System.Windows.Forms.Border3DSide.Middle)
			{
				ControlPaint.DrawBorder3D(e.Graphics, this.ClientRectangle, this.border3DStyle, this.borderSide);
			}
  
		
			// LinearGradientBrush throws on a rectangle of zero width or height, so an empty clip
			// area is not painted.
			if (e.ClipRectangle.Height > 0 && e.ClipRectangle.Width > 0)
			{
				Brush LineBrush;
				Rectangle myRect;
				
				// Gradient
				switch (this.panelStyle)
				{
					// Each Luna style pairs one colour at AlphaBlend with opaque Snow, and
					// FlipMode chooses which end gets which. Standard is not listed and keeps the
					// stored colours.
					case XPStyle.LunaOlive : 
						if (this.flipMode == true)
						{
							this.secondColor = Color.FromArgb(this.alphaBlend, Color.OliveDrab);
							this.firstColor = Color.Snow;
						}
						else
						{
							this.firstColor = Color.FromArgb(this.alphaBlend, Color.OliveDrab);
							this.secondColor = Color.Snow;
						}
						break;
					case XPStyle.LunaSilver : 
						if (this.flipMode == true)
						{
							this.firstColor = Color.FromArgb(this.alphaBlend, Color.LightGray);
							this.secondColor = Color.Snow;
						}
						else
						{
							this.secondColor = Color.FromArgb(this.alphaBlend, Color.LightGray);
							this.firstColor = Color.Snow;
						}
						break;
					case XPStyle.LunaBlue : 
						if (this.flipMode == true)
						{
							this.secondColor = Color.Snow;
							this.firstColor = Color.FromArgb(this.alphaBlend, Color.Blue);
						}
						else
						{
							this.firstColor = Color.Snow;
							this.secondColor = Color.FromArgb(this.alphaBlend, Color.Blue);
						}
						break;
				}

				// Dessin
			    LineBrush = new LinearGradientBrush(this.ClientRectangle, 
					this.firstColor, this.secondColor, this.gradientMode);

				if(this.borderSide == System.Windows.Forms.Border3DSide.All || 
				   this.borderSide == System.Windows.Forms.Border3DSide.Middle)
				{
					ControlPaint.DrawBorder3D(e.Graphics, this.ClientRectangle, this.border3DStyle, this.borderSide);
					myRect = this.ClientRectangle;
					// Insets by 2 pixels on every side so the fill stays inside the 3D border. For
					// example, a 100x50 client area at (0,0) gives a 96x46 fill at (2,2).
					myRect.X = this.ClientRectangle.X + 2;
					myRect.Y = this.ClientRectangle.Y + 2;
					myRect.Width = this.ClientRectangle.Width - 4;
					myRect.Height = this.ClientRectangle.Height - 4;
					e.Graphics.FillRectangle(LineBrush, myRect);

				}
				else 
				{
					// For the other sides, the fill goes first and the border is drawn on top so
					// the fill does not cover it.
					e.Graphics.FillRectangle(LineBrush, this.ClientRectangle);
					ControlPaint.DrawBorder3D(e.Graphics, this.ClientRectangle, this.border3DStyle, this.borderSide);
				}

				// The brush holds a GDI+ resource, so it is disposed once the fill is done.
				LineBrush.Dispose();
			}
		}
	}
}
