/*
 * Holds two file collections, one serialized under the XML array "Put" and one under "Get", and
 * copies them as a pair. The constructor fills both, so a new instance does not start with null
 * lists.
 */
using System;
using System.Xml.Serialization;

namespace Mitanor.MelnoRen.PaseoObjects
{
    [Serializable()]
    public class FileExchangeList : ICloneable
    {
        #region Private Fields
        FileCollection putList;
        FileCollection getList;
        #endregion

        #region Properties
        [XmlArray("Put")]
        public FileCollection PutList
        {
            get { return this.putList; }
            set { this.putList = value; }
        }

        [XmlArray("Get")]
        public FileCollection GetList
        {
            get { return this.getList; }
            set { this.getList = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Both lists start empty rather than null, so callers and the XML reader can add entries
        /// at once.
        /// </summary>
        public FileExchangeList()
        {
            this.putList = new FileCollection();
            this.getList = new FileCollection();
        }

        /// <summary>
        /// The copy's empty lists from the constructor are replaced by the results of
        /// FileCollection.Clone on this instance's lists, so how deep the copy goes depends on that
        /// method.
        /// </summary>
        public object Clone()
        {
            FileExchangeList rv = new FileExchangeList();
            rv.GetList = (FileCollection)this.GetList.Clone();
            rv.PutList = (FileCollection)this.PutList.Clone();

            return rv;
        }
        #endregion
    }
}
