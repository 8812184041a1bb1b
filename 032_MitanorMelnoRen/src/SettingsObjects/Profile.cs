/*
 * Holds one user account: its ID, names, login, encrypted password, visibility, read-only flag and
 * individual rights bits, serialized to XML with the ID as an attribute. The owning group is not
 * serialized, so whoever loads profiles must set Group again before reading ProfileRights, which
 * ORs the individual bits with the group's. A password is stored encrypted, and its plain form is
 * a random five-digit prefix, a '#', then the password. CryptPassword builds that form, and
 * isPasswordValid and DecryptPassword strip the prefix. Per-profile preferences live in a file
 * named from the ID, with blank preferences as the fallback.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.MelnoRen.Cryptography;

namespace Mitanor.MelnoRen.SettingsObjects
{
    [Serializable]
    public class Profile : ICloneable
    {
        #region Variables
        private bool readOnly           = false;
        private bool visible            = true;
        private string profileID        = string.Empty;
        private string profileName      = string.Empty;
        private string profileForename  = string.Empty;
        private string profileLogin     = string.Empty;
        private string profilePassword  = string.Empty;
        private Group  profileGroup     = null;

        /// <summary>
        /// Bit à bit des droits individuels même principe que les droits de groupe
        /// </summary>
        private int individualRights    = 0;
        /// <summary>
        /// Source of the random password prefix in CryptPassword. Each constructor creates it, and
        /// the parameterless path used for XML loading also reaches that constructor, so every
        /// instance gets one.
        /// </summary>
        private Random rnd              = null;       
        #endregion

        #region Properties
        [XmlAttribute("id")]
        public string ID
        {
            get { return profileID; }
            set { profileID = value; }
        }

        /// <summary>
        /// Profile's lastname
        /// </summary>
        [XmlElement("Name")]
        public string Name
        {
            get { return profileName; }
            set { profileName = value; }
        }

        /// <summary>
        /// Profile's firstname
        /// </summary>
        [XmlElement("Forename")]
        public string Forename
        {
            get { return profileForename; }
            set { profileForename = value; }
        }

        /// <summary>
        /// Profile's login
        /// </summary>
        [XmlElement("Login")]
        public string Login
        {
            get { return profileLogin; }
            set { profileLogin = value; }
        }

        /// <summary>
        /// Profile's crypted password
        /// </summary>
        [XmlElement("Password")]
        public string CryptedPassword
        {
            get { return profilePassword; }
            set { profilePassword = value; }
        }

        /// <summary>
        /// Group object associated to profile
        /// </summary>
        [XmlIgnore()]
        public Group Group
        {
            get { return profileGroup; }
            set { profileGroup = value; }
        }

        /// <summary>
        /// If true, "readonly" profile can't be modified
        /// </summary>
        [XmlElement("ReadOnly")]
        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }

        /// <summary>
        /// Es-ce que le profile doit apparaître sur l'écran de connexion
        /// </summary>
        [XmlElement("Visible")]
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        /// <summary>
        /// Droits du profil (prend en compte les droits individuels et les droit du groupe)
        /// </summary>
        [XmlIgnore()]
        public int ProfileRights
        {
            // Throws when no group is attached, because the constructors leave profileGroup null.
            // Example: individual rights 2 with group rights 1 gives 3.
            get {return (this.individualRights | this.profileGroup.Rights);}
        }

        /// <summary>
        /// Droits individuels du profil
        /// </summary>
        [XmlElement("IndividualRights")]
        public int IndividualRights
        {
            get {return individualRights;}
            set {this.individualRights = value;}
        }

        #endregion

        #region Construction
        /// <summary>
        /// XmlSerializer needs this parameterless form. It generates a fresh GUID, and
        /// deserialization then replaces it with the stored id attribute.
        /// </summary>
        public Profile() : this(System.Guid.NewGuid().ToString(), string.Empty, string.Empty, string.Empty, string.Empty, 0)
        {
        }

        public Profile(string login) : this(System.Guid.NewGuid().ToString(), string.Empty, string.Empty, login, string.Empty, 0)
        {
        }

        public Profile(string name, string forename, string login, string password) : this(System.Guid.NewGuid().ToString(), name, forename, login, password, 0)
        {
        }

        public Profile(string id, string name, string forename, string login, string password) : this(id, name, forename, login, password, 0)
        {
        }

        /// <summary>
        /// Every shorter constructor ends here, so the group always starts null, the profile starts
        /// visible and writable, and rights default to zero unless given.
        /// </summary>
        public Profile(string id, string name, string forename, string login, string password, int rights)
        {
            this.profileID          = id;
            this.profileName        = name;
            this.profileForename    = forename;
            this.profileLogin       = login;
            this.profilePassword    = password;
            this.profileGroup       = null;
            this.individualRights   = rights;
            this.ReadOnly           = false;
            this.Visible            = true;

            this.rnd                = new Random();
        }
        #endregion

        #region Preferences management
        public void DeletePreferencesFile()
        {
            try
            {
                // Any failure, such as a missing folder or a locked file, is printed and
                // swallowed, so the caller gets no signal that the file may still exist.
                File.Delete(GetPreferencesFilePath());
            }
            catch(Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        public Preferences GetPreferences()
        {
            string preferencesFile      = GetPreferencesFilePath();
            Preferences preferences     = null;

            // A missing file and one that fails to deserialize both fall through to a fresh
            // Preferences(true), so the result is never null.
            if (File.Exists(preferencesFile))
            {
                try
                {
                    preferences = SerializationTools.DeserializePreferences(preferencesFile);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            // preferences virgines
            if (preferences == null)
                preferences = new Preferences(true);

            return preferences;
        }

        public string GetPreferencesFilePath()
        {
            // The ID sits between fixed parts, as in 'preferences.<id>.xml'.
            // ProfileManager.CleanOrphanPreferencesFiles reads the ID back by position, so this
            // pattern and the 36-character GUID length must stay in step.
            string fileName = string.Format("{0}.{1}.xml", "preferences", this.profileID);

            string preferencesPath = Path.Combine(Preferences.GetPreferencesFolderPath(), fileName);

            return preferencesPath;
        }
        #endregion

        #region Public methods
        public bool isPasswordValid(string password)
        {
            // Decrypt password
            string decryptedPasswd = CryptographyManager.Decrypt(this.CryptedPassword, CryptographyDisplayMode.NumericString);

            // Splits at the first '#' only, so a password that itself contains '#' stays whole:
            // '00042#a#b' gives '00042' and 'a#b'. Text with no '#' yields one element, and the
            // check returns false.
            string[] passwordArray = decryptedPasswd.Split("#".ToCharArray(), 2);
            if (passwordArray.Length == 2)
                return (passwordArray[1] == password);
            else
                return false;
        }

        [Obsolete("A RECABLER DANS CRYPTOGRAPHY", false)]
        public string DecryptPassword(string password)
        {
            // Decrypt password
            string decryptedPasswd = CryptographyManager.Decrypt(this.CryptedPassword, CryptographyDisplayMode.NumericString);

            // Split decrypted password (password is prefixed)
            string[] passwordArray = decryptedPasswd.Split("#".ToCharArray(), 2);
            // When the decrypted text has no '#' separator, the caller's own argument is returned
            // instead.
            if (passwordArray.Length == 2)
                return passwordArray[1];
            else
                return password;
        }

        [Obsolete("A RECABLER DANS CRYPTOGRAPHY", false)]
        public void CryptPassword(string source)
        {
            // add prefix to password
            int randuValue      = rnd.Next(99999);
            string passwdToCrypt= string.Format("{0:00000}#{1}", randuValue, source);

            // crypt prefixed password
            this.profilePassword= CryptographyManager.Encrypt(passwdToCrypt, CryptographyDisplayMode.NumericString);
        }
        #endregion

        #region Surcharges
        public override string ToString()
        {
            string profileLabel = string.Empty;

            // The label is 'Name, Forename' only when both parts are non-empty; otherwise the
            // login is shown.
            if (profileName != string.Empty && profileForename != string.Empty)
            {
                profileLabel    = string.Format("{0}, {1}", profileName, profileForename);
            }
            else
            {
                profileLabel    = profileLogin;
            }

            return profileLabel;
        }

        /// <summary>
        /// The clone gets a new GUID, so it is a distinct profile with its own preferences file.
        /// ReadOnly is not copied and comes back false, and the group is only referenced, not given
        /// the clone.
        /// </summary>
        public object Clone()
        {
            // Create a new profile
            // WARNING : Cloning via MemberwiseClone has been experienced but there were some problems
            // with current connections and child collections
            Profile cloneProfile = new Profile(System.Guid.NewGuid().ToString(), this.profileName, this.profileForename, this.profileLogin, this.profilePassword, this.individualRights);

            // Add current profile to parent group
            cloneProfile.Group = this.Group;

            // Set visibility attribute
            cloneProfile.Visible    = this.Visible;
            
            return cloneProfile;
        }
        #endregion
    }
}
