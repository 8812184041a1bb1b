using System;
using System.Xml;
using System.Xml.Serialization;

namespace Mitanor.MelnoRen.PaseoObjects
{
    /// <summary>
    /// Message header. Each new instance gets a fresh GUID job ID, an Execution task type and an
    /// empty emitter and recipient.
    /// </summary>
    [Serializable()]
    public sealed class Header : ICloneable
    {
        #region Private Fields

        /// <summary>
        /// Type de la tâche
        /// </summary>
        private PaseoTaskType taskType;

		/// <summary>
		/// Identifiant de la tâche associée
		/// </summary>
		private string jobID;

        /// <summary>
        /// Emetteur
        /// </summary>
        private ScenarioEmitter emitter;

        /// <summary>
        /// Destinataire
        /// </summary>
        private ExecutionEngine recipient;

		/// <summary>
		/// Time de réception sur le serveur
		/// </summary>
		private DateTime receiveTime;
		#endregion

        #region Properties

        /// <summary>
        /// Gets/Sets the type of Paseo Task
        /// </summary>
        [XmlElement("TaskType")]
        public PaseoTaskType TaskType
        {
            get { return this.taskType; }
            set { this.taskType = value; }
        }

		/// <summary>
		/// Gets/Sets the identifier of the associated task
		/// </summary>
		[XmlElement("JobID")]
		public string JobID
		{
			get { return this.jobID; }
			set { this.jobID = value; }
		}

        /// <summary>
        /// Gets/Sets the emitter (x.Scénario)
        /// </summary>
        [XmlElement("ScenarioEmitter")]
        public ScenarioEmitter ScenarioEmitter
        {
            get { return this.emitter; }
            set { this.emitter = value; }
        }

        /// <summary>
        /// Gets/Sets the recipient (x.Moteur)
        /// </summary>
        [XmlElement("ExecutionEngine")]
        public ExecutionEngine ExecutionEngine
        {
            get { return this.recipient; }
            set { this.recipient = value; }
        }

		/// <summary>
		/// Gets/Sets the date de réception du message côté serveur
		/// </summary>
		[XmlElement("ReceiveTime")]
		public DateTime ReceiveTime
		{
			get { return this.receiveTime; }
			set { this.receiveTime = value; }
		}
		#endregion

        #region Public Methods

        public Header()
        {
            taskType = PaseoTaskType.Execution;
            this.GenerateNewJobID();
            emitter = new ScenarioEmitter();
            recipient = new ExecutionEngine();
        }

        /// <summary>
        /// Replaces the job ID, for example when a header is reused for a new job.
        /// </summary>
        public void GenerateNewJobID()
        {
            this.jobID = Guid.NewGuid().ToString();
        }

        public object Clone()
        {
            // Clone is declared but always throws, so ICloneable callers must not rely on it for
            // this type.
            throw new Exception("The method or operation is not implemented.");
        } 
        #endregion
    }
}
