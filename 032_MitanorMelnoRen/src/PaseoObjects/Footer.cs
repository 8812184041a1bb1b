/*
 * Wraps one file exchange list, serialized under the FileExchange element and copied by Clone.
 */
using System;

namespace Mitanor.MelnoRen.PaseoObjects
{
	[Serializable]public sealed class Footer: ICloneable
	{
        private FileExchangeList fileList;

		#region Properties

        /// <summary>
        /// File list to send on the transducteur
        /// </summary>
        [System.Xml.Serialization.XmlElement("FileExchange")]
        public FileExchangeList FileExchangeList
        {
            get { return fileList; }
            set { fileList = value; }
        }

		#endregion

        #region Constructors

        public Footer()
        {
            // Starts with an empty list, so new instances, including those the XML serializer
            // creates, have a non-null list.
            this.fileList = new FileExchangeList();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clone this instance of Footer
        /// </summary>
        /// <returns>Footer clone</returns>
        public object Clone()
        {
            Footer f = new Footer();
            // The new Footer's empty list is replaced by a clone of this one; a null list set
            // through the property makes this throw.
            f.FileExchangeList = (FileExchangeList)this.FileExchangeList.Clone();

            return f; 
        }

        #endregion

	}
}
