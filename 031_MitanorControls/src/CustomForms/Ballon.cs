/*
 * Draws a speech-bubble Windows Forms control: a filled and outlined shape, an optional picture
 * and centered text, and it can move itself next to another control. OnPaint picks the drawing
 * size and calls DrawShape. DrawShape builds the outline with GetGraphicsPath, clips the control
 * to it and fills it. It then places the picture with GetImageLocation, lays out the text with
 * DrawText, and may reposition the control through AnchorToTarget. GetArrowPoint gives the tail
 * tip, used both as the gradient center and as the reference point for anchoring. Most property
 * setters store their field and call Refresh, so each paint recomputes the layout from the current
 * size, Shape and ImageLocation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Mitanor.Controls.CustomForms
{
    /// <summary>
    /// Control en forme de bulle affichant un texte et une image.
    /// </summary>
    [Designer(typeof(BallonDesigner))]
    public class Ballon : Control
    {
        #region Constructeurs

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="Ballon"/>.
        /// </summary>
        public Ballon()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // OptimizedDoubleBuffer draws into an off-screen buffer to avoid flicker on the
            // frequent repaints. AllPaintingInWmPaint skips the separate background erase, and
            // UserPaint lets OnPaint do all the drawing. SupportsTransparentBackColor must be set
            // before the fully transparent BackColor below is assigned, because Windows Forms
            // rejects a BackColor with alpha below 255 otherwise.
            SetStyle(ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.UserPaint, true);

            // The control starts with no picture and with an empty ImageList, so the list branch
            // in DrawShape finds no images until one is added or another list is assigned.
            icon = null;
            image = null;
            // This goes through the ImageSize property, so it also triggers a Refresh. The 32 by
            // 32 size is the picture rectangle that GetImageLocation returns and that DrawText
            // keeps clear of text.
            ImageSize = new Size(32, 32);
            imageList = new ImageList();

            ballonShape = ShapeType.BallonSouthWest;
            shapeBackColor = SystemColors.Info;
            // Alpha 0 leaves the area outside the bubble see-through. The Region set in DrawShape
            // also clips the window to the outline.
            BackColor = Color.FromArgb(0, 0, 0, 0);

            // The default border is blue and one pixel wide, matching the DefaultValue attribute
            // on BorderColor.
            borderColor = Color.Blue;
            borderWidth = 1;

            // Default font for the bubble text, used by DrawText: Verdana, 8 points, bold.
            Font = new Font("Verdana", 8, FontStyle.Bold);

            // Refresh invalidates and repaints at once, so the first paint uses the defaults
            // assigned above.
            this.Refresh();
        }

        /// <summary>
        /// Anchorages the to target.
        /// </summary>
        /// <param name="offset">The offset.</param>
        /// <param name="targetControlWidth">Width of the target control.</param>
        /// <param name="targetControlHeight">Height of the target control.</param>
        private void AnchorToTarget(Point offset, int targetControlWidth, int targetControlHeight)
        {
            // Writes the offset and each computed point to standard output as the method runs.
            Console.WriteLine("offset: " + offset.ToString());
            // Adds the parent offset to the target's Location and converts the sum with this
            // control's PointToScreen. The result, called P below, is the reference point that
            // each shape case positions against.
            Point controlPoint = PointToScreen(new Point(TargetControl.Location.X + offset.X, TargetControl.Location.Y + offset.Y));
            Console.WriteLine("targetControlPoint: " + TargetControl.Location.ToString());
            Console.WriteLine("screenPointTarget: " + controlPoint.ToString());
            // Tail tip in this control's own coordinates, computed from the same width and height
            // less CONTROL_MARGIN that DrawShape uses for the gradient center. For a 200 by 100
            // BallonSouthWest the tip is (48.5, 94).
            PointF arrowPos = GetArrowPoint(Width - Ballon.CONTROL_MARGIN, Height - Ballon.CONTROL_MARGIN);
            Point screenPointControl = this.PointToScreen(Location);
            // Each case moves the control so that its tail tip lands on one side of the target.
            // The casts to int drop the fraction of the tip, so 48.5 counts as 48.
            switch (this.Shape)
            {

                // The tail points right, so X = P.X - tip.X puts the tip on the target's left
                // edge, and half the target's height is added so the tip meets its vertical
                // middle. For a 200 by 100 bubble the tip is (194, 47), so with a 20-pixel-high
                // target X = P.X - 194 and Y = P.Y + 10 - 47.
                case ShapeType.BallonEast:
                    // The east, west and north branches convert the screen-based point back with
                    // PointToClient, as the south branch does.
                    this.Location = this.PointToClient(new Point(controlPoint.X - (int)arrowPos.X, controlPoint.Y + targetControlHeight / 2 - (int)arrowPos.Y));
                    break;
                // The tail points left and the tip's X is 0. X therefore lands on the target's
                // right edge less 6, and Y on the target's vertical middle less tip.Y.
                case ShapeType.BallonWest:
                    this.Location = this.PointToClient(new Point(controlPoint.X + targetControlWidth - (int)arrowPos.X - 6, controlPoint.Y + targetControlHeight / 2 - (int)arrowPos.Y));
                    break;
                // The tail is at the top. The tip goes to the target's horizontal middle and to
                // its bottom edge less CONTROL_MARGIN, so the bubble hangs below the target.
                case ShapeType.BallonNorthEast:
                case ShapeType.BallonNorthWest:
                    this.Location = this.PointToClient(new Point(controlPoint.X + targetControlWidth / 2 - (int)arrowPos.X, controlPoint.Y + targetControlHeight - Ballon.CONTROL_MARGIN - (int)arrowPos.Y));
                    break;
                // The tail is at the bottom, so the bubble sits above the target. For a 200 by 100
                // BallonSouthWest the tip is (48.5, 94). With an 80 by 20 target, X = P.X + 40 -
                // 48 = P.X - 8 and Y = P.Y - 6 - 94 = P.Y - 100.
                case ShapeType.BallonSouthWest:
                case ShapeType.BallonSouthEast:
                    Point controls = new Point(controlPoint.X + targetControlWidth / 2 - (int)arrowPos.X, controlPoint.Y - Ballon.CONTROL_MARGIN - (int)arrowPos.Y);
                    Console.WriteLine("Arrow: " + arrowPos.ToString());
                    Console.WriteLine("Point calculé: " + controls.ToString());
                    this.Location = this.PointToClient(controls);
                    Console.WriteLine("Point Affiché: " + this.Location.ToString());
                    break;
                // Shapes without a tail leave Location as it is; the control is not moved.
                case ShapeType.Rectangle:
                case ShapeType.RoundedRectangle:
                case ShapeType.Ellipse:
                    arrowPos = new PointF(Top, Left);
                    break;
            }
            // Raises the bubble to the top of its parent's z-order, so a moved bubble is drawn
            // over the target and its siblings.
            this.BringToFront();
        }

        /// <summary>
        /// Gets the image location.
        /// </summary>
        /// <param name="sizeX">The size X.</param>
        /// <param name="sizeY">The size Y.</param>
        /// <param name="imageSize">Size of the image.</param>
        /// <returns></returns>
        private System.Drawing.RectangleF GetImageLocation(int sizeX, int sizeY, Size imageSize)
        {
            // The size comes straight from ImageSize; only X and Y depend on Shape and
            // ImageLocation. A Shape or ImageLocation value with no case leaves X and Y at 0.
            System.Drawing.RectangleF rect = new System.Drawing.RectangleF();
            rect.Width = imageSize.Width;
            rect.Height = imageSize.Height;
            // sizeX and sizeY are the drawing size less CONTROL_MARGIN, as DrawShape passes them.
            // Positions are fractions of that size plus the margin and parts of the image size.
            // DrawText reserves room for the picture on the same side, so a change here needs a
            // matching change there.
            switch (Shape)
            {
                // Example for a 200 by 100 drawing (sizeX 194, sizeY 94) and a 32 by 32 image with
                // BottomCenter: X = 97 - 16 = 81 and Y = 84.6 - 32 - 6 = 46.6. The picture's
                // bottom edge is then at 78.6, inside the 94 height.
                case ShapeType.Rectangle:
                case ShapeType.RoundedRectangle:
                    switch (ImageLocation)
                    {
                        case ImagePosition.BottomCenter:
                            rect.X = sizeX * 0.5f - rect.Width / 2;
                            rect.Y = (sizeY * 0.9f) - rect.Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.BottomLeft:
                            // Left positions add half the image width after the margin. For sizeX
                            // 194 this gives X = 3.88 + 6 + 16 = 25.88.
                            rect.X = sizeX * 0.02f + Ballon.CONTROL_MARGIN + rect.Width / 2;
                            rect.Y = (sizeY * 0.9f) - rect.Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.BottomRight:
                            rect.X = (sizeX * 0.95f) - Ballon.CONTROL_MARGIN - rect.Width;
                            rect.Y = (sizeY * 0.9f) - rect.Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.MiddleLeft:
                            rect.X = Ballon.CONTROL_MARGIN + rect.Width / 2;
                            rect.Y = sizeY * 0.5f - rect.Height / 2;
                            break;
                        case ImagePosition.MiddleRight:
                            // For MiddleRight, X = 194 - 48 - 6 = 140, so the right edge is at
                            // 172. This leaves half the image width plus the margin free on the
                            // right.
                            rect.X = sizeX - rect.Width * 1.5f - Ballon.CONTROL_MARGIN;
                            rect.Y = sizeY * 0.5f - rect.Height / 2;
                            break;
                        case ImagePosition.TopCenter:
                            rect.X = sizeX * 0.5f - rect.Width / 2;
                            rect.Y = sizeY * 0.02f + Ballon.CONTROL_MARGIN + rect.Height / 2;
                            break;
                        case ImagePosition.TopLeft:
                            rect.X = sizeX * 0.05f + Ballon.CONTROL_MARGIN + rect.Width / 2;
                            rect.Y = sizeY * 0.02f + Ballon.CONTROL_MARGIN + rect.Height / 2;
                            break;
                        case ImagePosition.TopRight:
                            rect.X = (sizeX * 0.95f) - rect.Width - Ballon.CONTROL_MARGIN;
                            rect.Y = sizeY * 0.02f + Ballon.CONTROL_MARGIN + rect.Height / 2;
                            break;
                    }
                    break;
                // The ellipse pulls the corner positions farther in than the rectangle does. For
                // sizeX 194 and sizeY 94, BottomLeft gives X = 9.7 + 6 + 32 = 47.7 and Y = 75.2 -
                // 32 - 6 = 37.2.
                case ShapeType.Ellipse:
                    switch (ImageLocation)
                    {
                        case ImagePosition.BottomCenter:
                            rect.X = sizeX * 0.5f - rect.Width / 2;
                            rect.Y = (sizeY * 0.9f) - rect.Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.BottomLeft:
                            rect.X = sizeX * 0.05f + Ballon.CONTROL_MARGIN + rect.Width;
                            rect.Y = (sizeY * 0.8f) - rect.Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.BottomRight:
                            rect.X = (sizeX * 0.95f) - Ballon.CONTROL_MARGIN - rect.Width * 1.5f;
                            rect.Y = (sizeY * 0.8f) - rect.Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.MiddleLeft:
                            rect.X = Ballon.CONTROL_MARGIN + rect.Width / 2;
                            rect.Y = sizeY * 0.5f - rect.Height / 2;
                            break;
                        case ImagePosition.MiddleRight:
                            rect.X = sizeX - rect.Width * 1.5f - Ballon.CONTROL_MARGIN;
                            rect.Y = sizeY * 0.5f - rect.Height / 2;
                            break;
                        case ImagePosition.TopCenter:
                            rect.X = sizeX * 0.5f - rect.Width / 2;
                            rect.Y = sizeY * 0.02f + Ballon.CONTROL_MARGIN + rect.Height / 2;
                            break;
                        case ImagePosition.TopLeft:
                            rect.X = sizeX * 0.05f + Ballon.CONTROL_MARGIN + rect.Width;
                            rect.Y = sizeY * 0.05f + Ballon.CONTROL_MARGIN + rect.Height;
                            break;
                        case ImagePosition.TopRight:
                            rect.X = (sizeX * 0.95f) - Ballon.CONTROL_MARGIN - rect.Width * 1.5f;
                            rect.Y = sizeY * 0.05f + Ballon.CONTROL_MARGIN + rect.Height;
                            break;

                    }
                    break;
                // The body of these shapes takes the top three quarters of the height (see
                // GetGraphicsPath), so the bottom and middle rows are scaled by 0.75. For sizeY
                // 94, BottomCenter gives Y = 70.5 - 32 - 6 = 32.5 and MiddleLeft gives Y = 35.25 -
                // 16 = 19.25.
                case ShapeType.BallonSouthWest:
                case ShapeType.BallonSouthEast:
                    switch (ImageLocation)
                    {
                        case ImagePosition.BottomCenter:
                            rect.X = sizeX * 0.5f - rect.Width / 2;
                            rect.Y = (sizeY * 0.75f) - rect.Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.BottomLeft:
                            rect.X = sizeX * 0.02f + Ballon.CONTROL_MARGIN + rect.Width / 2;
                            rect.Y = (sizeY * 0.75f) - rect.Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.BottomRight:
                            rect.X = (sizeX * 0.95f) - Ballon.CONTROL_MARGIN - rect.Width;
                            rect.Y = (sizeY * 0.75f) - rect.Height - Ballon.CONTROL_MARGIN;                        
                            break;
                        case ImagePosition.MiddleLeft:
                            rect.X = Ballon.CONTROL_MARGIN + rect.Width / 2;
                            rect.Y = ((sizeY * 0.75f) * 0.5f) - rect.Height / 2;
                            break;
                        case ImagePosition.MiddleRight:
                            rect.X = sizeX - rect.Width * 1.5f - Ballon.CONTROL_MARGIN ;
                            rect.Y = ((sizeY * 0.75f) * 0.5f) - rect.Height / 2;
                            break;
                        case ImagePosition.TopCenter:
                            rect.X = sizeX * 0.5f - rect.Width / 2;
                            rect.Y = sizeY * 0.02f + Ballon.CONTROL_MARGIN + rect.Height / 2;
                            break;
                        case ImagePosition.TopLeft:
                            rect.X = sizeX * 0.05f + Ballon.CONTROL_MARGIN + rect.Width / 2;
                            rect.Y = sizeY * 0.02f + Ballon.CONTROL_MARGIN + rect.Height / 2;
                            break;
                        case ImagePosition.TopRight:
                            rect.X = (sizeX * 0.95f) - rect.Width - Ballon.CONTROL_MARGIN;
                            rect.Y = sizeY * 0.02f + Ballon.CONTROL_MARGIN + rect.Height / 2;
                            break;

                    }
                    break;
                // The body of these shapes starts a quarter of the way down, so the top row begins
                // at 0.25 of the height. For sizeY 94, TopCenter gives Y = 23.5 + 6 + 16 = 45.5.
                // The middle row uses 0.75 * 0.85 of the height: 59.925 - 16 = 43.925.
                case ShapeType.BallonNorthEast:
                case ShapeType.BallonNorthWest:
                    switch (ImageLocation)
                    {
                        case ImagePosition.BottomCenter:
                            rect.X = sizeX * 0.5f - rect.Width / 2;
                            rect.Y = (sizeY * 0.9f) - rect.Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.BottomLeft:
                            rect.X = sizeX * 0.02f + Ballon.CONTROL_MARGIN + rect.Width / 2;
                            rect.Y = (sizeY * 0.9f) - rect.Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.BottomRight:
                            rect.X = (sizeX * 0.95f) - Ballon.CONTROL_MARGIN - rect.Width;
                            rect.Y = (sizeY * 0.9f) - rect.Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.MiddleLeft:
                            rect.X = Ballon.CONTROL_MARGIN + rect.Width / 2;
                            rect.Y = (sizeY * 0.75f * 0.85f) - rect.Height / 2;
                            break;
                        case ImagePosition.MiddleRight:
                            rect.X = sizeX - rect.Width * 1.5f - Ballon.CONTROL_MARGIN;
                            rect.Y = (sizeY * 0.75f * 0.85f) - rect.Height / 2;
                            break;
                        case ImagePosition.TopCenter:
                            rect.X = sizeX * 0.5f - rect.Width / 2;
                            rect.Y = sizeY * 0.25f + Ballon.CONTROL_MARGIN + rect.Height / 2;
                            break;
                        case ImagePosition.TopLeft:
                            rect.X = sizeX * 0.05f + Ballon.CONTROL_MARGIN + rect.Width / 2;
                            rect.Y = sizeY * 0.25f + Ballon.CONTROL_MARGIN + rect.Height / 2;
                            break;
                        case ImagePosition.TopRight:
                            rect.X = (sizeX * 0.95f) - rect.Width - Ballon.CONTROL_MARGIN;
                            rect.Y = sizeY * 0.25f + Ballon.CONTROL_MARGIN + rect.Height / 2;
                            break;

                    }
                    break;
                // The body ends at 0.875 of the width and the tail lies beyond it, so the centered
                // and right positions use 0.85 or 0.8 of sizeX. For sizeX 194, TopCenter gives X =
                // 82.45 - 16 = 66.45 and MiddleRight gives X = 194 - 64 - 6 = 124.
                case ShapeType.BallonEast:
                    switch (ImageLocation)
                    {
                        case ImagePosition.BottomCenter:
                            rect.X = (sizeX * 0.85f * 0.5f) - rect.Width / 2;
                            rect.Y = (sizeY * 0.9f) - rect.Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.BottomLeft:
                            rect.X = sizeX * 0.02f + Ballon.CONTROL_MARGIN + rect.Width / 2;
                            rect.Y = (sizeY * 0.9f) - rect.Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.BottomRight:
                            rect.X = (sizeX * 0.8f) - Ballon.CONTROL_MARGIN - rect.Width;
                            rect.Y = (sizeY * 0.9f) - rect.Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.MiddleLeft:
                            rect.X = Ballon.CONTROL_MARGIN + rect.Width / 2;
                            rect.Y = sizeY * 0.5f - rect.Height / 2;
                            break;
                        case ImagePosition.MiddleRight:
                            rect.X = sizeX - rect.Width * 2 - Ballon.CONTROL_MARGIN;
                            rect.Y = sizeY * 0.5f - rect.Height / 2;
                            break;
                        case ImagePosition.TopCenter:
                            rect.X = (sizeX * 0.85f * 0.5f) - rect.Width / 2;
                            rect.Y = sizeY * 0.02f + Ballon.CONTROL_MARGIN + rect.Height / 2;
                            break;
                        case ImagePosition.TopLeft:
                            rect.X = sizeX * 0.05f + Ballon.CONTROL_MARGIN + rect.Width / 2;
                            rect.Y = sizeY * 0.02f + Ballon.CONTROL_MARGIN + rect.Height / 2;
                            break;
                        case ImagePosition.TopRight:
                            rect.X = (sizeX * 0.8f) - rect.Width - Ballon.CONTROL_MARGIN;
                            rect.Y = sizeY * 0.02f + Ballon.CONTROL_MARGIN + rect.Height / 2;
                            break;

                    }
                    break;
                // The tail occupies the left eighth, so the left positions start at a quarter of
                // sizeX with no added margin: 48.5 for sizeX 194.
                case ShapeType.BallonWest:
                    switch (ImageLocation)
                    {
                        case ImagePosition.BottomCenter:
                            rect.X = sizeX * 0.5f - rect.Width / 2;
                            rect.Y = (sizeY * 0.9f) - rect.Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.BottomLeft:
                            rect.X = sizeX * 0.25f;
                            rect.Y = (sizeY * 0.9f) - rect.Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.BottomRight:
                            rect.X = (sizeX * 0.95f) - Ballon.CONTROL_MARGIN - rect.Width;
                            rect.Y = (sizeY * 0.9f) - rect.Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.MiddleLeft:
                            rect.X = sizeX * 0.25f;
                            rect.Y = sizeY * 0.5f - rect.Height / 2;
                            break;
                        case ImagePosition.MiddleRight:
                            rect.X = sizeX - rect.Width * 1.5f - Ballon.CONTROL_MARGIN;
                            rect.Y = sizeY * 0.5f - rect.Height / 2;
                            break;
                        case ImagePosition.TopCenter:
                            rect.X = sizeX * 0.5f - rect.Width / 2;
                            rect.Y = sizeY * 0.02f + Ballon.CONTROL_MARGIN + rect.Height / 2;
                            break;
                        case ImagePosition.TopLeft:
                            rect.X = sizeX * 0.25f;
                            rect.Y = sizeY * 0.02f + Ballon.CONTROL_MARGIN + rect.Height / 2;
                            break;
                        case ImagePosition.TopRight:
                            rect.X = (sizeX * 0.95f) - rect.Width - Ballon.CONTROL_MARGIN;
                            rect.Y = sizeY * 0.02f + Ballon.CONTROL_MARGIN + rect.Height / 2;
                            break;

                    }
                    break;
            }
            return rect;
        }

        /// <summary>
        /// Gets the arrow point.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <returns></returns>
        private PointF GetArrowPoint(int width, int height)
        {
            // Returns the tail tip for the given size, using the same fractions GetGraphicsPath
            // uses for the tail; for example, BallonSouthEast has its tip at 0.75 of the width on
            // the bottom edge. Tailless shapes return the center instead. For 194 by 94, Rectangle
            // gives (97, 47) and BallonNorthEast gives (145.5, 0).
            PointF point = new PointF();
            switch (Shape)
            {
                case ShapeType.Rectangle:
                case ShapeType.RoundedRectangle:
                case ShapeType.Ellipse:
                    point.X = width * 0.5f;
                    point.Y = height * 0.5f;
                    break;
                case ShapeType.BallonSouthWest:
                    point.X = width * 0.25f;
                    point.Y = height;
                    break;
                case ShapeType.BallonSouthEast:
                    point.X = width * 0.75f;
                    point.Y = height;
                    break;
                case ShapeType.BallonNorthWest:
                    point.X = width * 0.25f;
                    point.Y = 0;
                    break;
                case ShapeType.BallonNorthEast:
                    point.X = width * 0.75f;
                    point.Y = 0;
                    break;
                case ShapeType.BallonEast:
                    point.X = width;
                    point.Y = height * 0.5f;
                    break;
                case ShapeType.BallonWest:
                    point.X = 0;
                    point.Y = height * 0.5f;
                    break;
            }
            return point;
        }

        /// <summary>
        /// Draws the text.
        /// </summary>
        /// <param name="g">The gra.</param>
        /// <param name="imageRect">The image rect.</param>
        private void DrawText(Graphics g, System.Drawing.RectangleF imageRect)
        {
            // All four values stay 0 when no case matches the Shape and ImageLocation pair.
            float x=0, w=0, y=0, h=0;
            // The text is centered both ways inside the rectangle built at the end, and DrawString
            // wraps it to that rectangle's width.
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            // Here w is a right edge, not a width, because the final rectangle is RectangleF(x, y,
            // w - x, h). Each branch moves x past the picture when the picture is on the left and
            // pulls w in when it is on the right. It also keeps y and h within the shape's body.
            switch (this.Shape)
            {
                case ShapeType.BallonNorthEast:
                case ShapeType.BallonNorthWest:
                    #region Position de l'image
                    switch (ImageLocation)
                    {
                        // North shapes have their body in the lower three quarters, so the text
                        // starts at 0.375 of the height. With Width 200 and a 32-wide picture, x =
                        // 6 and w = 200 - 48 - 6 = 146, so the text rectangle is 140 wide.
                        case ImagePosition.TopRight:
                        case ImagePosition.MiddleRight:
                        case ImagePosition.BottomRight:
                            x = 6;
                            w = Width - imageRect.Width * 1.5f - 6;
                            y = Height * 0.375f;
                            h = Height * 0.5f;

                            break;
                        case ImagePosition.TopLeft:
                        case ImagePosition.MiddleLeft:
                        case ImagePosition.BottomLeft:
                            // With the picture on the left, x = 10 + 6 + 32 = 48 for Width 200, so
                            // the text starts past the picture's area. The rectangle width is 194
                            // - 48 = 146.
                            x = Width * 0.05f + Ballon.CONTROL_MARGIN + imageRect.Width;
                            w = Width - Ballon.CONTROL_MARGIN;
                            y = Height * 0.375f;
                            h = Height * 0.5f;
                            break;
                        case ImagePosition.TopCenter:
                            x = Width * 0.05f + Ballon.CONTROL_MARGIN;
                            w = Width * 0.95f - 2 * Ballon.CONTROL_MARGIN;
                            y = Height * 0.5f;
                            h = Height * 0.5f;
                            break;
                        case ImagePosition.BottomCenter:
                            x = Ballon.CONTROL_MARGIN;
                            w = Width - 2 * Ballon.CONTROL_MARGIN;
                            y = Height * 0.25f;
                            h = Height * 0.5f;
                            break;
                    }
                    #endregion
                    break;
                // South shapes keep the text in the top three quarters, above the tail: h is 0.75
                // of the height, starting from y = CONTROL_MARGIN.
                case ShapeType.BallonSouthWest:
                case ShapeType.BallonSouthEast:
                    #region Position de l'image
                    switch (ImageLocation)
                    {
                        case ImagePosition.TopRight:
                        case ImagePosition.MiddleRight:
                        case ImagePosition.BottomRight:
                            x = Ballon.CONTROL_MARGIN;
                            w = Width - imageRect.Width * 1.5f - Ballon.CONTROL_MARGIN;
                            y = Ballon.CONTROL_MARGIN;
                            h = Height * 0.75f;
                            break;
                        case ImagePosition.TopLeft:
                        case ImagePosition.MiddleLeft:
                        case ImagePosition.BottomLeft:
                            x = Width * 0.05f + Ballon.CONTROL_MARGIN + imageRect.Width;
                            w = Width - Ballon.CONTROL_MARGIN;
                            y = Ballon.CONTROL_MARGIN;
                            h = Height * 0.75f;
                            break;
                        case ImagePosition.TopCenter:
                            x = Width * 0.05f + Ballon.CONTROL_MARGIN;
                            w = Width * 0.95f - 2 * Ballon.CONTROL_MARGIN;
                            y = Height * 0.05f + Ballon.CONTROL_MARGIN + imageRect.Width;
                            h = Height * 0.625f;
                            break;
                        case ImagePosition.BottomCenter:
                            x = Ballon.CONTROL_MARGIN;
                            w = Width - 2 * Ballon.CONTROL_MARGIN;
                            y = Ballon.CONTROL_MARGIN;
                            h = Height * 0.5f;
                            break;
                    }
                    #endregion
                    break;
                // The body ends at 0.875 of the width, and the right edges here use 0.85 of Width
                // so the text stays off the tail. With Width 200 and a 32-wide picture on the
                // right, w = 170 - 32 - 6 = 132 and the rectangle is 126 wide.
                case ShapeType.BallonEast:
                    #region Position de l'image
                    switch (ImageLocation)
                    {
                        case ImagePosition.TopRight:
                        case ImagePosition.MiddleRight:
                        case ImagePosition.BottomRight:
                            x = Ballon.CONTROL_MARGIN;
                            w = Width * 0.85f - imageRect.Width - Ballon.CONTROL_MARGIN;
                            y = Ballon.CONTROL_MARGIN;
                            h = Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.TopLeft:
                        case ImagePosition.MiddleLeft:
                        case ImagePosition.BottomLeft:
                            x = Width * 0.05f + Ballon.CONTROL_MARGIN + imageRect.Width;
                            w = Width * 0.85f;
                            y = Ballon.CONTROL_MARGIN;
                            h = Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.TopCenter:
                            x = Ballon.CONTROL_MARGIN;
                            w = Width * 0.85f - 2 * Ballon.CONTROL_MARGIN;
                            y = Height * 0.05f + Ballon.CONTROL_MARGIN + imageRect.Width;
                            h = Height * 0.625f;
                            break;
                        case ImagePosition.BottomCenter:
                            x = Ballon.CONTROL_MARGIN;
                            w = Width * 0.85f - 2 * Ballon.CONTROL_MARGIN;
                            y = Ballon.CONTROL_MARGIN;
                            h = Height * 0.5f;
                            break;
                    }
                    #endregion
                    break;
                // The tail takes the left eighth, so x starts at Width * 0.125 plus the margin: 25
                // + 6 = 31 for Width 200.
                case ShapeType.BallonWest:
                    #region Position de l'image
                    switch (ImageLocation)
                    {
                        case ImagePosition.TopRight:
                        case ImagePosition.MiddleRight:
                        case ImagePosition.BottomRight:
                            x = Width * 0.125f + Ballon.CONTROL_MARGIN;
                            w = Width * 0.95f - imageRect.Width - Ballon.CONTROL_MARGIN;
                            y = Ballon.CONTROL_MARGIN;
                            h = Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.TopLeft:
                        case ImagePosition.MiddleLeft:
                        case ImagePosition.BottomLeft:
                            x = Width * 0.25f + Ballon.CONTROL_MARGIN + imageRect.Width;
                            w = Width - Ballon.CONTROL_MARGIN;
                            y = Ballon.CONTROL_MARGIN;
                            h = Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.TopCenter:
                            x = Width * 0.125f + Ballon.CONTROL_MARGIN;
                            w = Width - 2 * Ballon.CONTROL_MARGIN;
                            y = Height * 0.05f + Ballon.CONTROL_MARGIN + imageRect.Width;
                            h = Height * 0.75f;
                            break;
                        case ImagePosition.BottomCenter:
                            x = Width * 0.125f + Ballon.CONTROL_MARGIN;
                            w = Width - 2 * Ballon.CONTROL_MARGIN;
                            y = Ballon.CONTROL_MARGIN;
                            h = Height * 0.5f;
                            break;
                    }
                    #endregion
                    break;
                // Rectangle, RoundedRectangle and Ellipse use the whole height less the margin.
                // With the picture on the right, the right edge is 0.75 of Width, so for Width 200
                // the text rectangle runs from 6 to 150.
                default:
                    #region Position de l'image
                    switch (ImageLocation)
                    {
                        case ImagePosition.TopRight:
                        case ImagePosition.MiddleRight:
                        case ImagePosition.BottomRight:
                            x = Ballon.CONTROL_MARGIN;
                            w = Width * 0.75f;
                            y = Ballon.CONTROL_MARGIN;
                            h = Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.TopLeft:
                        case ImagePosition.MiddleLeft:
                        case ImagePosition.BottomLeft:
                            x = Width * 0.25f;
                            w = Width - Ballon.CONTROL_MARGIN;
                            y = Ballon.CONTROL_MARGIN;
                            h = Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.TopCenter:
                            x = Ballon.CONTROL_MARGIN;
                            w = Width - Ballon.CONTROL_MARGIN;
                            y = Height * 0.05f + Ballon.CONTROL_MARGIN + imageRect.Width;
                            h = Height - Ballon.CONTROL_MARGIN;
                            break;
                        case ImagePosition.BottomCenter:
                            x = Ballon.CONTROL_MARGIN;
                            w = Width - Ballon.CONTROL_MARGIN;
                            y = Ballon.CONTROL_MARGIN;
                            h = Height * 0.5f;
                            break;
                    }
                    #endregion
                    break;
            }
            // Draws the text with a new SolidBrush of ForeColor and the control's Font. The
            // rectangle is based on Width and Height, not on the size that was passed to
            // DrawShape.
            g.DrawString(this.Text,this.Font,new SolidBrush(this.ForeColor), new RectangleF(x, y, w - x, h), stringFormat);
        }

        /// <summary>
        /// Draws the shape.
        /// </summary>
        /// <param name="g">The gra.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        private void DrawShape(Graphics g, int width, int height)
        {
            // The path is built for the given size, which OnPaint sets to ClientSize or to the 10
            // by 10 minimum.
            System.Drawing.Drawing2D.GraphicsPath path = GetGraphicsPath(Shape, width, height);
            // Assigning Region clips the control's window to the outline, so pixels outside the
            // bubble are neither painted nor receive mouse input. The Region is replaced on each
            // paint.
            Region = new Region(path);
            // Gradient mode fills outward from the tail tip: the tip gets ShapeBackColor and the
            // path's edge gets GradientColor.
            if (UseGradient)
            {
                System.Drawing.Drawing2D.PathGradientBrush brush = new System.Drawing.Drawing2D.PathGradientBrush(path);
                brush.WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipX;
                // The center point uses the size less CONTROL_MARGIN, as AnchorToTarget does. For
                // a 200 by 100 BallonSouthWest, whose outline tip is (50, 100), the color spot is
                // at (48.5, 94). For tailless shapes it is near the middle.
                brush.CenterPoint = GetArrowPoint(width - Ballon.CONTROL_MARGIN, height - Ballon.CONTROL_MARGIN);
                brush.CenterColor = shapeBackColor;
                brush.SurroundColors = new Color[] { GradientColor };
                g.FillPath(brush, path);
                g.DrawPath(new Pen(BorderColor, BorderWidth), path);
            }
            else
            {
                SolidBrush brush = new SolidBrush(shapeBackColor);
                // AntiAlias is set only in this branch; the gradient branch draws with whatever
                // smoothing mode the Graphics object already has.
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.FillPath(brush, path);
                g.DrawPath(new Pen(BorderColor, BorderWidth), path);
            }
            #region Dessin de l'image
            // The picture rectangle is computed even when there is no picture, because DrawText
            // uses it to leave room.
            RectangleF imageRect = GetImageLocation(width - Ballon.CONTROL_MARGIN, height - Ballon.CONTROL_MARGIN, this.ImageSize);

            // An image from the list is drawn only when the index is below the list's Count, so an
            // empty list draws nothing.
            if (imageList != null && imageList.Images.Count > imageIndex)
            {
                g.DrawImage(imageList.Images[imageIndex], imageRect);
            }

            // The list image, Image and Icon are drawn in that order into the same rectangle, so a
            // later one covers an earlier one. The Image, Icon and ImageList setters clear the
            // other two when given a non-null value.
            if (image != null)
            {
                g.DrawImage(image, imageRect);
            }

            // DrawIcon takes an integer Rectangle, so the float rectangle is truncated; for
            // example, Y 46.6 becomes 46.
            if (icon != null)
            {
                Rectangle rectIcon = new Rectangle();
                rectIcon.X = (int)imageRect.X;
                rectIcon.Y = (int)imageRect.Y;
                rectIcon.Width = (int)imageRect.Width;
                rectIcon.Height = (int)imageRect.Height;
                g.DrawIcon(icon, rectIcon);
            }
            #endregion
            // The text is drawn after the fill and the picture, so it stays on top of both.
            DrawText(g, imageRect);
            // Anchoring runs during painting, after all drawing, and only when AnchorToControl is
            // on and the target has a parent.
            if (this.anchorToTarget && this.TargetControl != null && this.TargetControl.Parent != null)
            {
                Point offset = new Point();
                // A target placed directly on a Form uses its Location as is. Inside another
                // container, that container's Location is added once: a target at (10, 10) in a
                // panel at (20, 30) gives (30, 40). Only one level of nesting is added.
                if (this.TargetControl.Parent is Form)
                {
                    offset.X = 0;
                    offset.Y = 0;
                }
                else
                {
                    // The target has a parent at this point: anchoring is skipped above when its
                    // Parent is null.
                    offset.X = this.TargetControl.Parent.Location.X;
                    offset.Y = this.TargetControl.Parent.Location.Y;
                }
                AnchorToTarget(offset, this.TargetControl.Width, this.TargetControl.Height);
            }
        }

        /// <summary>
        /// Gets the graphics path.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <returns></returns>
        private System.Drawing.Drawing2D.GraphicsPath GetGraphicsPath(ShapeType shape, int width, int height)
        {
            // Each corner is an arc inside a box a quarter of the width by half the height; for
            // 200 by 100 the top-left box is (0, 0, 50, 50). GraphicsPath joins consecutive arcs
            // and lines with straight segments, and CloseAllFigures closes the outline.
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            switch (shape)
            {
                case ShapeType.Rectangle:
                    // The rectangle path covers the whole given size.
                    path.AddRectangle(new Rectangle(0, 0, width, height));
                    break;
                // Four quarter arcs go clockwise from the top-left corner, starting at 180, 270, 0
                // and 90 degrees and each sweeping 90 degrees.
                case ShapeType.RoundedRectangle:
                    path.AddArc(0, 0, width * 0.25f, height * 0.5f, 180, 90);
                    path.AddArc(width * 0.75f, 0, width * 0.25f, height * 0.5f, 270, 90);

                    path.AddArc(width * 0.75f, height * 0.5f, width * 0.25f, height * 0.5f, 0, 90);
                    path.AddArc(0, height * 0.5f, width * 0.25f, height * 0.5f, 90, 90);
                    path.CloseAllFigures();
                    break;
                case ShapeType.Ellipse:
                    path.AddEllipse(0, 0, width, height);
                    break;
                // The lower corner boxes start at a quarter of the height, so the body ends at
                // three quarters. The tail runs from (0.375w, 0.75h) down to the tip (0.25w, h)
                // and back up to (0.25w, 0.75h). For 200 by 100 these points are (75, 75), (50,
                // 100) and (50, 75).
                case ShapeType.BallonSouthWest:

                    path.AddArc(0, 0, width * 0.25f, height * 0.5f, 180, 90);
                    path.AddArc(width * 0.75f, 0, width * 0.25f, height * 0.5f, 270, 90);

                    path.AddArc(width * 0.75f, height * 0.25f, width * 0.25f, height * 0.5f, 0, 90);

                    path.AddLine(width * 0.375f, height * 0.75f, width * 0.25f, height);
                    path.AddLine(width * 0.25f, height, width * 0.25f, height * 0.75f);

                    path.AddArc(0, height * 0.25f, width * 0.25f, height * 0.5f, 90, 90);
                    path.CloseAllFigures();


                    break;
                // This mirrors the south-west tail: it runs from (0.75w, 0.75h) to the tip (0.75w,
                // h) and back to (0.625w, 0.75h), so the tip sits at 0.75 of the width.
                case ShapeType.BallonSouthEast:

                    path.AddArc(0, 0, width * 0.25f, height * 0.5f, 180, 90);
                    path.AddArc(width * 0.75f, 0, width * 0.25f, height * 0.5f, 270, 90);

                    path.AddArc(width * 0.75f, height * 0.25f, width * 0.25f, height * 0.5f, 0, 90);

                    path.AddLine(width * 0.75f, height * 0.75f, width * 0.75f, height);
                    path.AddLine(width * 0.75f, height, width * 0.625f, height * 0.75f);

                    path.AddArc(0, height * 0.25f, width * 0.25f, height * 0.5f, 90, 90);
                    path.CloseAllFigures();

                    break;
                // The figure starts at the bottom-right corner, and the body spans from a quarter
                // of the height to the bottom. The tail goes from (0.25w, 0.25h) up to the tip
                // (0.25w, 0) and back down to (0.375w, 0.25h).
                case ShapeType.BallonNorthWest:
                    path.AddArc(width * 0.75f, height * 0.5f, width * 0.25f, height * 0.5f, 0, 90);
                    path.AddArc(0, height * 0.5f, width * 0.25f, height * 0.5f, 90, 90);

                    path.AddArc(0, height * 0.25f, width * 0.25f, height * 0.5f, 180, 90);

                    path.AddLine(width * 0.25f, height * 0.25f, width * 0.25f, 0);
                    path.AddLine(width * 0.25f, 0, width * 0.375f, height * 0.25f);

                    path.AddArc(width * 0.75f, height * 0.25f, width * 0.25f, height * 0.5f, 270, 90);
                    path.CloseAllFigures();
                    break;
                // This has the same body as BallonNorthWest, with the tail spanning 0.625 to 0.75
                // of the width and the tip at (0.75w, 0).
                case ShapeType.BallonNorthEast:
                    path.AddArc(width * 0.75f, height * 0.5f, width * 0.25f, height * 0.5f, 0, 90);
                    path.AddArc(0, height * 0.5f, width * 0.25f, height * 0.5f, 90, 90);

                    path.AddArc(0, height * 0.25f, width * 0.25f, height * 0.5f, 180, 90);

                    path.AddLine(width * 0.625f, height * 0.25f, width * 0.75f, 0);
                    path.AddLine(width * 0.75f, 0, width * 0.75f, height * 0.25f);

                    path.AddArc(width * 0.75f, height * 0.25f, width * 0.25f, height * 0.5f, 270, 90);
                    path.CloseAllFigures();
                    break;
                // The right corner boxes start at 0.625 of the width, so the body ends at 0.875.
                // The tail goes from (0.875w, 0.375h) out to the tip (w, 0.5h) and back to
                // (0.875w, 0.625h).
                case ShapeType.BallonEast:

                    path.AddArc(0, 0, width * 0.25f, height * 0.5f, 180, 90);
                    path.AddArc(width * 0.625f, 0, width * 0.25f, height * 0.5f, 270, 90);

                    path.AddLine(width * 0.875f, height * 0.375f, width, height * 0.5f);
                    path.AddLine(width, height * 0.5f, width * 0.875f, height * 0.625f);

                    path.AddArc(width * 0.625f, height * 0.5f, width * 0.25f, height * 0.5f, 0, 90);
                    path.AddArc(0, height * 0.5f, width * 0.25f, height * 0.5f, 90, 90);

                    path.CloseAllFigures();

                    break;
                // The left corner boxes start at 0.125 of the width, and the tail reaches the tip
                // (0, 0.5h) from (0.125w, 0.625h) before returning to (0.125w, 0.375h).
                // GetArrowPoint uses the same tip fractions for all six tail shapes, so a change
                // to a tail needs a matching change there.
                case ShapeType.BallonWest:
                    path.AddArc(width * 0.75f, height * 0.5f, width * 0.25f, height * 0.5f, 0, 90);
                    path.AddArc(width * 0.125f, height * 0.5f, width * 0.25f, height * 0.5f, 90, 90);

                    path.AddLine(width * 0.125f, height * 0.625f, 0, height * 0.5f);
                    path.AddLine(0, height * 0.5f, width * 0.125f, height * 0.375f);

                    path.AddArc(width * 0.125f, 0, width * 0.25f, height * 0.5f, 180, 90);
                    path.AddArc(width * 0.75f, 0, width * 0.25f, height * 0.5f, 270, 90);
                    path.CloseAllFigures();
                    break;
            }
            return path;
        }

        #endregion




        #region Propriétés

        /// <summary>
        /// Inset subtracted from the drawing size before the picture and the tail tip are located.
        /// It is also used as padding throughout the layout formulas.
        /// </summary>
        public const int CONTROL_MARGIN = 6;

        /// <summary>
        /// OnPaint falls back to these minimums when the client area is 10 pixels or less in either
        /// direction.
        /// </summary>
        public const int CONTROL_MIN_WIDTH = 10;

        public const int CONTROL_MIN_HEIGHT = 10;

        /// <summary>
        /// Backing field for Shape. GetImageLocation, GetArrowPoint, DrawText and AnchorToTarget
        /// read it through the property, and DrawShape passes it to GetGraphicsPath.
        /// </summary>
        private ShapeType ballonShape;


        /// <summary>
        /// Obtient ou définit le type de forme du control.
        /// </summary>
        /// <value>The type of the ballon shape.</value>
        [Category("Shape Attributes"), Description("Shape type of form"), Browsable(true), DefaultValue(ShapeType.BallonSouthWest)]
        public ShapeType Shape
        {
            get
            {
                return ballonShape;
            }
            set
            {
                // Refresh repaints at once, rebuilding the path, the Region and the layout for the
                // new shape.
                ballonShape = value;
                Refresh();
            }
        }


        private Color borderColor;

        /// <summary>
        /// Obtient ou définit la couleur de bordure du control.
        /// </summary>
        /// <value>The color of the border.</value>
        [Category("Shape Attributes"), Description("Color of the shape border"), Browsable(true), DefaultValue(typeof(Color), "Blue"), RefreshProperties(RefreshProperties.Repaint)]
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;
                Refresh();
            }
        }

        private Color shapeBackColor;

        /// <summary>
        /// Obtient ou définit l'image d'arrière plan du control.
        /// </summary>
        /// <value>The color of the shape back.</value>
        [Category("Shape Attributes"), Description("Color of the background in the shape pattern"), Browsable(true), DefaultValue(typeof(SystemColors), "Info"), RefreshProperties(RefreshProperties.Repaint)]
        public Color ShapeBackColor
        {
            get
            {
                return shapeBackColor;
            }
            set
            {
                shapeBackColor = value;
                Refresh();
            }
        }

        /// <summary>
        /// Used only when UseGradient is true, as the color at the outline's edge.
        /// </summary>
        private Color gradientColor;

        /// <summary>
        /// Obtient ou définit la deuxieme couleur de l'image d'arrière plan du control.
        /// </summary>
        /// <value>The color of the gradient.</value>
        [Category("Shape Attributes"), Description("Second color of the shape pattern"), Browsable(true)]
        public Color GradientColor
        {
            get
            {
                return gradientColor;
            }
            set
            {
                gradientColor = value;
                Refresh();
            }
        }

        /// <summary>
        /// Used as the Pen width for the outline. No range is applied to the value here.
        /// </summary>
        private int borderWidth;

        /// <summary>
        /// Obtient ou définit la largeur de la bordure du control.
        /// </summary>
        /// <value>The width of the border.</value>
        [Category("Shape Attributes"), Description("Width of the shape border"), Browsable(true)]
        public int BorderWidth
        {
            get
            {
                return borderWidth;
            }
            set
            {
                borderWidth = value;
                Refresh();
            }
        }

        /// <summary>
        /// Chooses between the PathGradientBrush branch and the SolidBrush branch in DrawShape.
        /// </summary>
        private bool useGradient;

        /// <summary>
        /// Obtient ou définit une valeur définissant si le control a un arrière plan en couleur unie ou en dégradé.
        /// </summary>
        /// <value><c>true</c> if [use gradient]; otherwise, <c>false</c>.</value>
        [Category("Shape Attributes"), Description("Define if the shape use gradient style"), Browsable(true)]
        public bool UseGradient
        {
            get
            {
                return useGradient;
            }
            set
            {
                useGradient = value;
                Refresh();
            }
        }

        /// <summary>
        /// Obtient ou définit une image avec transparence en fond de forme.
        /// </summary>
        /// <value>The image.</value>
        private Bitmap image;
        [Description("Define the image to display in the shape"), Category("Shape Attributes"), Browsable(true), DefaultValue((string)null),
        RefreshProperties(RefreshProperties.Repaint)]
        public Bitmap Image
        {
            get
            {
                return image;
            }
            set
            {
                // A non-null bitmap repaints and also sets ImageList and Icon to null. A null
                // value only clears this field, with no repaint.
                image = value;
                if (image != null)
                {
                    Refresh();
                    imageList = null;
                    icon = null;
                }

            }
        }

        /// <summary>
        /// Obtient ou définit un icône en fond de forme.
        /// </summary>
        /// <value>The image.</value>
        private Icon icon;

        /// <summary>
        /// Obtient ou définit un icône en fond de forme.
        /// </summary>
        /// <value>The image.</value>
        [Description("Define the icon to display in the shape"), Category("Shape Attributes"), Browsable(true), DefaultValue((string)null),
        RefreshProperties(RefreshProperties.Repaint)]
        public Icon Icon
        {
            get
            {
                return icon;
            }
            set
            {
                icon = value;
                // A non-null icon clears Image and ImageList and then repaints. A null value only
                // clears this field.
                if (icon != null)
                {
                    image = null;
                    imageList = null;
                    Refresh();
                }

            }
        }

        /// <summary>
        /// Obtient ou définit la liste d'images affichées dans la forme.
        /// </summary>
        /// <value>The image list.</value>
        private ImageList imageList;
        [Description("Define the image list to use for displaying in the shape"), Category("Shape Attributes"), Browsable(true), DefaultValue((string)null),
        RefreshProperties(RefreshProperties.Repaint)]
        public ImageList ImageList
        {
            get
            {
                return imageList;
            }
            set
            {
                // A non-null list has its ImageSize overwritten with this control's ImageSize,
                // which changes the list object itself for anything else that uses it. Image and
                // Icon are cleared before the repaint.
                imageList = value;
                if (imageList != null)
                {
                    imageList.ImageSize = this.ImageSize;
                    image = null;
                    icon = null;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Obtient ou définit l'index de l'image de la liste affichée dans la forme.
        /// </summary>
        /// <value>The image index.</value>
        private int imageIndex = 0;
        [Description("Define the image list to use for displaying in the shape"), Category("Shape Attributes"), Browsable(true), DefaultValue(0),
        RefreshProperties(RefreshProperties.Repaint)]
        public int ImageIndex
        {
            get
            {
                return imageIndex;
            }
            set
            {
                // The value is always kept; the repaint happens only when there is a list and the
                // value is below the list's Count. Painting checks the Count again.
                imageIndex = value;
                if (imageList != null && value < imageList.Images.Count)
                {
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Obtient ou définit la position de l'image en fond de forme.
        /// </summary>
        /// <value>The image loc.</value>
        private ImagePosition imagePos;
        [Description("Define the image position in the shape"), Category("Shape Attributes"), Browsable(true), DefaultValue(ImagePosition.TopLeft)]
        public ImagePosition ImageLocation
        {
            get
            {
                return imagePos;
            }
            set
            {
                // Selects which formula GetImageLocation and DrawText use for the picture area and
                // the text area.
                imagePos = value;
                Refresh();
            }
        }

        /// <summary>
        /// Obtient ou définit la taille de l'image en fond de forme.
        /// </summary>
        /// <value>The size of the image.</value>
        private Size imageSize;
        [Description("Define the image size in the shape"), Category("Shape Attributes"), Browsable(true)]
        public Size ImageSize
        {
            get
            {
                return imageSize;
            }
            set
            {
                // Changes only the rectangle that GetImageLocation returns. An ImageList that is
                // already assigned keeps its own ImageSize.
                imageSize = value;
                Refresh();
            }
        }

        private bool anchorToTarget;

        /// <summary>
        /// Obtient ou définit une valeur indiquant si la forme est ancrée à un autre control.
        /// </summary>
        /// <value><c>true</c> if anchored; otherwise, <c>false</c>.</value>
        [Description("Define if the shape is anchored to another control on the form"), Category("Shape Attributes"), Browsable(true)]
        public bool AnchorToControl
        {
            get
            {
                return anchorToTarget;
            }
            set
            {
                // Read by DrawShape. When true and a TargetControl with a parent is set, each
                // paint may move the control.
                anchorToTarget = value;
                Refresh();
            }
        }

        /// <summary>
        /// Target control to anchor.
        /// </summary>
        private Control targetControl;
        [Description("Define the name of the target control to anchor."), Category("Shape Attributes"), Browsable(true)]
        public Control TargetControl
        {
            get
            {
                return targetControl;
            }
            set
            {
                // The target is read on each paint. Its Location, Width, Height and its parent's
                // Location decide where AnchorToTarget puts the bubble.
                targetControl = value;
                Refresh();
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // This Refresh repaints even when the value is unchanged. A changed value also
                // repaints through OnTextChanged.
                base.Text = value;
                Refresh();
            }
        }

        #endregion

        #region Composant Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
        #region Méthodes

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container when it is present, then lets the base control
            // release its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Paint"/> event.
        /// </summary>
        /// <param name="pe">Un objet <see cref="T:System.Windows.Forms.PaintEventArgs"/> qui contient les données d'événement.</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // A client area larger than 10 pixels in both directions is drawn at ClientSize.
            // Otherwise, for example with 8 by 50, the shape is drawn at 10 by 10, so the
            // proportional formulas never run on a smaller size.
            if (ClientSize.Width > Ballon.CONTROL_MIN_WIDTH
                && ClientSize.Height > Ballon.CONTROL_MIN_HEIGHT)
            {
                DrawShape(pe.Graphics, this.ClientSize.Width, this.ClientSize.Height);
            }
            else
            {
                DrawShape(pe.Graphics, Ballon.CONTROL_MIN_WIDTH, Ballon.CONTROL_MIN_HEIGHT);
            }
            // Calling the base class OnPaint
            base.OnPaint(pe);
        }

        protected override void OnResize(EventArgs e)
        {
            // The path and the Region depend on the size, so the control is repainted before the
            // base class raises Resize.
            this.Refresh();
            base.OnResize(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // The base raises TextChanged first, and then the bubble is repainted with the new
            // text.
            base.OnTextChanged(e);
            this.Refresh();
        }

        #endregion
    }
}
