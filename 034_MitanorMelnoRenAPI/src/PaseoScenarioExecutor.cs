/*
 * Sends one Paseo command to a remote engine and keeps a local trace file that links the command's
 * job to a response file path. The parameterized constructor loads the PaseoScenarioExecutor
 * parameter group and builds the endpoint. It then fills the command header through
 * InitializeHeader and opens a trace file named after the newly generated JobID. The caller sets
 * ResponseFilePath and then calls SendScenario, which serializes the command to XML and sends it.
 * On success, SendScenario writes that path into the trace file and closes it.
 */
#region Using directives
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;

using Mitanor.MelnoRen.XML;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.Ressources;

#endregion

namespace Mitanor.MelnoRen.API
{
    /// <summary>
    /// Cette classe permet d'envoyer depuis le shell (console windows) une commande Paseo à un dispatcher.
    /// </summary>
    public class PaseoScenarioExecutor
    {
        #region Attributes

        /// <summary>
        /// Supplies the message format strings that SendScenario prints to the console.
        /// </summary>
        PaseoRessourcesManager resMgr;
        ParamManager PM;

        string login;
        string password;
        /// <summary>
        /// Destination of the command; InitializeHeader copies its address and port into the
        /// header, so it must be assigned before that call.
        /// </summary>
        IPEndPoint endPoint;
        PaseoCommand command;


        /// <summary>
        /// Written as the single line of the trace file when SendScenario succeeds; it stays null
        /// if never set.
        /// </summary>
        string responseFilePath;

        #region File Tracing

        /// <summary>
        /// Trace file at WorkingDirectory\JobID.txt, for example C:\work with a JobID gives
        /// C:\work\&lt;JobID&gt;.txt; it is created in the constructor and stays open until a
        /// successful send.
        /// </summary>
        FileInfo mappingFile;
        StreamWriter mappingWriter;

        #endregion

        #endregion

        #region Accessors Definition

        public string ResponseFilePath
        {
            get { return responseFilePath; }
            set { responseFilePath = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Ne pas utiliser ce constructeur qui est nécessaire à la sérialisation
        /// </summary>
        public PaseoScenarioExecutor() // Constructeur nécessaire à la sérialisation
        {
            // Only the resource manager is created here; command, endpoint, parameters and trace
            // file stay null, so a send needs the parameterized constructor.
            this.resMgr = new PaseoRessourcesManager();


        }

        public PaseoScenarioExecutor(PaseoCommand command, string login, string password, IPAddress targetIP, int port) : this()
        {

            this.PM = new ParamManager();
            this.command = command;
            this.login = login;
            this.password = password;
            this.endPoint = new IPEndPoint(targetIP, port);

            Hashtable pseParam = PM.GetParameters(new string[] { "PaseoScenarioExecutor" });
            XmlGroup pseGroup = ((XmlGroup)pseParam[@"PaseoScenarioExecutor"]);

            // InitializeHeader reads endPoint and generates the JobID, so it runs after the
            // endpoint is set and before the trace file name is built from that JobID.
            InitializeHeader();

            mappingFile = new FileInfo(pseGroup["WorkingDirectory"].Value + @"\" + this.command.Header.JobID + ".txt");
            mappingWriter = mappingFile.CreateText();


        }

        private void InitializeHeader()
        {

            System.Console.WriteLine("Génération de l'en-tête");
            // A new GUID per executor gives each send its own JobID and therefore its own trace
            // file.
            this.command.Header.JobID = System.Guid.NewGuid().ToString();
            System.Console.WriteLine("\tJobID: {0}", this.command.Header.JobID);

            this.command.Header.ScenarioEmitter = new ScenarioEmitter();

            ArrayList IPAdressList = NetworkTools.GetIPAdressList();

            // With one local address the first is used, with several the second (index 1) is used,
            // and with none the emitter IP is not assigned here.
            if (IPAdressList.Count == 1)
            {
                command.Header.ScenarioEmitter.IP = IPAdressList[0].ToString();
            }
            else if (IPAdressList.Count > 1)
            {
                command.Header.ScenarioEmitter.IP = IPAdressList[1].ToString();
            }
            // The emitter port comes from NetworkTools and travels in the header together with the
            // emitter IP.
            command.Header.ScenarioEmitter.Port = NetworkTools.GetPaseoScenarioListenerPort();
            System.Console.WriteLine("\tEmetteur: {0}:{1}", command.Header.ScenarioEmitter.IP, command.Header.ScenarioEmitter.Port);

            this.command.Header.ExecutionEngine = new ExecutionEngine(endPoint.Address.ToString(), endPoint.Port);
            System.Console.WriteLine("\tDestinataire: {0}:{1}", command.Header.ExecutionEngine.IP, command.Header.ExecutionEngine.Port);

            this.command.Header.TaskType = PaseoTaskType.Execution;
        }

        #endregion

        #region Panel Methods

        #region Standard Methods
        public bool SendScenario()
        {
            // The whole command, header included, is serialized to XML and sent in one call; the
            // boolean result chooses between the trace step and the error message.
            bool bOK = NetworkTools.Send(this.endPoint, SerializationTools.ObjectToXml(this.command));

            if (bOK)
            {

                System.Console.WriteLine(string.Format(this.resMgr.GetRessource("Com.Info.DataSentToEmitter"), this.endPoint.Address.ToString(), this.endPoint.Port.ToString(), DateTime.Now));
                System.Console.WriteLine(string.Format(this.resMgr.GetRessource("PaseoScenarioExcutor.Info.TraceFileSaved"), DateTime.Now, mappingFile.FullName));
                // The response path is stored in the JobID-named file, and closing flushes it; on
                // failure this method neither writes nor closes the writer.
                mappingWriter.WriteLine(this.responseFilePath);
                mappingWriter.Close();

                return true;
            }
            else
            {

                System.Console.WriteLine(string.Format(this.resMgr.GetRessource("Com.Error.FailedToSentData"), DateTime.Now, this.command.Scenario.Name, this.command.Header.JobID, this.endPoint.Address.ToString(), this.endPoint.Port.ToString()));
                return false;
            }


        }
        #endregion

        #endregion
    }
}
