using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using Mitanor.MelnoRen.ToolBox;
namespace Mitanor.MelnoRen.PaseoObjects
{
    /// <summary>
    /// XML serialization needs the public parameterless constructor; Index says where the point
    /// falls along the link.
    /// </summary>
    [Serializable]
    public sealed class GFXLinkPoint
    {
        #region Attributes
        private int index;
        private float x;        
        private float y;
        #endregion
        #region public Methods
        /// <summary>
        /// index du point
        /// </summary>
        [XmlAttribute("index")]
        public int Index
        {
            get { return this.index; }
            set { this.index = value; }
        }
        /// <summary>
        /// Position en X du point
        /// </summary>
        [XmlAttribute("X")]
        public float X
        {
            get { return this.x; }
            set { this.x = value; }
        }
        /// <summary>
        /// Position en Y du point
        /// </summary>
        [XmlAttribute("Y")]
        public float Y
        {
            get { return this.y; }
            set { this.y = value; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Constructeur du point
        /// </summary>
        public GFXLinkPoint() { }
        /// <summary>
        /// Constructeur du point
        /// </summary>
        /// <param name="index"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public GFXLinkPoint(int index, float x, float y) 
        {
            this.index = index;
            this.x = x;
            this.y = y;
        }
        #endregion
    }
    [Serializable]
    public sealed class GFXLink
    {

        #region Attributes
        private string parent;
        private string description;
        private LinkModelType model;
        private string origin;
        private string destination;
        /// <summary>
        /// This is untyped; the XmlArrayItem declaration only maps GFXLinkPoint entries, so other
        /// objects placed here cannot be serialized.
        /// </summary>
        private ArrayList points;
        #endregion
        #region public Methods
        /// <summary>
        /// Représente la famille du lien.
        /// Dans une future évolution ce pourrait être une flèche directionelle ou zigzag
        /// </summary>
        [XmlAttribute("model")]
        public LinkModelType Model
        {
            get { return this.model; }
            set { this.model = value; }
        }
        /// <summary>
        /// Description complémentaire du lien GFX.
        /// </summary>
        [XmlElement("Description")]
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }
        /// <summary>
        /// Id de l'objet parent de ce lien. Ce peut être un AddFlow.
        /// </summary>
        [XmlElement("GFXLinkParent")]
        public string Parent
        {
            get { return this.parent; }
            set { this.parent = value; }
        }
        /// <summary>
        /// Id de l'origine du lien.
        /// Ce peut être un lancement du parent, un lien, un tag, un treatment ou une intervalle.
        /// </summary>
        [XmlElement("GFXLinkOrigin")]
        public string Origin
        {
            get { return this.origin; }
            set { this.origin = value; }
        }
        /// <summary>
        /// Id de la cible du lien.
        /// Ce peut être un lien, un tag, un treatment ou un intervalle.
        /// </summary>
        [XmlElement("GFXLinkDestination")]
        public string Destination
        {
            get { return this.destination; }
            set { this.destination = value; }
        }
        /// <summary>
        /// Liste des GFXPointLink qui compose le lien.
        /// </summary>
        [XmlArrayItem("GFXLinkPoint", typeof(GFXLinkPoint))]
        [XmlArray("GFXPoints")]
        public ArrayList Points
        {
            get { return this.points; }
            set { this.points = value; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Points is always created, so a link read from XML that has no points gives an empty
        /// list, not null.
        /// </summary>
        public GFXLink() 
        {
            this.points = new ArrayList();
        }
        /// <summary>
        /// The description is left null; parentAddFlow is stored as the link's Parent id.
        /// </summary>
        public GFXLink(LinkModelType model, string origin, string destination, string parentAddFlow) 
        {
            this.points = new ArrayList();
            this.model = model;
            this.origin = origin;
            this.destination = destination;
            this.parent = parentAddFlow;
        }
        #endregion
    }
    /// <summary>
    /// Represente une taille en GFX : structure contenant les dimensions d'un objet GFX. Il s'agit de dimensions relatives.
    /// </summary>
    public class LoopSize :GFXSize
    {
        /// <summary>
        /// This adds nothing to GFXSize; it is a separate type, so loop sizes serialize under their
        /// own name.
        /// </summary>
        public LoopSize() { }
        public LoopSize(System.Drawing.SizeF sz) : base(sz) { }
    }
}
