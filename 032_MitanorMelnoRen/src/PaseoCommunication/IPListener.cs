/*
 * Runs a TCP listener on one port for the loopback address and for every address that DNS returns
 * for this machine. Each incoming connection is read to its end as text, deserialized as a
 * `PaseoCommand` and raised through `OnIncomingCommand`. Status and errors go through
 * `OnDisplayInformation`, or to the console when nobody subscribes. The constructor binds the
 * sockets and creates one background thread per address. `Start` launches those threads, and each
 * one claims a bound socket through the shared `affectedIndex` table before looping on `Accept`.
 * `Stop` aborts the threads and closes the sockets.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

using Mitanor.MelnoRen.Events;
using Mitanor.MelnoRen.Interfaces;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.MelnoRen.Ressources;

namespace Mitanor.MelnoRen.PaseoCommunication
{
    public class IPListener : IServiceControl 
    {
        /// <summary>
        /// Nombre maximum de connexions simultanées sur 1 port d'écoute
        /// </summary>
        public const int MAX_CONNECTIONS = 32;

		// Déclaration de l'évènement d'arrivé d'une nouvelle commande valide
		public delegate void IncomingCommandEventHandler(object sender, IncomingCommandEventArgs e);
		public event IncomingCommandEventHandler OnIncomingCommand;
        
        // Déclaration de l'évènement d'affichage d'information à l'écran
        public delegate void DisplayInformationEventHandler(object sender, DisplayInformationEventArgs e);
        public event DisplayInformationEventHandler OnDisplayInformation;

		private int port;
        /// <summary>
        /// With the parameterless constructor this is 0, and the system picks a free port for each
        /// bind, so the sockets may each end up on a different port while this property stays 0.
        /// </summary>
        public int Port
		{
            get { return port; }
		}

		/// <summary>
		/// `listenSockets`, `IPList` and `listeningTCPThreads` are parallel arrays: index 0 is
		/// loopback and index i is the host address at i - 1.
		/// </summary>
		private Socket[] listenSockets;
		private Thread[] listeningTCPThreads;

        private IPEndPoint[] IPList;

        /// <summary>
        /// Maps a socket index to whether a listening thread has claimed it. Only sockets that
        /// bound and started listening get an entry.
        /// </summary>
        private Hashtable affectedIndex;

        private PaseoRessourcesManager RessMgr;
        private EventLog IPListenerEventLog;

		private bool isStarted;
        public bool IsStarted
        {
            get { return isStarted; }
        }
        
        public IPListener()
            : this(0)
        {
        }

        public IPListener(int Port)
        {
            port = Port;
            affectedIndex = new Hashtable();
            RessMgr = new PaseoRessourcesManager();
            IPListenerEventLog = EventLogToolBox.InitializeLog("PaseoCommunicationEngine", "Application");
            // `Initialize` runs inside the constructor, before any caller can subscribe to
            // `OnDisplayInformation`, so its messages are written to the console.
            Initialize();
            isStarted = false;
        }

		private void Initialize()
		{
            IPHostEntry IPHost = Dns.GetHostEntry(Environment.MachineName);
            
            // The arrays have one slot more than the host address count, for the loopback endpoint
            // at index 0.
            listenSockets = new Socket[IPHost.AddressList.Length + 1];
            IPList = new IPEndPoint[IPHost.AddressList.Length + 1];

            IPList[0] = new IPEndPoint(IPAddress.Parse("127.0.0.1"), Port);
			listenSockets[0] = new Socket(IPList[0].AddressFamily, SocketType.Stream, ProtocolType.IP);
            try
            {
                listenSockets[0].Bind(IPList[0]);
                listenSockets[0].Listen(MAX_CONNECTIONS);
                // The entry is added only after `Bind` and `Listen` succeed, so a socket that
                // failed is never handed to a thread.
                affectedIndex.Add(0, false);
            }
            catch (Exception ex)
            {
                string msg = string.Format(RessMgr.GetRessource("Com.Error.SocketException"), "constructeur IPListener()", ex.Message);
                if (OnDisplayInformation != null)
                {
                    LogMedia[] medias = new LogMedia[2];
                    medias[0] = LogMedia.Console;
                    DisplayInformationEventArgs args = new DisplayInformationEventArgs(msg, NoteType.Error, medias);
                    OnDisplayInformation(this, args);
                }
                else
                {
                    Console.WriteLine(msg);
                }
            }

            for (int i = 1; i < IPHost.AddressList.Length + 1; i++)
            {
                IPList[i] = new IPEndPoint(IPHost.AddressList[i - 1], Port);
                listenSockets[i] = new Socket(IPList[i].AddressFamily, SocketType.Stream, ProtocolType.IP);
                try
                {
                    listenSockets[i].Bind(IPList[i]);
                    listenSockets[i].Listen(MAX_CONNECTIONS);
                    LogInformation(string.Format(RessMgr.GetRessource("Com.Info.SocketParameters"), IPHost.AddressList[i-1].ToString(), Port), NoteType.Information);
                    affectedIndex.Add(i, false);
                }
                catch (Exception)
                {
                    LogInformation(string.Format(RessMgr.GetRessource("Com.Error.SocketException"), IPHost.AddressList[i - 1].ToString(), Port), NoteType.Error);
                }
            }


            // One thread is created per endpoint, bound or not. For example, with two host
            // addresses of which one fails to bind, there are 3 threads but 2 entries, so the
            // third thread gets -1 from `GetNextSocketIndex` and returns.
            listeningTCPThreads = new Thread[IPHost.AddressList.Length + 1];
            try
            {
                for (int i = 0; i < IPHost.AddressList.Length + 1; i++)
                {
                    listeningTCPThreads[i] = new Thread(new ThreadStart(this.Listen));
                    // The name is taken from the endpoint with the same index, but the socket a
                    // thread actually serves is the one it claims at run time.
                    listeningTCPThreads[i].Name = "Listening Thread of " + IPList[i].ToString();
                    listeningTCPThreads[i].IsBackground = true;
                }
            }
            catch (Exception e)
            {
                LogInformation(string.Format("Exception in 'Communication Listening Thread' Initialization : {0}\n{1}", e.Message, e.StackTrace), NoteType.Error);
            }
		}

		/// <summary>
		/// Thread body: claims one socket, then serves one connection at a time on it. Any
		/// exception escaping the inner try ends the loop and the thread, and with it the accepting
		/// on that socket. Closing the socket in `Stop` makes `Accept` throw and lands here.
		/// </summary>
		private void Listen()
		{
            try
            {
                string msgRecu = "";
                int socketInUseIndex = GetNextSocketIndex();
                if (socketInUseIndex == -1)
                    return;
                while (true)
                {
                    LogInformation(string.Format(RessMgr.GetRessource("Com.Info.SocketReady") + listenSockets[socketInUseIndex].LocalEndPoint.ToString()), NoteType.Information);
                    Socket client = listenSockets[socketInUseIndex].Accept();
                    LogInformation(string.Format(RessMgr.GetRessource("Com.Info.IncomingConnection"), DateTime.Now), NoteType.Information);
                    Stream m_Stream = new NetworkStream(client);
                    StreamReader reader = new StreamReader(m_Stream, Encoding.Default);
                    // `ReadToEnd` returns only when the client shuts down its sending side, so
                    // each connection carries exactly one message.
                    msgRecu = reader.ReadToEnd();
                    if (msgRecu != null && msgRecu.Length > 0)
                    {
                        // The logged text is cut to its first 800 characters; the full text is
                        // still deserialized.
                        LogInformation(string.Format(RessMgr.GetRessource("Com.Info.DataReceived"), (msgRecu.Length > 800 ? msgRecu.Substring(0, 800) : msgRecu)), NoteType.Information);
                        try
                        {
                            // A cast or XML error is caught just below and logged, and the loop
                            // goes on to the next connection.
                            PaseoCommand paseoCommand = (PaseoCommand)SerializationTools.XmlToObject(msgRecu);
                            if (OnIncomingCommand != null)
                            {
                                OnIncomingCommand(this, new IncomingCommandEventArgs(paseoCommand));
                            }
                        }
                        catch (Exception e)
                        {
                            LogInformation(string.Format(RessMgr.GetRessource("Com.Error.Deserialize"), DateTime.Now, e.Message), NoteType.Error);
                        }
                    }
                    reader.Close();
                    m_Stream.Close();
                    client.Close();
                }
            }
            catch (InvalidOperationException ioex)
            {
                LogInformation(string.Format(RessMgr.GetRessource("Com.Error.SocketException"), "Listen()", ioex.Message), NoteType.Error);
            }
            catch (SocketException sex)
            {
                LogInformation(string.Format(RessMgr.GetRessource("Com.Error.SocketException"), "Listen()", sex.Message), NoteType.Error);
            }
            catch (Exception ex)
            {
                LogInformation(string.Format(RessMgr.GetRessource("Com.Error.GenericException"), "Listen()", ex.Message), NoteType.Error);
            }
		}

        /// <summary>
        /// Gives each calling thread a distinct socket index by marking the first unclaimed entry
        /// as true under a lock on the shared table. Returns -1 when every entry is taken or an
        /// error occurs.
        /// </summary>
        private int GetNextSocketIndex()
        {
            try
            {
                lock (affectedIndex)
                {
                    IDictionaryEnumerator e = affectedIndex.GetEnumerator();
                    while (e.MoveNext() == true)
                    {
                        if (Convert.ToBoolean(e.Value) == false)
                        {
                            int index = System.Convert.ToInt32(e.Key);
                            // Writing to the table changes it during enumeration. This works only
                            // because the method returns right away without advancing the
                            // enumerator again.
                            affectedIndex[e.Key] = true;
                            return index;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogInformation(string.Format("Exception in 'GetNextSocketIndex' method : {0}\n{1}", e.Message, e.StackTrace), NoteType.Error);
            }
            return -1;
        }

        private void LogInformation(string logMessage, NoteType type)
        {
            if (OnDisplayInformation != null)
            {
                // Only the first slot of the two-element media array is set.
                LogMedia[] medias = new LogMedia[2];
                medias[0] = LogMedia.Console;
                DisplayInformationEventArgs args = new DisplayInformationEventArgs(logMessage, type, medias);
                OnDisplayInformation(this, args);
            }
            else
            {
                Console.WriteLine(logMessage);
            }
        }

		#region IServiceControl Members

        public void Start()
        {
            // The `isStarted` flag keeps `Start` from calling `Thread.Start` twice on the same
            // threads.
            if (isStarted == false)
            {
                foreach (Thread t in listeningTCPThreads)
                {
                    t.Start();
                }
                isStarted = true;
            }
		}

		public void Stop()
		{
			if (isStarted == true)
			{
				foreach (Thread t in listeningTCPThreads)
				{
					// The threads are aborted before the sockets are closed, so blocked `Accept`
					// calls are interrupted first.
					t.Abort();
				}
				foreach (Socket s in listenSockets)
				{
					s.Close();
				}
				isStarted = false;
			}
		}

		public void Pause()
		{
			// Nothing to do
		}

		public void Resume()
		{
			// Nothing to do
		}

		public void ShutDown()
		{
			Stop();
		}

		#endregion
	}
}
