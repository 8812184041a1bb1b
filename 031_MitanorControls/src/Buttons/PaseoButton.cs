namespace Mitanor.Controls.Buttons
{
    #region Import

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    #endregion

    #region Enums

    /// <summary>
    /// It defines all ButtonStates
    /// </summary>
    public enum ButtonStates
    {
        Normal,
        MouseOver,
        Pushed
    }

    /// <summary>
    /// It defines all Button shapes
    /// </summary>
    public enum ButtonShapes
    {
        Rectangle,
        Ellipse
    }

    /// <summary>
    /// It defines all smoothing qualities
    /// </summary>
    public enum SmoothingQualities
    {
        None,
        HighSpeed,
        AntiAlias,
        HighQuality
    }

    /// <summary>
    /// It defines all gradient styles
    /// </summary>
    public enum GradientStyles
    {
        Horizontal,
        Vertical,
        ForwardDiagonal,
        BackwardDiagonal
    }

    #endregion

    #region Control

    /// <summary>
    /// It defines a custom XP-Like PaseoButton control
    /// </summary>
    [Designer(typeof(PaseoButtonDesigner))]
    [ToolboxBitmap(typeof(Button))]
    [Description("Color Button Control with XP style like")]
    public class PaseoButton : Control
    {
        /// <summary>
        /// Is the control state active or not?
        /// </summary>
        private bool active;

        /// <summary>
        /// The button state (normal, mouseover, pushed)
        /// </summary>
        private ButtonStates state;

        /// <summary>
        /// The style of the Gradient
        /// </summary>
        private GradientStyles gradientStyle;

        /// <summary>
        /// The button rapresentation Shape
        /// </summary>
        private ButtonShapes buttonShape;

        /// <summary>
        /// The Antialias quality of the drawed button
        /// </summary>
        private SmoothingQualities smoothingQuality;

        /// <summary>
        /// The first color of the button gradient
        /// </summary>
        private Color firstColor;

        /// <summary>
        /// The second color of the gradient
        /// </summary>
        private Color secondColor;

        /// <summary>
        /// The color of the clicked button
        /// </summary>
        private Color clickedColor;

        /// <summary>
        /// The color of the disabled button
        /// </summary>
        private Color disabledColor;

        /// <summary>
        /// The normal border drawed color
        /// </summary>
        private Color normalBorderColor;

        /// <summary>
        /// The border droawed color when mouse is over button
        /// </summary>
        private Color hoverBorderColor;

        /// <summary>
        /// The roundness of button edges
        /// </summary>
        private Size roundEdgesSize;

        /// <summary>
        /// The thickness of drawed border
        /// </summary>
        private float borderThickness;

        /// <summary>
        /// An image to display on the button
        /// </summary>
        private Image buttonImage;

        /// <summary>
        /// The alignment of the image to display
        /// </summary>
        private ContentAlignment imageAlignment;

        /// <summary>
        /// Set true if the need that the button keep the state usually used when for example you want to use a button to achieve the group option button behavior
        /// </summary>
        private bool forcedState;

        /// <summary>
        /// Gets the state of the button (normal, mouse over or pushed)
        /// </summary>
        [Category("PaseoButton")]
        [Description("State of the button")]
        public ButtonStates State
        {
            get
            {
                return this.state;
            }
        }

        /// <summary>
        /// Sets or gets the Smoothing Quality Setting
        /// </summary>
        [Category("PaseoButton")]
        [Bindable(true)]
        [DefaultValue(SmoothingQualities.AntiAlias)]
        [Description("Smoothing Quality")]
        public SmoothingQualities SmoothingQuality
        {
            get
            {
                return this.smoothingQuality;
            }

            set
            {
                this.smoothingQuality = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets or gets the gradient style to use to fill the button
        /// </summary>
        [Category("PaseoButton")]
        [Bindable(true)]
        [DefaultValue(GradientStyles.Vertical)]
        [Description("Gradient Style")]
        public GradientStyles GradientStyle
        {
            get
            {
                return this.gradientStyle;
            }

            set
            {
                this.gradientStyle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets or gets the button shape 
        /// </summary>
        [Category("PaseoButton")]
        [Bindable(true)]
        [DefaultValue(ButtonShapes.Rectangle)]
        [Description("Button Shape")]
        public ButtonShapes ButtonShape
        {
            get
            {
                return this.buttonShape;
            }

            set
            {
                this.buttonShape = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets or gets the normal border color
        /// </summary>
        [Category("PaseoButton")]
        [Bindable(true)]
        [Description("The normal border color")]
        public Color NormalBorderColor
        {
            get
            {
                return this.normalBorderColor;
            }

            set
            {
                this.normalBorderColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets or gets the first color of the gradient fill
        /// </summary>
        [Category("PaseoButton")]
        [Bindable(true)]
        [Description("The first background color")]
        public Color FirstColor
        {
            get
            {
                return this.firstColor;
            }

            set
            {
                this.firstColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets or gets the second color of the gradient fill
        /// </summary>
        [Category("PaseoButton")]
        [Bindable(true)]
        [Description("The second background color")]
        public Color SecondColor
        {
            get
            {
                return this.secondColor;
            }

            set
            {
                this.secondColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets or gets the border color when mouse is over the button
        /// </summary>
        [Category("PaseoButton")]
        [Bindable(true)]
        [Description("The hover border color")]
        public Color HoverBorderColor
        {
            get
            {
                return this.hoverBorderColor;
            }

            set
            {
                this.hoverBorderColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets or gets the color to use when the button is in disabled state
        /// </summary>
        [Category("PaseoButton")]
        [Bindable(true)]
        [Description("Disabled color of the button")]
        public Color DisabledColor
        {
            get
            {
                return this.disabledColor;
            }

            set
            {
                this.disabledColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets or gets the button state (is it enabled or not?)
        /// </summary>
        [Category("PaseoButton")]
        [Bindable(true)]
        [Description("Enable the button")]
        public bool Active
        {
            get
            {
                return this.active;
            }

            set
            {
                this.active = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets or gets the pixel indentation that determines the roundness of the button corners
        /// </summary>
        [Category("PaseoButton")]
        [Bindable(true)]
        [Description("Pixel indentation that determines the roundness of the button corners.")]
        public Size RoundEdgesSize
        {
            get
            {
                return this.roundEdgesSize;
            }

            set
            {
                // The clamp applies only when both sides exceed 100, so (150, 20) is kept as is
                // while (150, 120) becomes (100, 100).
                if (value.Width <= 100 || value.Height <= 100)
                {
                    this.roundEdgesSize = value;
                }
                else
                {
                    this.roundEdgesSize = new Size(100, 100);
                }

                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets or gets the border thickness
        /// </summary>
        [Category("PaseoButton")]
        [Bindable(true)]
        [Description("Thickness of the drawed border")]
        public float BorderThickness
        {
            get
            {
                return this.borderThickness;
            }

            set
            {
                this.borderThickness = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets or gets the image to be displayed in the button
        /// </summary>
        [Category("PaseoButton")]
        [Bindable(true)]
        [Description("Image to display on the button")]
        public Image Image
        {
            get
            {
                return this.buttonImage;
            }

            set
            {
                this.buttonImage = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets or gets the image alignment
        /// </summary>
        [Category("PaseoButton")]
        [Bindable(true)]
        [DefaultValue(ContentAlignment.MiddleLeft)]
        [Description("Alignment of the image on the button")]
        public ContentAlignment ImageAlignment
        {
            get
            {
                return this.imageAlignment;
            }

            set
            {
                this.imageAlignment = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets or gets the Text to draw
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets or gets the force state option
        /// </summary>
        public bool ForcedState
        {
            get
            {
                return this.forcedState;
            }

            set
            {
                this.forcedState = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the PaseoButton class
        /// </summary>
        public PaseoButton()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.Size = new Size(200, 40);
            this.Font = new Font("Arial", 10, FontStyle.Regular);

            // set the default styles
            this.SetStyle(
                ControlStyles.ResizeRedraw |
                ControlStyles.Selectable |
                ControlStyles.UserMouse |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer,
                true);

            // default properties
            this.active = true;
            this.state = ButtonStates.Normal;
            this.forcedState = false;
            this.borderThickness = 1.8F;
            // This goes through the property rather than the field, so the same clamp applies and
            // the control is invalidated once during construction.
            this.RoundEdgesSize = new Size(16, 16);
            this.gradientStyle = GradientStyles.Vertical;
            this.buttonShape = ButtonShapes.Rectangle;
            this.smoothingQuality = SmoothingQualities.AntiAlias;
            this.normalBorderColor = Color.Green;
            this.hoverBorderColor = Color.OrangeRed;
            this.firstColor = Color.Green;
            this.secondColor = Color.Honeydew;
            this.clickedColor = Color.DarkOliveGreen;
            this.disabledColor = Color.LightSlateGray;
            this.imageAlignment = ContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// This method draws the image if that is displayed
        /// </summary>
        /// <param name="g">a reference to the graphics object</param>
        private void DrawImage(Graphics g)
        {
            if (this.buttonImage != null)
            {
                // The text rectangle is worked out for every alignment but only the image point is
                // used for drawing; the text position comes from OnPaint.
                Rectangle textRect = new Rectangle();
                // Default offset used by the MiddleLeft case and any alignment not listed below;
                // every case except TopCenter overwrites both coordinates.
                Point imagePoint = new Point(6, 4);

                switch (this.imageAlignment)
                {
                    case ContentAlignment.TopCenter:
                        imagePoint.Y = 2;
                        // Centres the image horizontally, e.g. a 200 px wide client with a 32 px
                        // image gives X = 84.
                        imagePoint.X = (this.ClientRectangle.Width - this.Image.Width) / 2;
                        textRect.Width = this.ClientRectangle.Width;
                        textRect.Height = this.ClientRectangle.Height - this.Image.Height - 4;
                        textRect.X = this.ClientRectangle.X;
                        textRect.Y = this.Image.Height;
                        break;

                    case ContentAlignment.MiddleCenter:
                        imagePoint.X = (this.ClientRectangle.Width - this.Image.Width) / 2;
                        imagePoint.Y = (this.ClientRectangle.Height - this.Image.Height) / 2;
                        textRect.Width = 0;
                        textRect.Height = 0;
                        textRect.X = this.ClientRectangle.Width;
                        textRect.Y = this.ClientRectangle.Height;
                        break;

                    case ContentAlignment.MiddleRight:
                        textRect.Width = this.ClientRectangle.Width - this.Image.Width - 8;
                        textRect.Height = this.ClientRectangle.Height;
                        textRect.X = 0;
                        textRect.Y = 0;
                        // The image starts where the text area ends, which leaves 8 px to its
                        // right: 200 - 32 - 8 = 160.
                        imagePoint.X = textRect.Width;
                        imagePoint.Y = this.ClientRectangle.Height / 2 - this.Image.Height / 2;
                        break;

                    default:
                        imagePoint.X = 6;
                        // Integer halves are taken separately, so an odd height rounds each half
                        // down, e.g. 41 / 2 - 16 / 2 = 20 - 8 = 12.
                        imagePoint.Y = this.ClientRectangle.Height / 2 - this.Image.Height / 2;
                        textRect.Width = this.ClientRectangle.Width - this.Image.Width;
                        textRect.Height = this.ClientRectangle.Height;
                        textRect.X = this.Image.Width;
                        textRect.Y = 0;
                        break;
                }

                // When inactive, the image is drawn greyed through ControlPaint and uses the
                // disabled color as the background hint.
                if (this.active)
                {
                    g.DrawImage(this.Image, imagePoint);
                }
                else
                {
                    ControlPaint.DrawImageDisabled(g, this.Image, imagePoint.X, imagePoint.Y, this.disabledColor);
                }
            }
        }

        /// <summary>
        /// This method returns a path that circunscribes the current button shape
        /// </summary>
        /// <param name="rc">the rectangle that represents the shape</param>
        /// <param name="arcStrength">the roundness of the edges</param>
        /// <returns>a path rapresenting the button shape</returns>
        public GraphicsPath GetRoundedRectangle(Rectangle rc, Size arcStrength)
        {
            GraphicsPath path = new GraphicsPath();
            // Each straight edge stops half an arc size from the corner, so that it meets the
            // quarter-ellipse drawn in that corner.
            path.AddLine(rc.Left + arcStrength.Width / 2, rc.Top, rc.Right - arcStrength.Width / 2, rc.Top);
            // The arcs go clockwise from the top-right corner (270, 0, 90, 180 degrees), so the
            // path closes back at its starting point.
            path.AddArc(rc.Right - arcStrength.Width, rc.Top, arcStrength.Width, arcStrength.Height, 270, 90);
            path.AddLine(rc.Right, rc.Top + arcStrength.Height / 2, rc.Right, rc.Bottom - arcStrength.Height / 2);
            path.AddArc(rc.Right - arcStrength.Width, rc.Bottom - arcStrength.Height, arcStrength.Width, arcStrength.Height, 0, 90);
            path.AddLine(rc.Right - arcStrength.Width / 2, rc.Bottom, rc.Left + arcStrength.Width / 2, rc.Bottom);
            path.AddArc(rc.Left, rc.Bottom - arcStrength.Height, arcStrength.Width, arcStrength.Height, 90, 90);
            path.AddLine(rc.Left, rc.Bottom - arcStrength.Height / 2, rc.Left, rc.Top + arcStrength.Height / 2);
            path.AddArc(rc.Left, rc.Top, arcStrength.Width, arcStrength.Height, 180, 90);
            return path;
        }

        /// <summary>
        /// This method draws the XP like custom button
        /// </summary>
        /// <param name="e">an argument talking Paint</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Reset on every paint, so any BackColor set from outside is replaced by Transparent
            // before drawing.
            this.BackColor = Color.Transparent;
            LinearGradientBrush brush;
            LinearGradientMode gradientMode;
            switch (this.gradientStyle)
            {
                case GradientStyles.Horizontal:
                    gradientMode = LinearGradientMode.Horizontal;
                    break;

                case GradientStyles.Vertical:
                    gradientMode = LinearGradientMode.Vertical;
                    break;

                case GradientStyles.ForwardDiagonal:
                    gradientMode = LinearGradientMode.ForwardDiagonal;
                    break;

                case GradientStyles.BackwardDiagonal:
                    gradientMode = LinearGradientMode.BackwardDiagonal;
                    break;

                // Unreachable for declared values; it makes the local definitely assigned and
                // treats out-of-range casts as Vertical.
                default:
                    gradientMode = LinearGradientMode.Vertical;
                    break;
            }

            // A value outside the enum leaves the Graphics smoothing mode unchanged.
            switch (this.smoothingQuality)
            {
                case SmoothingQualities.None:
                    e.Graphics.SmoothingMode = SmoothingMode.Default;
                    break;

                case SmoothingQualities.HighSpeed:
                    e.Graphics.SmoothingMode = SmoothingMode.HighSpeed;
                    break;

                case SmoothingQualities.AntiAlias:
                    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    break;

                case SmoothingQualities.HighQuality:
                    e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                    break;
            }

            SizeF sizef = e.Graphics.MeasureString(this.Text, this.Font);
            int x; 
            int y;
            // The text is centred on the measured string size, e.g. width 200 and text width 60
            // give x = 100 - 30 = 70.
            x = (this.Size.Width) / 2 - (int)(sizef.Width / 2);
            y = this.Size.Height / 2 - (int)(sizef.Height / 2);

            if (this.buttonImage != null)
            {
                switch (this.imageAlignment)
                {
                    case ContentAlignment.MiddleLeft:
                        // The text is shifted by half the image size away from the image side so
                        // the image and text share the centre.
                        x += this.buttonImage.Width / 2;
                        break;
 
                    case ContentAlignment.TopCenter:
                        // The vertical shift for TopCenter uses the image width, not its height.
                        y += this.buttonImage.Width / 2;
                        break;

                    case ContentAlignment.MiddleRight:
                        x -= this.buttonImage.Width / 2;
                        break;
                }
            }

            // Inset by 1 px at top-left and 3 px in total, so a border of about 1.8 px stays
            // inside the client area, e.g. 200x40 gives (1, 1, 197, 37).
            Rectangle rectangle = new Rectangle(this.ClientRectangle.X + 1, this.ClientRectangle.Y + 1, this.ClientRectangle.Width - 3, this.ClientRectangle.Height - 3);
            GraphicsPath path = this.GetRoundedRectangle(rectangle, this.roundEdgesSize);

            // The state is ignored while inactive; every inactive paint uses the disabled fill and
            // draws the text in the first color.
            if (this.active)
            {
                switch (this.state)
                {
                    case ButtonStates.Normal:
                        brush = new LinearGradientBrush(rectangle, this.firstColor, this.secondColor, gradientMode);
                        this.DrawShape(e.Graphics, rectangle, path, brush, this.normalBorderColor);
                        e.Graphics.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor), x, y);
                        break;

                    case ButtonStates.MouseOver:
                        brush = new LinearGradientBrush(rectangle, this.secondColor, this.firstColor, gradientMode);
                        this.DrawShape(e.Graphics, rectangle, path, brush, this.hoverBorderColor);
                        e.Graphics.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor), x, y);
                        break;

                    case ButtonStates.Pushed:
                        brush = new LinearGradientBrush(rectangle, this.clickedColor, this.clickedColor, gradientMode);
                        this.DrawShape(e.Graphics, rectangle, path, brush, this.hoverBorderColor);
                        // The pushed text is drawn one pixel down and right to give a pressed
                        // look.
                        e.Graphics.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor), x + 1, y + 1);
                        break;
                }
            }
            else
            {
                brush = new LinearGradientBrush(rectangle, this.disabledColor, this.disabledColor, gradientMode);
                this.DrawShape(e.Graphics, rectangle, path, brush, this.normalBorderColor);
                e.Graphics.DrawString(this.Text, this.Font, new SolidBrush(this.firstColor), x, y);
            }

            // The image is drawn last so that it sits on top of the fill and border.
            this.DrawImage(e.Graphics);
        }

        /// <summary>
        /// This method is specific to each shahpe (rectangle, ellipse...) will draw it
        /// </summary>
        /// <param name="g">A Reference to the graphics instance</param>
        /// <param name="rect">The rectangle where is defined the shape if that's an ellipse</param>
        /// <param name="path">the path that is circuscribes the shape if that's a rectangle</param>
        /// <param name="brush">the gradient brush used to fill the shape</param>
        /// <param name="borderColor">The border color of the shape</param>
        protected void DrawShape(Graphics g, Rectangle rect, GraphicsPath path, LinearGradientBrush brush, Color borderColor)
        {
            // The rectangle shape follows the rounded path, while the ellipse uses only the
            // bounding rectangle and ignores the path.
            switch (this.buttonShape)
            {
                case ButtonShapes.Rectangle:
                    g.FillPath(brush, path);
                    g.DrawPath(new Pen(borderColor, this.borderThickness), path);
                    break;

                case ButtonShapes.Ellipse:
                    g.FillEllipse(brush, rect);
                    g.DrawEllipse(new Pen(borderColor, this.borderThickness), rect);
                    break;
            }
        }

        /// <summary>
        /// This method handle the MouseLeave call back when enabled
        /// </summary>
        /// <param name="e">Event Arguments</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            if (this.active)
            {
                // A forced state freezes the visual state against the mouse; only
                // ReleasePushedState and ActivatePushedState change it.
                if (this.forcedState)
                {
                    return;
                }

                // A pushed button stays pushed when the pointer leaves, and the base event is
                // raised only when the state changes.
                if (this.state != ButtonStates.Pushed)
                {
                    this.state = ButtonStates.Normal;
                    this.Invalidate();
                    base.OnMouseLeave(e);
                }
            }
        }

        /// <summary>
        /// This method handle the MouseEnter call back when enabled
        /// </summary>
        /// <param name="e">Event Arguments</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            if (this.active)
            {
                if (this.forcedState)
                {
                    return;
                }

                if (this.state != ButtonStates.Pushed)
                {
                    this.state = ButtonStates.MouseOver;
                    this.Invalidate();
                    base.OnMouseEnter(e);
                }
            }
        }

        /// <summary>
        /// This method handle the OnMouseUp call back when enabled
        /// </summary>
        /// <param name="e">Event Arguments</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (this.active)
            {
                if (this.forcedState)
                {
                    return;
                }

                // Mouse up never clears Pushed, so a pushed button stays down until
                // ReleasePushedState is called.
                if (this.state != ButtonStates.Pushed)
                {
                    this.state = ButtonStates.MouseOver;
                    this.Invalidate();
                    base.OnMouseUp(e);
                }
            }
        }

        /// <summary>
        /// This method handle the OnMouseDown call back when enabled
        /// </summary>
        /// <param name="e">Event Arguments</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (this.active)
            {
                if (this.forcedState)
                {
                    return;
                }

                // Only a press from the hover state draws the button pushed; a press
                // without a prior MouseEnter just moves to hover.
                if (this.state == ButtonStates.MouseOver)
                {
                    this.state = ButtonStates.Pushed;
                    this.Invalidate();
                    // Click follows on mouse up through the standard OnClick path.
                    base.OnMouseDown(e);
                }
                else
                {
                    this.state = ButtonStates.MouseOver;
                    this.Invalidate();
                    base.OnMouseDown(e);
                }
            }
        }

        /// <summary>
        /// This method handle the OnClick call back when enabled
        /// </summary>
        /// <param name="e">Event Arguments</param>
        protected override void OnClick(EventArgs e)
        {
            // The forced state suppresses Click events that come through the normal OnClick path.
            if (!this.forcedState)
            {
                base.OnClick(e);
            }
        }

        /// <summary>
        /// This method is called if a PaseoButton Group -option button- need to release the pushed state
        /// </summary>
        public void ReleasePushedState()
        {
            // Both group methods do nothing while inactive, so a disabled button keeps whatever
            // state it had.
            if (this.active)
            {
                this.state = ButtonStates.Normal;
                this.Invalidate();
            }
        }

        /// <summary>
        /// This method is called if a PaseoButton Group -option button- need to set the pushed state without firing the control showed state and Onclick
        /// </summary>
        public void ActivatePushedState()
        {
            // Sets Pushed without raising Click or any mouse event.
            if (this.active)
            {
                this.state = ButtonStates.Pushed;
                this.Invalidate();
            }
        }
    }

    #endregion
}
