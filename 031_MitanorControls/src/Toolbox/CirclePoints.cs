using System.Drawing;

namespace Mitanor.Controls.Toolbox
{
	/// <summary>
	/// The four points of a circle that are mirrored on the two axes for one x step (see
	/// Circle.ComputeCirclePoints).
	/// </summary>
	public class CirclePoints
	{
		private Point p1;
		private Point p2;
		private Point p3;
		private Point p4;

		public Point P1 { get { return p1; } set { p1 = value; } }
		public Point P2 { get { return p2; } set { p2 = value; } }
		public Point P3 { get { return p3; } set { p3 = value; } }
		public Point P4 { get { return p4; } set { p4 = value; } }

		public CirclePoints()
		{
		}
	}
}
