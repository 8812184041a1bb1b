using System;

namespace Mitanor.MelnoRen.PaseoObjects
{
    /// <summary>
    /// Scenario variable with a scope and a read-only flag. Sorting orders by Name using
    /// culture-sensitive comparison.
    /// </summary>
    [Serializable()]
    public sealed class Variable : PaseoTypedObject, IComparable
    {
        #region Private Fields

        /// <summary>
		/// Portée de la variable
		/// </summary>
        private PaseoScope scope;
		
        /// <summary>
        /// Interdit l'édition de la variable
        /// </summary>
        private bool readOnly;
        #endregion

        #region Private Fields
        private string description;
        #endregion
        
        #region Properties

        /// <summary>
        /// Portée de la variable
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("scope")]
        public PaseoScope Scope
        {
            get { return scope; }
            set { scope = value; }
        }

        /// <summary>
        /// Interdit l'édition de la variable
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("readOnly")]
        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }

        /// <summary>
        /// Nom de la variable entourée de '@'
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string SurroundedName
        {
            get { return String.Format("@{0}@", this.Name); }
        }

        /// <summary>
        /// Description de la variable du gestionnaire de processus
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Description")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public Variable() : base()
        {
            this.scope = PaseoScope.Scenario;
            // Goes through the Value setter while Type is still at its default enum value, so that
            // value decides how the empty string is handled.
            this.Value = String.Empty;
            this.description = String.Empty;
        }
		
		public Variable(string name, string Value, PaseoCustomType type, PaseoScope scope) : base(name, Value, type)
		{
			this.scope = scope;
            description = String.Empty;
        }

        /// <summary>
        /// The copy re-runs the Value setter on the getter's output, so the stored text may be
        /// normalised. For example, a Numeric value may end up in a different culture format.
        /// </summary>
        public object Clone()
        {
            Variable clone = new Variable(this.Name, this.Value, this.Type, this.Scope);
            clone.description = this.description;
            clone.readOnly = this.readOnly;
            return clone;
        }

        public int CompareTo(Object obj)
        {
            // Throws InvalidCastException for a non-Variable argument, and NullReferenceException
            // if this Name is null.
            Variable param = (Variable)obj;
            return this.Name.CompareTo(param.Name);
        }
		#endregion
    }
}
