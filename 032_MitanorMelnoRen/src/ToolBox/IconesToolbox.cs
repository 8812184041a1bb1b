using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using System.Text;

namespace Mitanor.MelnoRen.ToolBox
{
    /// <summary>
    /// Classe de toolbox pour les Icônes
    /// </summary>
    public class IconsToolbox
    {
        /// <summary>
        /// Champ ClassName
        /// </summary>
        public const string CHAMP_CLASS_NAME = "ClassName";
        /// <summary>
        /// Champ ID Instance
        /// </summary>
        public const string CHAMP_INST_ID = "Key";

        /// <summary>
        /// Champ ClassName Fonction
        /// </summary>
        public const string CHAMP_FUNC_CLASS = "ClassName";
        /// <summary>
        /// Champ ID Fonction
        /// </summary>
        public const string CHAMP_FUNC_ID = "Key";

        /// <summary>
        /// Champ ID Attribut
        /// </summary>
        public const string CHAMP_ATTRIB_ID = "Key";
        /// <summary>
        /// Champ ID Paramètre de Fonction
        /// </summary>
        public const string CHAMP_PARAM_ID = "Key";

        #region Constantes

        #endregion

        #region Enumérateurs

        /// <summary>
        /// Enumérateur des éventuelles erreurs rencontrées lors du chargement d'une image
        /// </summary>
        public enum ImageErrors
        {
            /// <summary>
            /// L'icône n'a pas été trouvée
            /// </summary>
            FileNotFound,
            /// <summary>
            /// Erreur de dimension (l'icône doit être de 32x32 px)
            /// </summary>
            SizeError,
            /// <summary>
            /// Erreur de format pixel (l'icône doit être codée sur 8 bits maximum, soit 256 couleurs)
            /// </summary>
            PixelFormatError,
            /// <summary>
            /// Pas d'erreur
            /// </summary>
            None
        }
        #endregion

        #region Propriétés

        #endregion

        #region Méthodes publiques

        /// <summary>
        /// Constructeur privé
        /// </summary>
        private IconsToolbox()
        {
            // Pas d'initialisation à faire
        }

        /// <summary>
        /// Fonction de contrôle des paramètres de l'image 
        /// </summary>
        /// <param name="filePath">Le chemin du fichier</param>
        /// <param name="format">Le format</param>
        /// <returns>Retourne ImageErrors.None si le contrôle est réussi ou une valeur inférieure en cas d'échec</returns>
        public static ImageErrors CheckImageParameters(string filePath, ImageFormat format)
        {
            try
            {
                switch (format)
                {
                    case ImageFormat.Bitmap:
                        Bitmap bitmap = new Bitmap(filePath);
                        if (bitmap.Height < 32 || bitmap.Width < 32)
                            return ImageErrors.SizeError;
                        if (bitmap.Palette.Entries.GetLength(0) > 256)
                            return ImageErrors.PixelFormatError;
                        break;
                    case ImageFormat.Icon:
                        Icon icon = new Icon(filePath);
                        if (icon.Height < 32 || icon.Width < 32)
                            return ImageErrors.SizeError;

                        if (icon.ToBitmap().Palette.Entries.GetLength(0) > 256)
                            return ImageErrors.PixelFormatError;
                        break;
                    default:
                        break;
                }
            }
            catch (FileNotFoundException fnfe)
            {
                Console.WriteLine(fnfe.Message);
                return ImageErrors.FileNotFound;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return ImageErrors.FileNotFound;
            }
            return ImageErrors.None;
        }


