namespace Mitanor.Controls.Picture 
{
	using System;
	using System.Drawing;
	/// <summary>
	/// Summary description for SysarelSmallFlowEventArgs.
	/// </summary>
	public class SysarelSmallFlowEventArgs : EventArgs
	{
		#region Declarations
		/// <summary>
		/// The centre point is fixed at construction. Handlers can change only the zoom factor
		/// afterwards.
		/// </summary>
		private PointF selectionCenterPoint;
		private float  zoomFactor;
		#endregion

		#region Properties
		/// <summary>
		/// Informe sur la position de l'origine de la sélection
		/// </summary>
		public PointF SelectionCenterPoint
		{
			get 
			{
				return selectionCenterPoint;
			}
		}

		/// <summary>
		/// Informe sur le facteur de zoom à appliquer
		/// </summary>
		public float ZoomFactor
		{
			get
			{
				return zoomFactor;
			}
			set
			{
				zoomFactor = value;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Constructeur avec position
		/// </summary>
		/// <param name="point">Position</param>
		public SysarelSmallFlowEventArgs(PointF point)
		{
			this.selectionCenterPoint = point;
			// With only a position given, the zoom factor defaults to 1.
			this.zoomFactor = 1F;
		}

		/// <summary>
		/// Constructeur avec position et facteur de zoom
		/// </summary>
		/// <param name="point">Position du centre</param>
		/// <param name="Zoom">Facteur de zoom</param>
		public SysarelSmallFlowEventArgs(PointF point, float Zoom)
		{
			this.selectionCenterPoint = point;
			this.zoomFactor = Zoom;
		}
		#endregion
	}
}
