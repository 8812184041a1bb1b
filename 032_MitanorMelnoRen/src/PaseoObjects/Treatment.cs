using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Mitanor.MelnoRen.PaseoObjects
{
    /// <summary>
    /// Treatment Definition
    /// </summary>
    [Serializable]
	public sealed class Treatment : System.ICloneable
	{
        #region Properties
        #region Name

        private string name;

        /// <summary>
        /// Gets or sets the Treatment Name
        /// </summary>
        [XmlAttribute("name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        #endregion

		#region Description

        private string description;

        /// <summary>
        /// Gets or sets the Treatment Description
        /// </summary>
        [XmlElement("Description")]
		public string Description
		{
			get{ return this.description; }
			set{ this.description = value; }
		}

        #endregion

        #region ID

        private string id;

        /// <summary>
        /// Gets or sets the Treatment ID
        /// </summary>
		[XmlElement("TreatmentID")]
		public string ID
		{
			get{ return this.id; }
			set{ this.id = value; }
		}

        #endregion

        #region Parent

        private string parent;

        /// <summary>
        /// Gets or sets the Treatment Parent
        /// </summary>
        [XmlElement("TreatmentParent")]
        public string Parent
        {
            get { return this.parent; }
            set { this.parent = value; }
        }

        #endregion

        #region Status

        private PaseoStatus status;

        /// <summary>
        /// Gets or sets the Treatment Status
        /// </summary>
        [XmlAttribute("status")]
        public PaseoStatus Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        #endregion

        #region Code

        private int code;

        /// <summary>
        /// Gets or sets the Treatment Code
        /// </summary>
        [XmlElement("TreatmentCode")]
        public int Code
        {
            get { return this.code; }
            set { this.code = value; }
        }

        #endregion

        #region IsTrigger

        private bool isTrigger;

        /// <summary>
        /// Gets or sets the Treatment flag IsTrigger
        /// </summary>
        [XmlAttribute("isTrigger")]
        public bool IsTrigger
        {
            get { return this.isTrigger; }
            set { this.isTrigger = value; }
        }

        #endregion

        #region Critical

        private bool critical;

        /// <summary>
        /// Gets or sets the Treatment flag Critical
        /// </summary>
        [XmlAttribute("Critical")]
        public bool Critical
        {
            get { return this.critical; }
            set { this.critical = value; }
        }

        #endregion

        #region Breakpoint

        private BreakPoint breakpoint;

        /// <summary>
        /// Gets or sets the Treatment Breakpoint
        /// </summary>
        [XmlElement("Breakpoint")]
        public BreakPoint Breakpoint
        {
            get { return this.breakpoint; }
            set { this.breakpoint = value; }
        }

        #endregion

        #region Condition

        private TreatmentCondition condition;

        /// <summary>
        /// Gets or sets the Treatment Condition
        /// </summary>
        [XmlElement("TreatmentCondition")]
        public TreatmentCondition Condition
        {
            get { return this.condition; }
            set { this.condition = value; }
        }

        #endregion

        #region Result

        private TreatmentResult result;

        /// <summary>
        /// Gets or sets the Treatment Result script
        /// </summary>
        [XmlElement("TreatmentResult")]
        public TreatmentResult Result
        {
            get { return this.result; }
            set { this.result = value; }
        }

        #endregion

        #region TimeOut

        private TreatmentTimeOut timeOut;

        /// <summary>
        /// Gets or sets the Treatment TimeOut
        /// </summary>
        [XmlElement("TreatmentTimeOut")]
        public TreatmentTimeOut TimeOut
        {
            get { return this.timeOut; }
            set { this.timeOut = value; }
        }

        #endregion

        #region Validated

        private bool validated;

        /// <summary>
        /// Gets or sets the Treatment flag Validated
        /// </summary>
        [XmlElement("TreatmentValidated")]
		public bool Validated
		{
            get { return this.validated; }
            set { this.validated = value; }
		}

        #endregion

        #region Message

        private string message;

        /// <summary>
        /// Gets or sets the Treatment Message
        /// </summary>
        [XmlElement("TreatmentMessage")]
        public string Message
        {
            get { return this.message; }
            set { this.message = value; }
        }

        #endregion

        #region Properties

        private PropertyCollection properties;

        /// <summary>
        /// Gets or sets the Treatment collection of Properties
        /// </summary>
        [XmlArray("Properties")]
        public PropertyCollection Properties
        {
            get { return this.properties; }
            set { this.properties = value; }
        }

        #endregion

        #region Logs

        private LogCollection logs;

        /// <summary>
        /// Gets or sets the Treatment collection of logs
        /// </summary>
        [XmlArray("TreatmentLogs"), XmlArrayItem("TreatmentLog")]
        public LogCollection TreatmentLogs
        {
            get { return this.logs; }
            set { this.logs = value; }
        }

        #endregion

        #region GFX

        private TreatmentGFX gfx;

        /// <summary>
        /// Gets or sets the Treatment graphical aspect of the Treatment
        /// </summary>
        [XmlElement("TreatmentGFX")]
        public TreatmentGFX GFX
        {
            get { return this.gfx; }
            set { this.gfx = value; }
        }

        #endregion
        #endregion
        
        #region Methods
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public Treatment() : this("not set")
		{
		}

        /// <summary>
        /// Overloaded constructor
        /// </summary>
		public Treatment(string name)
		{
            // The constructor fills every member object, so Clone and GetTreatmentType can
            // dereference condition, breakpoint and properties without null checks on a freshly
            // built treatment.
            this.properties = new PropertyCollection();
            this.Condition = new TreatmentCondition();
            this.result = new TreatmentResult();
            this.timeOut = new TreatmentTimeOut();
            this.TreatmentLogs = new LogCollection();
            this.Name = name;

            // Each new treatment gets a fresh GUID string as its ID; Clone later overwrites this,
            // so a clone carries the same ID as its source.
            this.id = System.Guid.NewGuid().ToString();
            // New treatments start disabled until something sets Status explicitly.
            this.status = PaseoStatus.Disable;
            this.breakpoint = new BreakPoint();
        }

        #endregion

        #region Get
        /// <summary>
        /// Gets the Treatment transaction type
        /// </summary>
        /// <returns>The type property of the treatment</returns>
        public int GetTreatmentType()
        {
            // Delegates to the property collection; throws NullReferenceException if Properties
            // was set to null.
            return properties.GetTypeProperty();
        }
        #endregion
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Clones a Treatment Object
        /// </summary>
        /// <returns>A copy of the treatment</returns>
        public object Clone()
        {
            // The default constructor runs here, creating a new GUID and fresh member objects that
            // the assignments below then replace.
            Treatment newTrt = new Treatment();

            newTrt.code = this.code;
            // Condition, breakpoint, properties and the layout are copied into new objects, so
            // edits to them on the clone leave the source alone.
            newTrt.condition = (TreatmentCondition) this.condition.Clone();
            newTrt.critical = this.critical;
            newTrt.description = this.description;

            // A new layout object is built and its three values copied, rather than sharing the
            // source's GFX; a null GFX, which the constructor never sets, stays null on the clone.
            if (this.gfx != null)
            {
                newTrt.gfx = new TreatmentGFX();
                newTrt.gfx.ImageIndex = this.GFX.ImageIndex;
                newTrt.gfx.Location = this.GFX.Location;
                newTrt.gfx.Size = this.GFX.Size;
            }

            // The clone keeps the source ID, so looking a treatment up by ID can find either copy.
            newTrt.id = this.id;
            newTrt.isTrigger = this.isTrigger;
            // Logs, result and timeout are assigned by reference: the clone and the source share
            // these objects, and a change through one is seen through the other.
            newTrt.logs = this.logs;
            newTrt.message = this.message;
            newTrt.name = this.name;
            newTrt.parent = this.parent;
            newTrt.result = this.result;
            newTrt.timeOut = this.timeOut;
            newTrt.validated = this.validated;
            newTrt.Status = this.Status;
            // Breakpoint and Properties go through the property getters, so a null value on the
            // source throws here.
            newTrt.breakpoint = (BreakPoint) this.Breakpoint.Clone();
            newTrt.Properties = (PropertyCollection)this.Properties.Clone();

            return newTrt;
        }

        #endregion
    }
}