        /// <summary>
        /// Méthode de chargement des icônes dans la liste des attributs ou des instances d'un dictionnaire à partir d'un dossier
        /// </summary>
        /// <param name="IconesDirectory">Le dossier des icones</param>
        /// <param name="side">Le côté de l'image</param>
        /// <returns>Retourne la liste des images sous forme d'ImageList</returns>
        public static ImageList LoadIcones(DirectoryInfo IconesDirectory, Int32 side)
        {
            ImageList Icones = new ImageList();
            Icones.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            Icones.ImageSize = new Size(side, side);
            if (IconesDirectory != null)
            {
                FileInfo[] Files = IconesDirectory.GetFiles();
                foreach (FileInfo fileInfo in Files)
                {
                    switch (fileInfo.Extension.ToLower())
                    {
                        case ".bmp":
                            break;
                        case ".ico":
                            switch (CheckImageParameters(fileInfo.FullName, ImageFormat.Icon))
                            {
                                case ImageErrors.FileNotFound:
                                    MessageBox.Show("Erreur de lecture d'un fichier icone : " + fileInfo.FullName, "Erreur bibliothèque d'images", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                case ImageErrors.SizeError:
                                    MessageBox.Show("L'icone : " + fileInfo.FullName + " ne correspond pas aux paramètres de largeur/hauteur (32x32)", "Erreur bibliothèque d'images", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                case ImageErrors.PixelFormatError:
                                    MessageBox.Show("L'icone : " + fileInfo.FullName + " ne correspond pas aux paramètres de nombres de couleurs (256 couleurs max.)", "Erreur bibliothèque d'images", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                case ImageErrors.None:
                                    Icones.Images.Add(new Icon(fileInfo.FullName));
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case ".png":
                            Icones.Images.Add(new Bitmap(fileInfo.FullName));
                            break;
                        case ".gif":
                            Icones.Images.Add(new Bitmap(fileInfo.FullName));
                            break;
                        default:
                            break;
                    }
                }
            }
            return Icones;
        }



        /// <summary>
        /// Méthode de chargement des icônes dans la liste des attributs ou des instances d'un dictionnaire à partir d'un fichier de ressources
        /// </summary>
        /// <param name="RessourcesFile">Le fichier des ressources</param>
        /// <returns>Retourne la liste des images sous forme d'ImageList</returns>
        public static ImageList LoadIcones(ResourceReader RessourcesFile)
        {
            ImageList Icones = new ImageList();
            Icones.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            Icones.ImageSize = new Size(32, 32);
            IDictionaryEnumerator IconesDictionnaryEnumerator = RessourcesFile.GetEnumerator();
            Icon[] Icones2 = new Icon[1000];
            while (IconesDictionnaryEnumerator.MoveNext())
                Icones2[Convert.ToInt32(IconesDictionnaryEnumerator.Key)] = (Icon)IconesDictionnaryEnumerator.Value;
            for (int i = 0; i < Icones2.Length; i++)
            {
                if (Icones2[i] != null)
                    Icones.Images.Add(Icones2[i]);
            }
            return Icones;
        }

        /// <summary>
        /// Méthode de chargement des icônes à partir d'un fichier de ressources
        /// </summary>
        /// <param name="resMgr">Le manager de ressources</param>
        /// <param name="size">Le format des icones en pixels</param>
        /// <returns>Retourne la liste des images de la galerie sous forme d'ImageList</returns>
        public static ImageList LoadIcones(ResourceManager resMgr, Int32 size)
        {
            ImageList icones = new ImageList();
            icones.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            icones.ImageSize = new Size(size, size);
            Int32 i = 1;
            do
            {
                string name = string.Format("{0}x{0}.{1:000}", size, i);
                try
                {
                    object resObj = resMgr.GetObject(name);
                    if (resObj == null)
                        break;
                    icones.Images.Add(name, (Icon)resObj);
                    i++;
                }
                catch (Exception exep)
                {
                    MessageBox.Show(exep.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                }
            } while (true);

            return icones;
        }

        /// <summary>
        /// Fonction de chargement des icônes stockées au format XML
        /// </summary>
        /// <param name="xmlFilePath">Le chemin du fichier XML contenant les icones</param>
        /// <param name="iconTempDirectory">Le chemin du dossier temporaire d'icònes</param>
        /// <returns>Retourne la liste des icones contenues dans le fichier XML</returns>
        public static ImageList LoadIcones(string xmlFilePath, string iconTempDirectory)
        {
            ImageList Icones = new ImageList();
            Icones = ConvertXmlToImageList(xmlFilePath, iconTempDirectory, false);
            return Icones;
        }

        /// <summary>
        /// Méthode de chargement d'une image depuis un fichier de ressources
        /// </summary>
        /// <param name="resMgr">Le manager des ressources</param>
        /// <param name="name">Le nom de l'image</param>
        /// <returns>Retourne l'image</returns>
        public static Image LoadImage(ResourceManager resMgr, String name)
        {
            try
            {
                Object resObj = resMgr.GetObject(name);
                if (resObj != null)
                    return (Image)resObj;
            }
            catch (Exception exep)
            {
                MessageBox.Show(exep.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return null;
        }

        /// <summary>
        /// Méthode de chargement d'une icone depuis un fichier de ressources
        /// </summary>
        /// <param name="resMgr">Le manager des ressources</param>
        /// <param name="name">Le nom de l'image</param>
        /// <returns>Retourne l'image</returns>
        public static Icon LoadIcon(ResourceManager resMgr, String name)
        {
            try
            {
                Object resObj = resMgr.GetObject(name);
                if (resObj != null)
                    return (Icon)resObj;
            }
            catch (Exception exep)
            {
                MessageBox.Show(exep.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return null;
        }

        /// <summary>
        /// Fonction de lecture d'une image dans la galerie
        /// </summary>
        /// <param name="name">Le nom de l'image</param>
        /// <returns>Retourne l'image correspondante</returns>
        public static Image LoadImageFromGallery(String name)
        {
            // Chargement d'une image dans la galerie
            ResourceManager resMgr = new ResourceManager("Mitanor.MelnoRen.Toolbox.Icons.ImagesGallery", Assembly.GetExecutingAssembly());
            try
            {
                object resObj = resMgr.GetObject(name);
                if (resObj != null)
                    return (Image)resObj;
            }
            catch (Exception exep)
            {
                MessageBox.Show(exep.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return null;
        }

        /// <summary>
        /// Fonction d'écriture d'un fichier de ressources à partir d'un ensemble d'icones
        /// </summary>
        /// <param name="IconesDirectoryPath">Le chemin du dossier des icônes</param>
        /// <param name="ModelName">Le nom du modèle</param>
        public static void CreateRessourcesFileWithIcones(String IconesDirectoryPath, String ModelName)
        {
            // Remplissage de la structure DirectoryInfo contenant les icones originales
            DirectoryInfo IconesDirectory = new DirectoryInfo(IconesDirectoryPath);

            // Définition d'un nouvel objet resourcewriter pour l'écriture d'un fichier de ressources contenant les icones
            ResourceWriter resourceWriter = new ResourceWriter(IconesDirectoryPath + "\\" + ModelName + ".resx");

            // Peuplement du fichier de ressources avec les icônes originales
            if (IconesDirectory != null)
            {
                FileInfo[] OriginalIconesFichiersInfo = IconesDirectory.GetFiles();
                foreach (FileInfo fileInfo in OriginalIconesFichiersInfo)
                {
                    switch (fileInfo.Extension.ToLower())
                    {
                        case ".bmp":
                            break;
                        case ".ico":
                            int IconesNumber = IconesDirectory.GetFiles().Length;
                            String Key = string.Format("{0:D3}", fileInfo.Name.Remove(fileInfo.Name.Length - 4, 4));
                            Icon icone = new Icon(fileInfo.FullName);
                            resourceWriter.AddResource(Key, icone);
                            break;
                        default:
                            MessageBox.Show("Format d'image non reconnu: " + fileInfo.Extension.ToLower());
                            break;
                    }
                }
            }
            // Fermeture du resourcewriter
            resourceWriter.Close();
        }

        /// <summary>
        /// Fonction d'écriture d'un fichier de ressources à partir d'une liste d'images
        /// </summary>
        /// <param name="list">La liste des images</param>
        /// <param name="ModelName">Le nom du modèle</param>
        /// <param name="outputDirectory">Le dossier de sortie où stocker le fichier de ressource</param>
        public static void CreateRessourcesFileWithImageList(ImageList list, String ModelName, string outputDirectory)
        {
            Directory.CreateDirectory(outputDirectory);

            // Définition d'un nouvel objet resourcewriter pour l'écriture d'un fichier de ressources contenant les images
            ResourceWriter resourceWriter = new ResourceWriter(outputDirectory + "\\" + ModelName + ".resx");

            // Peuplement du fichier de ressources avec les images de la liste
            if (resourceWriter != null)
            {
                int num = 0;
                foreach (Image image in list.Images)
                {
                    string Key = string.Format("{0:D3}", num++);
                    resourceWriter.AddResource(Key, image);
                }
            }
            // Fermeture du resourcewriter
            resourceWriter.Close();
        }

        /// <summary>
        /// Fonction de conversion d'une liste d'icônes bitmaps en fichier XML
        /// </summary>
        /// <param name="sourceList">La liste à convertir en XML</param>
        /// <param name="outputXmlFileName">Le nom du fichier XML résultat</param>
        /// <param name="doc">Le document XML vide</param>
        public static void ConvertImageListToXml(ImageList sourceList, String outputXmlFileName, XmlDocument doc)
        {
            if (sourceList != null && doc != null)
            {
                String outputPngFilePath;

                // Pour chaque item de la liste d'icônes
                for (int i = 0; i < sourceList.Images.Count; i++)
                {
                    // On construit la clé de l'item sur trois chiffres
                    string Key = string.Format("{0:D3}", i);
                    // On (re)crée le dossier temporaire de stockage des icones
                    Directory.CreateDirectory(Application.StartupPath + "\\res\\Icones\\Temp");
                    // On stocke le fichier de l'icone temporairement
                    outputPngFilePath = Application.StartupPath + "\\res\\Icones\\Temp\\" + Key + ".png";

                    // On crée l'élément XML de l'icone
                    XmlElement El = doc.CreateElement("Icon");
                    // On crée l'attribut name qui contiendra la clé
                    XmlAttribute Att = doc.CreateAttribute("name");
                    Att.Value = Key;

                    // L'élément peut avoir des attributs
                    El.Attributes.Append(Att);

                    // On crée le fils contenant les data de l'icone
                    XmlElement SubEl = doc.CreateElement("Data");

                    // On sauvegarde l'image de l'icone sous forme de fichier temporaire
                    sourceList.Images[i].Save(outputPngFilePath, System.Drawing.Imaging.ImageFormat.Png);

                    // On la convertit en valeur décimale 
                    FileStream fs = new FileStream(outputPngFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    int fileLength = Convert.ToInt32(fs.Length);
                    byte[] buffer = new byte[fileLength];
                    fs.Read(buffer, 0, fileLength);
                    fs.Close();
                    String buffStringValue = "";
                    // Sous forme d'une chaîne de caractères ASCII validant le format XML
                    for (int j = 0; j < buffer.Length; j++)
                        buffStringValue = buffStringValue + buffer[j] + ":";

                    // On récupère la valeur de l'icone au format décimal en chaîne de caractères
                    SubEl.InnerText = buffStringValue;

                    // On empile le fils dans l'élément de l'icone
                    El.AppendChild(SubEl);

                    // On ajoute l'élément dans le document XML
                    doc.DocumentElement.AppendChild(El);

                    // On écrit le document XML dans un fichier
                    XmlTextWriter wr = new XmlTextWriter(outputXmlFileName, System.Text.Encoding.Default);
                    wr.Formatting = Formatting.Indented;
                    doc.Save(wr);
                    wr.Close();
                }
            }
        }

        /// <summary>
        /// Fonction de conversion d'une icône en fichier XML
        /// </summary>
        /// <param name="shortName">Le shortName de l'icone</param>
        /// <param name="iconFilePath">Le chemin du fichier icone à convertir</param>
        /// <param name="outputXmlFileName">Le nom du fichier XML résultat</param>
        /// <param name="doc">Le document XML</param>
        public static void ConvertIconeToXml(string shortName, string iconFilePath, String outputXmlFileName, XmlDocument doc)
        {
            // On crée l'élément XML de l'icone
            XmlElement El = doc.CreateElement("Icon");
            // On crée l'attribut name qui contiendra la clé
            XmlAttribute Att = doc.CreateAttribute("name");
            Att.Value = shortName;

            // L'élément peut avoir des attributs
            El.Attributes.Append(Att);

            // On crée le fils contenant les data de l'icone
            XmlElement SubEl = doc.CreateElement("Data");

            // On la convertit en valeur décimale 
            FileStream fs = new FileStream(iconFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            int fileLength = Convert.ToInt32(fs.Length);
            byte[] buffer = new byte[fileLength];
            fs.Read(buffer, 0, fileLength);
            fs.Close();
            String buffStringValue = "";
            // Sous forme d'une chaîne de caractères ASCII validant le format XML
            for (int j = 0; j < buffer.Length; j++)
                buffStringValue = buffStringValue + buffer[j] + ":";

            // On récupère la valeur de l'icone au format décimal en chaîne de caractères
            SubEl.InnerText = buffStringValue;

            // On empile le fils dans l'élément de l'icone
            El.AppendChild(SubEl);

            // On ajoute l'élément dans le document XML
            doc.DocumentElement.AppendChild(El);

            // On écrit le document XML dans un fichier
            XmlTextWriter wr = new XmlTextWriter(outputXmlFileName, System.Text.Encoding.Default);
            wr.Formatting = Formatting.Indented;
            doc.Save(wr);
            wr.Close();
        }


        /// <summary>
        /// Fonction de conversion d'un fichier XML en liste d'icônes
        /// </summary>
        /// <param name="xmlFilePath">Le chemin du fichier xml</param>
        /// <param name="iconTempDirectory">Le chemin du dossier où stocker les images des icones avant de les importer dans la liste d'images</param>
        /// <param name="KeepBitmapAfterConversion">Booléen indiquant s'il faut conserver les bitmaps créés pendant la conversion</param>
        /// <returns>Retourne la liste des icones</returns>
        public static ImageList ConvertXmlToImageList(string xmlFilePath, string iconTempDirectory, Boolean KeepBitmapAfterConversion)
        {
            ImageList Icones = new ImageList();
            Icones.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            Icones.ImageSize = new Size(32, 32);
            // On va charger le fichier Xml chargé depuis le chemin 
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(xmlFilePath);
            // On récupère la liste des éléments fils représentant les icônes encodées (en valeurs décimales)
            XmlNodeList nodeList = doc.SelectNodes("Model/Icon");
            if (nodeList != null)
            {
                // On prévoit une place de plus dans le tableau des Bitmaps au cas où les indicateurs iraient de 1 à n+1 (on le laisse toujours vide)
                Bitmap[] buff = new Bitmap[nodeList.Count+1];
                // Pour chaque noeud de type Icone
                foreach (XmlNode node in nodeList)
                {
                    // On récupère l'index contenu dans l'attribut name
                    int index = Convert.ToInt32(node.Attributes["name"].Value);
                    // On construit l'XPath pour récupérer les données de l'icone
                    String xPath = "Model/Icon[@name='" + node.Attributes["name"].Value + "']/Data";
                    // On accède aux données de l'icone
                    XmlNode subnode = doc.SelectSingleNode(xPath);
                    // On va décoder le flux de valeurs décimales
                    string[] hexanodes = subnode.InnerText.Split(':');
                    // Le nom du fichier temporaire de l'icone
                    string iconeTempFileName = iconTempDirectory + "\\" + node.Attributes["name"].Value;
                    // On (re)crée le dossier des icônes temporaires
                    Directory.CreateDirectory(iconTempDirectory);
                    // On ouvre le flux vers le fichier temporaire de l'icone
                    FileStream FileIcone = new FileStream(iconeTempFileName + ".png", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                    BinaryWriter OutputIcones = new BinaryWriter(FileIcone);
                    byte[] Buff = new byte[hexanodes.Length - 1];
                    for (int i = 0; i < hexanodes.Length; i++)
                    {
                        if (hexanodes[i] != "")
                            Buff[i] = Convert.ToByte(hexanodes[i]);
                    }
                    OutputIcones.Write(Buff);

                    OutputIcones.Close();
                    FileIcone.Close();

                    // On relit le fichier temporaire pour convertir l'icone
                    FileStream FileIconeTemp = new FileStream(iconeTempFileName + ".png", FileMode.Open, FileAccess.Read, FileShare.Read);
                    Bitmap icone = new Bitmap(FileIconeTemp);
                    FileIconeTemp.Close();

                    // On détruit le fichier temporaire
                    if (!KeepBitmapAfterConversion)
                        File.Delete(iconeTempFileName + ".png");

                    // On stocke finalement l'icône à son index
                    buff[index] = icone;
                }

                // On destocke les images à partir du tableau temporaire (puisque l'on est dans un case indéterminé)
                for (int i = 0; i < buff.Length; i++)
                    if (buff[i] != null)
                        Icones.Images.Add(buff[i]);
            }
            return Icones;
        }


        /// <summary>
        /// Fonction de conversion d'un Bitmap en chaîne de caractères
        /// </summary>
        /// <param name="bmp">Le bitmap</param>
        /// <returns>Retourne la chaîne de caractères</returns>
        public static string ConvertBitmapToString(Bitmap bmp)
        {
            String tempBitmapFilePath = Path.Combine(Path.GetTempPath(), "icon.png");
            bmp.Save(tempBitmapFilePath, System.Drawing.Imaging.ImageFormat.Png);
            // On la convertit en valeur décimale 
            FileStream fs = new FileStream(tempBitmapFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            int fileLength = Convert.ToInt32(fs.Length);
            byte[] buffer = new byte[fileLength];
            fs.Read(buffer, 0, fileLength);
            String buffStringValue = "";
            // Sous forme d'une chaîne de caractères ASCII 
            for (int j = 0; j < buffer.Length; j++)
                buffStringValue = buffStringValue + buffer[j] + ":";
            fs.Close();
            return buffStringValue;
        }

        /// <summary>
        /// Fonction de conversion d'une chaîne ASCII en bitmap
        /// </summary>
        /// <param name="data">Les données ASCII</param>
        /// <param name="key">la clé du bitmap (utilisée temporairement pour sa conversion)</param>
        /// <returns>Retourne le bitmap</returns>
        public static Bitmap ConvertStringToBitmap(string data, string key)
        {
            string str = data;
            // On va décoder le flux de valeurs décimales
            string[] hexanodes = str.Split(':');
            // Le nom du fichier temporaire de l'icone
            string iconeTempFileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), key + ".png");
            // On ouvre le flux vers le fichier temporaire de l'icone
            FileStream FileIcone = new FileStream(iconeTempFileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
            BinaryWriter OutputIcones = new BinaryWriter(FileIcone);
            byte[] Buff = new byte[hexanodes.Length - 1];
            for (int i = 0; i < hexanodes.Length; i++)
            {
                if (hexanodes[i] != "")
                    Buff[i] = Convert.ToByte(hexanodes[i]);
            }
            OutputIcones.Write(Buff);

            OutputIcones.Close();
            FileIcone.Close();

            // On relit le fichier temporaire pour convertir l'icone
            FileStream FileIconeTemp = new FileStream(iconeTempFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            Bitmap bitmap;
            using (Bitmap source = new Bitmap(FileIconeTemp))
                bitmap = new Bitmap(source);
            FileIconeTemp.Close();

            // On détruit le fichier temporaire
            File.Delete(iconeTempFileName);
            return bitmap;
        }

        /// <summary>
        /// Fonction de chargement des paramètres de connexion à la base du modèle de données
        /// </summary>
        /// <param name="FilePath">Le chemin du fichier de paramètres</param>
        /// <returns>Retourne une structure de params</returns>
        public static MODELPARAMS LoadDBParams(String FilePath)
        {
            try
            {
                MODELPARAMS Control;
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(FilePath);
                XmlNode Login = doc.SelectSingleNode("Params/Login");
                Control.DBlogin = Login.InnerText;
                XmlNode Password = doc.SelectSingleNode("Params/Password");
                Control.DBPassword = Password.InnerText;
                XmlNode DBServer = doc.SelectSingleNode("Params/Serveur");
                Control.DBServer = DBServer.InnerText;
                XmlNode DataBaseName = doc.SelectSingleNode("Params/Base");
                Control.DBBase = DataBaseName.InnerText;
                XmlNode ModelsPath = doc.SelectSingleNode("Params/ModelsPath");
                Control.ModelsPath = ModelsPath.InnerText;
                XmlNode RessourcesPath = doc.SelectSingleNode("Params/RessourcesPath");
                Control.RessourcesPath = RessourcesPath.InnerText;
                return Control;
            }
            catch (FileNotFoundException fnf)
            {
                MessageBox.Show(fnf.Message);
            }
            catch (XmlException xe)
            {
                MessageBox.Show(xe.Message);
            }
            return new MODELPARAMS(string.Empty, string.Empty, "db-server.example", "CockpitV6", "res\\Xml\\Modèles", "res\\Ressources");
        }

        /// <summary>
        /// Fonction de parsage de pattern pour contrôle de nommage sur certains éléments de modèles de données
        /// </summary>
        /// <param name="expression">L'expression à parser</param>
        /// <param name="type">Le type de pattern permettant de choisir une formule précise</param>
        /// <returns>Retourne fausse si le parsage a détecté une erreur</returns>
        public static bool ParseRegex(String expression, RegexPatternType type)
        {
            // Pattern par défaut
            string regExPattern = @"[\w\s]*";
            // Choix du pattern
            switch (type)
            {
                case RegexPatternType.Class:
                    regExPattern = @"^#\w*";
                    break;
                case RegexPatternType.Instance:
                    regExPattern = @"[\d_]+$";
                    break;
                case RegexPatternType.AttributesAndFunctions:
                    regExPattern = @"^\w+_([^\d]*)$";
                    break;
                case RegexPatternType.ModelNameWithExtension:
                    regExPattern = @"\b\w+\.[a-zA-Z]{1,3}";
                    break;
                case RegexPatternType.FilePath:
                    regExPattern = @"\b[a-zA-Z]:";
                    break;
            }

            // On créé un objet regex basé sur le pattern voulu
            Regex objRegex = new Regex(regExPattern);
            // On appelle Match sur l'expression passée en paramètre
            Match objMatch = objRegex.Match(expression);

            return objMatch.Success;
        }
        #endregion

        #region Méthodes privées

        #endregion
    }

    #region Classes annexes
    /// <summary>
    /// Structure générique de noeud d'icone
    /// </summary>
    class NameImage
    {
        private String name;
        private String image;

        public String Name
        {
            get { return name; }
        }

        public String Image
        {
            get { return image; }
        }
        public NameImage(String name, String image)
        {
            this.name = name;
            this.image = image;
        }
    }
    #endregion
}
