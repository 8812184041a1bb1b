#region Using directives
using System;
using System.Collections;
using System.IO;
using System.Threading;

using Mitanor.MelnoRen.XML;
using Mitanor.MelnoRen.Events;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.MelnoRen.PaseoCommunication;

#endregion

namespace Mitanor.MelnoRen.API
{
    /// <summary>
    /// Reçoit les scénarios exécutés renvoyés par le moteur aux commandes envoyées par l'API (034)
    /// et les écrit dans le fichier réponse que nomme le fichier de trace du job.
    /// </summary>
    public class PaseoScenarioListener
    {
        static string workingDirectory;

        static void Main(string[] args)
        {
            Hashtable pseParam = new ParamManager().GetParameters(new string[] { "PaseoScenarioExecutor" });
            workingDirectory = ((XmlGroup)pseParam[@"PaseoScenarioExecutor"])["WorkingDirectory"].Value;

            IPListener listener = new IPListener(NetworkTools.GetPaseoScenarioListenerPort());
            listener.OnIncomingCommand += new IPListener.IncomingCommandEventHandler(listener_OnIncomingCommand);
            try
            {
                listener.Start();
            }
            catch (Exception)
            {
                // IPListener n'a pas pu ouvrir le port : un autre listener l'écoute déjà.
                Console.WriteLine("PaseoScenarioListener déjà à l'écoute.");
                return;
            }
            Thread.Sleep(Timeout.Infinite);
        }

        static void listener_OnIncomingCommand(object sender, IncomingCommandEventArgs e)
        {
            // Le fichier de trace <WorkingDirectory>\<JobID>.txt contient le chemin du fichier réponse.
            string traceFile = workingDirectory + @"\" + e.JobID + ".txt";
            if (!File.Exists(traceFile))
            {
                Console.WriteLine("Job inconnu : {0}", e.JobID);
                return;
            }
            string responseFilePath = File.ReadAllText(traceFile).Trim();
            SerializationTools.SerializePaseoCommand(e.Command, responseFilePath);
            Console.WriteLine("Réponse du job {0} écrite dans {1}", e.JobID, responseFilePath);
        }
    }
}
