using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Mitanor.MelnoRen.Exceptions;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.ToolBox;

namespace Mitanor.MelnoRen.SettingsObjects
{
    /// <summary>
    /// Contient la liste des scénarii (informations de base)
    /// </summary>
    public class ScenarioInfoFile : ICloneable
    {
        /// <summary>
        /// Nom du fichier d'informations sur les scénarii
        /// </summary>
        public const string SCENARIOINFO_FILENAME = "ScenarioInformations.xml";
        
        /// <summary>
        /// Liste de scenarioInfo
        /// </summary>
        private ArrayList infos;


        /// <summary>
        /// Recherche un scénario dans la liste par son chemin
        /// </summary>
        public ScenarioInfo this[string scenarioFilePath]
        {
            // Linear search with an exact, case-sensitive path comparison; returns the first
            // match, or null if none.
            get
            {
                foreach (ScenarioInfo si in infos)
                {
                    if (si.ScenarioFilePath == scenarioFilePath)
                        return si;
                }
                return null;
            }
        }
        /// <summary>
        /// Liste de scénarii (informations de base)
        /// </summary>
        [XmlArray("Informations")]
        [XmlArrayItem("ScenarioInfo", typeof (ScenarioInfo))]
        public ArrayList Informations
        {
            get { return infos; }
            // Items must be ScenarioInfo, since the indexer and Clone cast each element while
            // iterating.
            set { infos = value; }
        }
        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public ScenarioInfoFile()
        {
            infos = new ArrayList();
        }


        /// <summary>
        /// Ajouter un nouveau scénario à la liste
        /// </summary>
        public void AddScenarioInfo(string xmlScenarioFilePath)
        {
            ScenarioInfo si = new ScenarioInfo();
            si.ScenarioFilePath = xmlScenarioFilePath;
            // Fallback name, e.g. "...\Backup.xml" gives "Backup"; it is replaced below by the
            // scenario's own name when one is read.
            si.ScenarioName = Path.GetFileNameWithoutExtension(xmlScenarioFilePath);
            PaseoCommand command = null;
            try
            {
                // Any exception from here propagates before the list is touched, so a failed read
                // leaves the list unchanged.
                command = SerializationTools.DeserializePaseoCommand(xmlScenarioFilePath);
            }
            catch (XmlV6FormatException ex)
            {
                throw ex;
            }
            // With no command, the dates and owner fields keep their defaults.
            if (command != null)
            {
                FileInfo fi = new FileInfo(xmlScenarioFilePath);
                si.CreationDate = fi.CreationTime;
                si.ModificationDate = fi.LastWriteTime;
                Scenario scenario = command.Scenario;
                if (scenario != null)
                {
                    si.OwnerGroupID = scenario.Group;
                    si.OwnerProfileID = scenario.Owner;
                    si.ScenarioName = scenario.Name;
                }
            }
            // At most one entry per path: an existing entry is removed and the fresh one is
            // appended at the end.
            ScenarioInfo s = this[xmlScenarioFilePath];
            if (s != null)
            {
                infos.Remove(s);
            }
            infos.Add(si);
        }

        /// <summary>
        /// Determine le chemin du fichier d'informations sur les scénarii
        /// </summary>
        public static string GetScenarioInfoFilePath()
        {
            // Yields CommonApplicationData\CompanyName\ProductName\ScenarioInformations.xml; the
            // folder is created if absent, so callers can write to it at once.
            string infoFileDir = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                Path.Combine(Application.CompanyName, Application.ProductName));
            Directory.CreateDirectory(infoFileDir);
            return Path.Combine(infoFileDir, SCENARIOINFO_FILENAME);
        }

        #region ICloneable Members

        /// <summary>
        /// Builds a new list filled with each item's Clone().
        /// </summary>
        public object Clone()
        {
            ScenarioInfoFile s = new ScenarioInfoFile();
            foreach (ScenarioInfo pi in infos)
            {
                s.Informations.Add((ScenarioInfo) pi.Clone());
            }
            return s;
        }

        #endregion
    }

    /// <summary>
    /// Gère les droits sur les résources du Paseo
    /// </summary>
    public class Rights
    {
        /// <summary>
        /// Static helpers only; no instances.
        /// </summary>
        private Rights()
        {
            // Nothing to do
        }

        /// <summary>
        /// Calcule l'entier Flag à partir des 4 booléens
        /// </summary>
        /// <param name="canRead">Droit de lecture</param>
        /// <param name="canWrite">Droit d'écriture</param>
        /// <param name="canExecute">Droit d'execution</param>
        /// <param name="canList">Droit de lister le contenu</param>
        /// <returns>Entier flag</returns>
        public static int ComputeFlag(bool canRead, bool canWrite, bool canExecute, bool canList)
        {
            // (1+2+4+8)
            int i = 0;
            // Bits: read 1, write 2, execute 4, list 8. E.g. read and execute give 1+4 = 5; all
            // four give 15.
            if (canRead)
                i += 1;
            if (canWrite)
                i += 2;
            if (canExecute)
                i += 4;
            if (canList)
                i += 8;
            return i;
        }

        /// <summary>
        /// Renvoi vrai si la lecture est autorisée
        /// </summary>
        /// <param name="flag">Entier flag</param>
        /// <returns>Droit de lecture sur l'objet</returns>
        public static bool CanRead(int flag)
        {
            // Tests one bit only and ignores the others, so 13 (8+4+1) still gives true.
            return 1 == (flag & 1);
        }

        /// <summary>
        /// Renvoi vrai si l'écriture est autorisée
        /// </summary>
        /// <param name="flag">Entier flag</param>
        /// <returns>Droit d'écriture sur l'objet</returns>
        public static bool CanWrite(int flag)
        {
            return 2 == (flag & 2);
        }

        /// <summary>
        /// Renvoi vrai si l'exécution est autorisé
        /// </summary>
        /// <param name="flag">Entier flag</param>
        /// <returns>Droit d'exécution sur l'objet</returns>
        public static bool CanExecute(int flag)
        {
            return 4 == (flag & 4);
        }

        /// <summary>
        /// Renvoi vrai si l'accès en exécution et en lecture est autorisé
        /// </summary>
        /// <param name="flag">Entier flag</param>
        /// <returns>Droit d'exécution sur l'objet</returns>
        public static bool CanReadExecute(int flag)
        {
            // Both bits must be set: 5 and 7 give true, while 4 or 1 alone give false.
            return 5 == (flag & 5);
        }

        /// <summary>
        /// Renvoi vrai si le listage est autorisé
        /// </summary>
        /// <param name="flag">Entier flag</param>
        /// <returns>Droit de liste sur l'objet</returns>
        public static bool CanList(int flag)
        {
            return 8 == (flag & 8);
        }

    }
}
