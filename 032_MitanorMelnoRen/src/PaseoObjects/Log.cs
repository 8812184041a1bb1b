using System.Xml.Serialization;

namespace Mitanor.MelnoRen.PaseoObjects
{
    /// <summary>
    /// Represention of a log entry.
    /// </summary>
    public class LogItem
    {
        #region Variables locales
        /// <summary>
        /// Message du log.
        /// </summary>
        private string message;
        #endregion
        #region Accesseurs/modifieurs
        /// <summary>
        /// Message du log.
        /// </summary>
        [XmlAttribute("message")]
        public string Message
        {
            // Serialized as the attribute "message"; the message is null when the parameterless
            // constructor is used, as XML deserialization does.
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }
        #endregion
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="LogItem"/>.
        /// </summary>
        public LogItem() 
        {
        }
        #region Methods
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="LogItem"/>.
        /// </summary>
        /// <param name="message">Message de l'élément log.</param>
        public LogItem(string message) : this() 
        {
            this.message = message;
        }
        #endregion

    }
    /// <summary>
    /// Represention of a warning log entry.
    /// </summary>
    public class Warning : LogItem
    {
        #region Methodes
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="Warning"/>.
        /// </summary>
        public Warning() { }
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="Warning"/>.
        /// </summary>
        /// <param name="warning">Message d'avertissement.</param>
        public Warning(string warning) : base(warning) { }
        #endregion

    }
    /// <summary>
    /// Represention of an information log entry.
    /// </summary>
    public class Information : LogItem
    {
        #region Methodes
        public Information() { }
        public Information(string information) : base(information) { }
        #endregion
    }
}
