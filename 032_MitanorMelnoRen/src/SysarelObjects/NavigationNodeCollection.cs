/*
 * Holds navigation nodes and finds them by position, by ID among the direct entries, or by ID
 * through the whole tree. It can also add a node built from a name, type and ID.
 */
using System;
using System.Xml.Serialization;

namespace Mitanor.MelnoRen.PaseoObjects
{
	/// <summary>
	///  Collection de Nodes
	/// </summary>
    [Serializable]
    public class NavigationNodeCollection : PaseoObjectCollection
    {
        #region Indexeurs
        public NavigationNode this[int index]
        {
            get { return (NavigationNode) this.objects[index]; }
        }

        public NavigationNode this[string ID]
        {
            get
            {
                foreach (NavigationNode element in this.objects)
                {
                    if (element.ID == ID)
                        return element;
                }

                return null;
            }
        }

        public NavigationNode this[string ID, bool recursively]
        {
            get
            {
                // Depth-first: each node is tested, then its whole Childs subtree is searched
                // before the next sibling, so the first match in pre-order wins. The result is
                // null when nothing matches.
                foreach (NavigationNode element in this.objects)
                {
                    if (element.ID == ID)
                    {
                        return element;
                    }
                    else
                    {
                        NavigationNode result = element.Childs[ID, recursively];
                        if (result != null)
                            return result;
                    }
                }

                return null;
            }
        }
        #endregion

        #region Constructors
        public NavigationNodeCollection()
        {
        }
        #endregion

        #region Methods
        public void Add(string name, PaseoObjectType type, string id)
        {
            NavigationNode navNode = new NavigationNode(name, type, id);
            this.Add(navNode);
        }
        #endregion

        #region interface ICloneable
        /// <summary>
        /// A change made to a node through either collection shows in the other. Only adding or
        /// removing entries stays separate.
        /// </summary>
        public override object Clone()
        {
            NavigationNodeCollection newCollection = new NavigationNodeCollection();

            // Clonage des noeuds
            // Il s'agit ici d'un clonage simple => les noeuds eux-mêmes seront conservés
            foreach (NavigationNode navNode in this.objects)
            {
                newCollection.Add(navNode);
            }

            return newCollection;
        }
        #endregion
	}
}
