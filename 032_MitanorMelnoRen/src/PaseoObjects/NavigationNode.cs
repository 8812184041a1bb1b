/*
 * Represents one node of a navigation tree. The node's name, object type, identifier, expanded
 * flag and status are written as XML attributes, and its child nodes are nested under a "Childs"
 * array. Every constructor funnels into the three-argument one, which also creates an empty child
 * collection, so Childs is non-null unless a caller sets it. Clone copies only the node's own
 * values.
 */
using System;
using System.Xml.Serialization;

namespace Mitanor.MelnoRen.PaseoObjects
{
    [Serializable()]
    public sealed class NavigationNode : ICloneable
    {
        #region Private Fields

        string name;
        PaseoObjectType type;
        string id;
        bool expanded;
        PaseoStatus status;
        NavigationNodeCollection childs;
        #endregion

        #region Properties

        [XmlAttribute("name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        [XmlAttribute("type")]
        public PaseoObjectType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        [XmlAttribute("id")]
        public string ID
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [XmlAttribute("expanded")]
        public bool Expanded
        {
            get { return this.expanded; }
            set { this.expanded = value; }
        }

        [XmlAttribute("status")]
        public PaseoStatus Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        /// <summary>
        /// Each child is written as a "NavigationNode" element, so the XML nests as deep as the
        /// tree.
        /// </summary>
        [XmlArray("Childs")]
        [XmlArrayItem("NavigationNode")]
        public NavigationNodeCollection Childs
        {
            get { return this.childs; }
            set { this.childs = value; }
        }
        #endregion
        
        #region Public Methods

        /// <summary>
        /// Defaults to an empty name and id with type UserFolder, so an instance can be made with
        /// no arguments.
        /// </summary>
        public NavigationNode() : this(String.Empty, PaseoObjectType.UserFolder, String.Empty)
        {
        }

        public NavigationNode(string name, PaseoObjectType type) : this(name, type, String.Empty)
        {
        }

        public NavigationNode(string name, PaseoObjectType type, string id)
        {
            this.name = name;
            this.type = type;
            this.id = id;
            this.childs = new NavigationNodeCollection();
        }

        /// <summary>
        /// The copy gets a new, empty Childs collection from the constructor and the original's
        /// children are not copied, so cloning a folder yields a single node without its subtree.
        /// </summary>
        public object Clone()
        {
            NavigationNode node = new NavigationNode(this.Name, this.Type, this.ID);
            node.Expanded = this.expanded;
            node.status = this.status;
            return node;
        } 
        #endregion
    }
}
