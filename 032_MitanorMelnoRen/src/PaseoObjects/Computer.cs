using System;
using System.Collections;
using System.Net;
using System.Xml.Serialization;

namespace Mitanor.MelnoRen.PaseoObjects
{
    /// <summary>
    /// The Computer class represent all computers.
    /// </summary>
    [Serializable]
    public class Computer : ICloneable
    {
        #region Variables locales
        /// <summary>
        /// Only ip and port are serialized; the network name is XmlIgnore, so it is set again by
        /// the constructor on each deserialization.
        /// </summary>
        private string ip;
        private int port;
        /// <summary>
        /// Represente le nom de l'ordinateur sur le réseau.
        /// </summary>
        private string networkName;
        #endregion
        #region Accesseurs/modifieurs
        /// <summary>
        /// Represente l'adresse IP d'un ordinateur.
        /// </summary>
        [ XmlAttribute("ip")]
        public string IP
        {
            get
            {
                return ip;
            }
            set
            {
                ip = value;
            }
        }
        /// <summary>
        /// Represente le port d'un ordinateur.
        /// </summary>
        [ XmlAttribute("port")]
        public int Port
        {
            get
            {
                return port;
            }
            set
            {
                port = value;
            }
        }
        /// <summary>
        /// Represente le nom de l'ordinateur sur le réseau.
        /// </summary>
        [XmlIgnore]
        public string NetworkName
        {
            get
            {
                return networkName;
            }
            set
            {
                networkName = value;
            }
        }

        #endregion
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="Computer"/>.
        /// </summary>
        public Computer()
        {
            this.networkName = GetLocalHostName();
            this.IP = GetAdressList()[0].ToString();
        }
        #region Computer Methods
        /// <summary>
        /// Retreive the list of available IP in the current computer.
        /// </summary>
        /// <returns>Retreive the list of available IP in the current computer.</returns>
        public ArrayList GetAdressList()
        {
            ArrayList ListeIndices = new ArrayList();
            // The loopback is added first, so the list is never empty, even when DNS lookup fails.
            ListeIndices.Add( "127.0.0.1" );
            try
            {
                IPHostEntry ipHostEntry = Dns.GetHostEntry( System.Environment.MachineName );
                foreach (IPAddress x in ipHostEntry.AddressList)
                {
                    ListeIndices.Add( x.ToString() );
                }
            }
            catch (Exception)
            {
            }
            return ListeIndices;
        }
        /// <summary>
        /// Retreive the DNS name of the current computer.
        /// </summary>
        /// <returns>Retreive the DNS name of the current computer.</returns>
        public string GetLocalHostName()
        {
            // The name stays "undefined" whenever the DNS lookup throws.
            string hostName = "undefined";
            try
            {
                IPHostEntry ipHostEntry = Dns.GetHostEntry(System.Environment.MachineName);
                hostName = ipHostEntry.HostName;
            }
            catch (Exception)
            {
            }
            return hostName;
        }
        #endregion
        #region Clone implementation
        /// <summary>
        /// Clone the Computer.
        /// </summary>
        public object Clone() 
        {
            // new Computer() does DNS lookups that the following assignments then overwrite.
            Computer clone = new Computer();
            clone.IP = this.IP;
            clone.Port = this.Port;
            clone.NetworkName = this.NetworkName;
            return clone;
        }
        #endregion
    }
}
