/*
 * Builds a note record that is serialized with an "id" attribute and with label, type, link and
 * graphic elements. Both constructors assign a fresh GUID and a new NoteGFX, so a note always
 * starts with an identity and a graphic object. Clone then restores the source's id and graphic
 * object onto the copy.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Mitanor.MelnoRen.PaseoObjects
{
    /// <summary>
    /// Note with a new GUID ID, attached by LinkedTo to a treatment. The parameterless
    /// constructor, needed by XmlSerializer, gives an empty System note linked to nothing.
    /// </summary>
    [Serializable()]
    public class Note
    {
        #region Private fields

        string id;
        string label;
        NoteType type;
        string linkedTo;
        NoteGFX gfx;
        #endregion

        #region Properties
        [XmlAttribute("id")]
        public string ID
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [XmlElement("NoteLabel")]
        public string Label
        {
            get { return this.label; }
            set { this.label = value; }
        }

        [XmlElement("NoteType")]
        public NoteType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// The link is stored as plain text under the "NoteTreatmentLink" element, and it is null
        /// for a note made with the parameterless constructor.
        /// </summary>
        [XmlElement("NoteTreatmentLink")]
        public string LinkedTo
        {
            get { return this.linkedTo; }
            set { this.linkedTo = value; }
        }

        [XmlElement("NoteGFX")]
        public NoteGFX GFX
        {
            get { return this.gfx; }
            set { this.gfx = value; }
        }
        #endregion

        #region Public Methods
        public Note() : this(String.Empty, NoteType.System, null)
        {
        }

        /// <summary>
        /// When XmlSerializer reads a note, it first runs this path through the parameterless
        /// constructor and then overwrites the new GUID with the stored "id" attribute when one is
        /// present.
        /// </summary>
        public Note(string label, NoteType type, string link)
        {
            this.id = Guid.NewGuid().ToString();
            this.gfx = new NoteGFX();
            this.label = label;
            this.type = type;
            this.linkedTo = link;
        }

        /// <summary>
        /// The copy keeps the same id and refers to the same NoteGFX instance, so a change made to
        /// the graphic through one note shows through the other. The GUID and NoteGFX made by the
        /// constructor are discarded.
        /// </summary>
        public object Clone()
        {
            Note clone = new Note(this.Label, this.Type, this.LinkedTo);
            clone.gfx = this.gfx;
            clone.id = this.id;
            return clone;
        } 
        #endregion
    }
}
