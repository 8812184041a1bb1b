using System;
using System.Xml.Serialization;

namespace Mitanor.MelnoRen.PaseoObjects
{
    /// <summary>
    /// The ScenarioEmitter class represent the computer who start the treatment.
    /// </summary>
    public class ScenarioEmitter : Computer, ICloneable
    {
        #region Constructors
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ScenarioEmitter"/>.
        /// </summary>
        public ScenarioEmitter() : base() { }
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ScenarioEmitter"/>.
        /// </summary>
        /// <param name="IP">Represents the IP of the  ScenarioEmitter.</param>
        /// <param name="Port">Represents the Port of the  ScenarioEmitter.</param>
        public ScenarioEmitter(string IP, int Port) 
        {
            this.IP = IP;
            this.Port = Port;
        }
        #endregion
    }
}
