/*
 * Describes graphic size and position as float pairs that XML serialization writes as attributes:
 * "height" and "width", "x" and "y". Both abstract bases can be built empty, for deserialization,
 * or from a System.Drawing SizeF or PointF whose components are copied in. NoteLocation is the
 * concrete position type and adds only constructors that forward to its base.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Serialization;

using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.PaseoObjects
{
    public abstract class GFXSize
    {
        #region Private fields
        float height;
        float width;
        #endregion

        #region Properties
        [XmlAttribute("height")]
        public float Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

        [XmlAttribute("width")]
        public float Width
        {
            get { return this.width; }
            set { this.width = value; }
        }
        #endregion
        
        #region Public Methods

        public GFXSize()
        {
        }

        /// <summary>
        /// Copies both components once; since SizeF is a struct, later changes to the caller's
        /// value do not reach this object.
        /// </summary>
        public GFXSize(SizeF sz)
        {
            this.height = sz.Height;
            this.width = sz.Width;
        }
        #endregion
    }

    public abstract class GFXLocation
    {
        #region Private fields
        float x;
        float y;
        #endregion

        #region Properties
        [XmlAttribute("x")]
        public float X
        {
            get { return this.x; }
            set { this.x = value; }
        }

        [XmlAttribute("y")]
        public float Y
        {
            get { return this.y; }
            set { this.y = value; }
        }
        #endregion
        
        #region Public Methods

        public GFXLocation()
        {
        }

        /// <summary>
        /// Copies X and Y from the PointF struct, so the stored position is independent of the
        /// caller's value.
        /// </summary>
        public GFXLocation(PointF pt)
        {
            this.x = pt.X;
            this.y = pt.Y;
        }
        #endregion
    }

    /// <summary>
    /// Concrete, so the serializer can create it; it holds no fields beyond the inherited X and Y.
    /// </summary>
    public class NoteLocation : GFXLocation
    {
        #region Public Methods

        public NoteLocation()
            : base() { }

        public NoteLocation(PointF pt)
            : base(pt) { }
        #endregion
    }
}
