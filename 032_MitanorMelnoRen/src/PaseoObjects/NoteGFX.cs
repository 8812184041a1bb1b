/*
 * Holds a note's position and size as two XML elements, NoteLocation and NoteSize, through plain
 * get/set properties with no checks.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;



using Mitanor.MelnoRen.ToolBox;

namespace Mitanor.MelnoRen.PaseoObjects
{
    [Serializable]
    public class NoteGFX
    {
        #region Attributes
        /// <summary>
        /// No constructor assigns either field, so both stay null until set.
        /// </summary>
        private NoteLocation location;
        private NoteSize size;
        #endregion
         [XmlElement("NoteLocation")]
        public NoteLocation Location
        {
            get { return this.location; }
            set { this.location = value; }
        }
        [XmlElement("NoteSize")]
        public NoteSize Size
        {
            get { return this.size; }
            set { this.size = value; }
        }

    }
}
