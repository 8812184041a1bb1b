/*
 * A PictureBox that draws a rectangle over its image, acting as a navigator for a larger view. On
 * every paint the rectangle's size is recomputed from PageViewSize, the image size, the control
 * size and ZoomFactor. A left-button drag moves the rectangle with the pointer. On release its
 * position is clamped inside the control and OnSelectionChanged reports its top-left corner in
 * image coordinates. SetDisplayRect does the reverse: it takes an image-space point and positions
 * the rectangle in control pixels.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace Mitanor.Controls.Picture
{
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(PictureBox))]
	public class SysarelSmallFlow : PictureBox
	{
		#region Mouse events described with a delegate
		// Define the selection delegate prototypes
        public delegate void SelectionChanged(object sender,SysarelSmallFlowEventArgs e);
        public delegate void SelectionResized(object sender, SysarelSmallFlowEventArgs e);
		public event SelectionChanged OnSelectionChanged;
        public event SelectionResized OnSelectionResized;
		#endregion
		/// <summary>
		/// Position and size in control pixels; drawn by OnPaint.
		/// </summary>
		private Rectangle selectionRectangle;
		/// <summary>
		/// Last computed rectangle size, used to centre the rectangle on the pointer and to clamp
		/// it on release.
		/// </summary>
		private Size selectionRectangleSize;
		private Size pageViewSize;
		
		private Color selectionRectangleColor;
		/// <summary>
		/// Which button drag is in progress; the MouseMove and MouseUp switches branch on it.
		/// </summary>
		private MouseButtonsState currentMode;
		private MouseActions currentAction;
		private MouseDirection mouseDir;
		/// <summary>
		/// Pointer position at the previous zoom step, compared by GetDirection.
		/// </summary>
		private Point mousePosition;
		/// <summary>
		/// Divides the rectangle size in GetDisplayRect, so a larger zoom gives a smaller
		/// rectangle.
		/// </summary>
		private	float zoomFactor;
		private	float rectangleBorder;
		private bool isUpdating;

		public SysarelSmallFlow()
		{
			// selectionRectangleSize is still 0x0 here, so the rectangle starts empty at (1,1)
			// until the first paint sizes it.
			selectionRectangle = new Rectangle(1, 1, selectionRectangleSize.Width, selectionRectangleSize.Height);
			SelectionRectangleColor = Color.Red;
			RectangleBorder = 1.5f;
			SizeMode = PictureBoxSizeMode.Normal;
			this.Dock = DockStyle.None;
			pageViewSize = new Size(200, 100);
			currentMode = MouseButtonsState.NoButtonPushed;
			currentAction = MouseActions.None;
			mouseDir = MouseDirection.None;
			zoomFactor = 1f;
		}

		#region SmallFlow specific types and low level methods

		[Category("SysarelSmallFlow specific"),
		Bindable(true),
		Description("Specifies the color of the selection rectangle.")]
		public Color SelectionRectangleColor
		{ 
			get	{ 
				return	selectionRectangleColor; 
			}
			set	{ 
				selectionRectangleColor = value; 
				Invalidate();
			}
		}

		[Category("SysarelSmallFlow specific"),
		Bindable(true),
		DefaultValue(1),
		Description("Specifies the actual value of the zoom in the addflow control.")]
		public float ZoomFactor
		{
			get	{ 
				return zoomFactor; 
			}
			set	{ 
				// No repaint is requested here; the new value takes effect at the next paint. Zero
				// makes the division in GetDisplayRect give infinity, which its clamp turns into
				// the control size minus 3.
				zoomFactor = value;
			}
		}
		[Category("SysarelSmallFlow specific"),
		Bindable(true),
		DefaultValue(1.5f),
		Description("Specifies the weight of the rectangle border.")]
		public	float RectangleBorder
		{
			get	{ 
				return rectangleBorder; 
			}
			set	{ 
				rectangleBorder = value; 
			}
		}

		[Category("SysarelSmallFlow specific"),
		Bindable(true),
		Description("Specifies the view size in the linked addflow control.")]
		public Size PageViewSize 
		{
			get	{ 
				return pageViewSize; 
			}
			set	{ 
				pageViewSize = value;
			}
		}
		
		[Category("SysarelSmallFlow specific"),
		Description("Specifies the update status.")]
		public bool IsUpdating
		{
			get	{ 
				return isUpdating; 
			}
		}

		public void BeginUpdate()
		{
			isUpdating = true;
		}

		public void EndUpdate()
		{
			isUpdating = false;
		}
		/// <summary>
		/// Subtracts the new point from mousePosition, so a positive difference means the pointer
		/// went up or left. Example: stored Y 50, new Y 45 gives y 5 and returns Up.
		/// </summary>
		private MouseDirection GetDirection(Point actualPoint,bool UpDownResultWanted)
		{

			int x = mousePosition.X - actualPoint.X;
			int y = mousePosition.Y - actualPoint.Y;
        	
			if(UpDownResultWanted == true)
			{
				if(y>0)
				{
					return MouseDirection.Up;
				}
				else if(y==0)
				{
					return MouseDirection.None;					
				}
				else if(y<0)
				{
					return MouseDirection.Down;
				}
			}
			else
			{
				if(x>0)
				{
					return MouseDirection.Left;					
				}
				else if(x==0)
				{
					return MouseDirection.None;					
				}
				else if(x<0)
				{
					return MouseDirection.Right;					
				}
			}

			return MouseDirection.None;
		}

		/// <summary>
		/// Scales the control size by the page-view-to-image ratio, then divides by zoom. Example:
		/// page view 200x100, image 800x400, control 160x80, zoom 1 gives ratios 0.25 and a 40x20
		/// rectangle; zoom 2 gives 20x10. A result larger than the control is cut to the control
		/// size minus 3.
		/// </summary>
		private SizeF GetDisplayRect(Size imageSize,Size displayZone)
		{
			float	xRatio;
			float	yRatio;
			float	rectWidth;
			float	rectHeight;
			// Make sure the view selected is inside the border of the image
			xRatio	= PageViewSize.Width / (float)Image.Width;
			yRatio	= PageViewSize.Height / (float)Image.Height;

			rectWidth = (this.Width * xRatio)/zoomFactor;
			if (rectWidth>this.Width)
			{
				rectWidth = this.Width - 3;
			}
			rectHeight = (this.Height * yRatio)/zoomFactor;
			if (rectHeight>this.Height)
			{
				rectHeight = this.Height - 3;
			}
			return new SizeF(rectWidth,rectHeight);
		}
		/// <summary>
		/// Maps an image-space point to control pixels and moves the rectangle's top-left corner
		/// there, repainting at once. Example: image 800 wide, control 160 wide, ratio 0.2, so X
		/// 400 becomes 80. Image must be set because its size is read directly.
		/// </summary>
		public void SetDisplayRect(PointF ObjectPosition)
		{
			float	xRatio;
			float	yRatio;
			// Make sure the view selected is inside the border of the image
			xRatio	= this.Width / (float)Image.Width;
			yRatio	= this.Height / (float)Image.Height;

			PointF currentPoint = new PointF();
			currentPoint.X = ObjectPosition.X;
			currentPoint.Y = ObjectPosition.Y;
			float	x=0;
			float	y=0;
			x = (float)(currentPoint.X * xRatio);
			if (x<0)
			{
				x=0;
			}
			if (x>this.Width)
			{
				// Past the right edge, the rectangle is pushed back so it ends at the control
				// edge.
				x = this.Width - selectionRectangle.Width;
			}
			y = (float)(currentPoint.Y * yRatio);
			if (y<0)
			{
				y=0;
			}
			if (y>this.Height)
			{
				y = this.Height - selectionRectangle.Height;
			}
			// Convert.ToInt32 rounds to the nearest integer instead of truncating.
			selectionRectangle.X	= Convert.ToInt32(x);
			selectionRectangle.Y	= Convert.ToInt32(y);
			Refresh();
		}
		/// <summary>
		/// Inverse of SetDisplayRect's scaling. Example: control 160 wide, image 800 wide, ratio 5,
		/// so control X 40 becomes image X 200.
		/// </summary>
		private PointF ConvertControlPointToImagePoint(Point	controlPoint)
		{
			float	xRatio;
			float	yRatio;
			// Converts a single point the control space to the destination image space.
			xRatio = Image.Width / (float)this.Width;
			yRatio = Image.Height / (float)this.Height;
			float	x;
			float	y;
			x = (float)(controlPoint.X * xRatio);
			y = (float)(controlPoint.Y * yRatio);
			return	new PointF(x,y);
		
		}
		private	PointF GetRectangleTopLeftPoint(Rectangle	rect)
		{
			// Gets the top/left corner of the rectangle, converting to Image space first.
			Point	point = new Point();
			point.X = rect.X;
			point.Y = rect.Y;
			return	ConvertControlPointToImagePoint(point);
		}
		/// <summary>
		/// Runs on every paint, so the size always follows PageViewSize, the image and zoom. A size
		/// set elsewhere in selectionRectangleSize lasts only until the next paint.
		/// </summary>
		private void UpdateSelectionRect()
		{
			try
			{
				if (Image!=null)
				{
					SizeF	size = GetDisplayRect(Image.Size, PageViewSize); 
					selectionRectangleSize = new Size((int)size.Width,(int)size.Height);
					selectionRectangle.Size = selectionRectangleSize;
				}
			}
			catch(Exception e)
			{
				// Errors are printed and swallowed; the rectangle keeps its previous size.
				System.Console.WriteLine(e.Message);
			}
		}
		#endregion Smallflow specific types and low level methods

		#region Smallflow event overrides
		protected override void OnPaint(PaintEventArgs e)
		{
			// The base class draws the image first, so the rectangle is painted on top of it.
			base.OnPaint(e);
			try
			{
				// Update the selection rectangle
				UpdateSelectionRect();
				Pen pen = new Pen(SelectionRectangleColor,RectangleBorder);
				e.Graphics.DrawRectangle(pen,selectionRectangle);
			}
			catch(Exception exc)
			{
				System.Console.WriteLine(exc.Message);
			}
		
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Only the left button starts a drag; other buttons leave the mode unchanged.
			if (e.Button == MouseButtons.Left)
			{
				currentMode = MouseButtonsState.LeftButtonPushed;
				currentAction = MouseActions.Move;
				this.Cursor = Cursors.SizeAll;
				return;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			switch(currentMode)
			{
					// If MouseMove has occured, the mouse button pushed and user want to move the rectangle
				case MouseButtonsState.LeftButtonPushed:
				{
					int availableWidth;
					int availableHeight;
					int x,y;
					// Centres the rectangle on the release point, then keeps it inside with a
					// one-pixel margin. Example: control 160, rectangle 40; e.X 150 exceeds 140,
					// so x becomes 120 - 1 = 119; e.X 10 is below 20, so x becomes 1.
					availableWidth = this.Width - selectionRectangleSize.Width;
					availableHeight = this.Height - selectionRectangleSize.Height;
					x = (e.X - selectionRectangleSize.Width/2);
					y = (e.Y - selectionRectangleSize.Height/2);
					if (e.X>this.Width - selectionRectangleSize.Width/2)
					{
						x = availableWidth-1;
					}
					if (e.X<selectionRectangleSize.Width / 2)
					{
						x = 1;
					}
					if (e.Y>this.Height - selectionRectangleSize.Height / 2)
					{
						y = availableHeight-1;
					}
					if (e.Y<selectionRectangleSize.Height / 2)
					{
						y = 1;
					}
					selectionRectangle = new Rectangle(x,y,selectionRectangleSize.Width,selectionRectangleSize.Height);
					Refresh();
					// Send modification events
					if (OnSelectionChanged != null && Image != null)
					{
						OnSelectionChanged(this, new SysarelSmallFlowEventArgs(GetRectangleTopLeftPoint(selectionRectangle)));
					}
					// Go back to normal mode
					currentMode = MouseButtonsState.NoButtonPushed;
					this.Cursor = Cursors.Default;
					break;
				}
				// If MouseMove has occured, the right mous button pushed and user want to resize the rectangle
				case MouseButtonsState.RightButtonPushed:
				{
					currentMode = MouseButtonsState.NoButtonPushed;
					currentAction = MouseActions.None;
					this.Cursor = Cursors.Default;

					if (OnSelectionResized != null)
					{
						OnSelectionResized(this, new SysarelSmallFlowEventArgs(GetRectangleTopLeftPoint(selectionRectangle)));
					}
					break;
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			switch(currentMode)
			{
					// If the left mouse button is pushed, move the rectangle
				case MouseButtonsState.LeftButtonPushed:
					// While dragging, the rectangle follows the pointer centred and unclamped;
					// clamping happens only on release.
					selectionRectangle = new Rectangle(e.X- selectionRectangleSize.Width/2, e.Y - selectionRectangleSize.Height/2, selectionRectangleSize.Width, selectionRectangleSize.Height);
					Refresh();
				break;
				// If the right mouse button is bushed
				case MouseButtonsState.RightButtonPushed:
					if (currentAction == MouseActions.Zoom)
					{
						// Only vertical movement matters here. Direction is measured against
						// mousePosition, which is reset below after each step, so each event
						// compares with the previous one.
						mouseDir = GetDirection(new Point(e.X,e.Y),true);
						switch(mouseDir)
						{
							// Upper mouseMove, so we need to resize the rectangle
							case MouseDirection.Up:
							{
								// Grows one pixel per event until the height is within 10 pixels
								// of the control height; the Down case shrinks it down to a height
								// of 20.
								if (selectionRectangleSize.Height <= this.Height - 10)
								{
									selectionRectangleSize.Width +=1;	
									selectionRectangleSize.Height +=1;	
								}
								break;
							}
							// Down mouseMove, so we need to resize the rectangle
							case MouseDirection.Down:
							{
								if (selectionRectangleSize.Height >= 20)
								{
									selectionRectangleSize.Width -=1;	
									selectionRectangleSize.Height -=1;	
								}
								break;
							}
						}
						selectionRectangle = new Rectangle(selectionRectangle.X, selectionRectangle.Y, selectionRectangleSize.Width, selectionRectangleSize.Height);
						Refresh();
						mousePosition = new Point(e.X,e.Y);
					}
				break;
			}
		}
		#endregion

	}

}
