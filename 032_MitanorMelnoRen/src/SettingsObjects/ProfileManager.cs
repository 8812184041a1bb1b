/*
 * Holds the user groups and their profiles, serialized to XML. It also builds the built-in
 * administrators and users groups and the administrator, guest and hidden independent profiles,
 * each with a fixed ID. Built-in groups are looked up by localized names read from resources at
 * construction. Profiles are found by ID or login through linear scans over every group. After XML
 * loading, LinkProfilesToGroup must run to restore each profile's Group, which is not serialized.
 * The file location is read from the registry, and preferences files with no matching profile can
 * be purged.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using Mitanor.MelnoRen.RegistryOps;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.Cryptography;

namespace Mitanor.MelnoRen.SettingsObjects
{
    [Serializable]    
    public class ProfileManager
    {
        #region Constants
        public const string PROFILEMANAGER_REGISTRY_VALUE_NAME  = "ProfileManagerFilePath";
        public const string PROFILEMANAGER_FILENAME             = "ProfileManager.xml";

        /// <summary>
        /// Fixed IDs let the built-in groups and profiles be found again after a save and reload,
        /// unlike the random GUIDs that other profiles get.
        /// </summary>
        public const string ADMINISTRATORS_GROUP_ID             = "00000000-0000-0000-0000-000000000000";
        public const string USERS_GROUP_ID                      = "11111111-1111-1111-1111-111111111111";
        public const string ADMINISTRATOR_ID                    = "22222222-2222-2222-2222-222222222222";
        public const string GUEST_ID                            = "33333333-3333-3333-3333-333333333333";
        public const string INDEPENDENTPROFILE_ID               = "44444444-4444-4444-4444-444444444444";
        #endregion

        #region Variables
        private string administratorsGroupName  = string.Empty;
        private string usersGroupName           = string.Empty;
        /// <summary>
        /// Stays null until SetDefaultGroups sets it to the guest's ID or XML loading restores it.
        /// </summary>
        private string lastLoggedProfileID      = null;

        private ArrayList groups                = null;

        #region Ressources manager
        private PaseoRessourcesManager resMgr = null;
        #endregion

        #region Indexers
        /// <summary>
        /// Returns the first group whose name matches exactly, or null. The built-in groups are
        /// reached through their resource names, so these lookups depend on that text matching the
        /// stored group name.
        /// </summary>
        public Group this[string name]
        {
            get {
                foreach(Group grp in groups)
                {
                    if (grp.Name == name)
                        return grp;
                }

                return null;
            }

        }
        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Groupe des administrateurs
        /// </summary>
        [XmlIgnore()]
        public Group AdministratorsGroup
        {
            get
            {
                return this[administratorsGroupName];
            }
        }

        /// <summary>
        /// Objet profil de l'administrateur
        /// </summary>
        [XmlIgnore()]
        public Profile AdministratorProfile
        {
            get {
                return GetProfileByID(ADMINISTRATOR_ID);
            }
        }

        /// <summary>
        /// Object profil de l'utilisateur indépendant.
        /// Permet de conserver les préférences utilisateur.
        /// </summary>
        [XmlIgnore()]
        public Profile IndependentProfile
        {
            get {
                return GetProfileByID(INDEPENDENTPROFILE_ID);
            }
        }

        [XmlIgnore()]
        public Group UsersGroup
        {
            get
            {
                return this[usersGroupName];
            }
        }

        [XmlIgnore()]
        public Profile UserProfile
        {
            get {
                return GetProfileByID(GUEST_ID);
            }
        }

        /// <summary>
        /// Identifiant du dernier profile qui s'est connecté
        /// </summary>
        [XmlAttribute("LastLoggedProfileID")]
        public string LastLoggedProfileID
        {
            get { return lastLoggedProfileID; }
            set { lastLoggedProfileID = value; }
        }

        [XmlArray("Groups")]
        [XmlArrayItem(typeof(Group), ElementName="Group")]
        public System.Collections.ArrayList Groups
        {
            get { return groups; }
            set { groups = value; }
        }
        #endregion

        #region Construction
        /// <summary>
        /// Leaves the group list empty, which is what XML deserialization needs before it assigns
        /// Groups.
        /// </summary>
        public ProfileManager() : this(false)
        {            
        }

        public ProfileManager(bool setDefaultGroups)
        {
            this.resMgr = new PaseoRessourcesManager();
            this.groups = new ArrayList();
            // These resource texts serve as lookup keys: AdministratorsGroup, UsersGroup and the
            // presence checks all find groups by them.
            this.administratorsGroupName    = this.resMgr.GetRessource("SecurityManager.Administrators.Name");
            this.usersGroupName             = this.resMgr.GetRessource("SecurityManager.Users.Name");

            if (setDefaultGroups)
            {
                this.SetDefaultGroups();
            }
        }
        #endregion

        #region Public methods

        public void AddAdministratorsGroup()
        {
            // Adds a group under the localized name with the fixed ID. There is no test for an
            // existing group here, so callers check presence first, as the Add*Profile methods do.
            Group AdministratorGroup = new Group(this.administratorsGroupName, this.resMgr.GetRessource("SecurityManager.Administrators.Description"), 15, true);
            AdministratorGroup.ID = ProfileManager.ADMINISTRATORS_GROUP_ID;
            this.groups.Add(AdministratorGroup);
        }

        public void AddAdministratorProfile()
        {
            Profile administratorProfile = new Profile(ProfileManager.ADMINISTRATOR_ID, string.Empty, string.Empty, this.resMgr.GetRessource("SecurityManager.Administrator.Login"), string.Empty);
            administratorProfile.ReadOnly = true;
            administratorProfile.CryptedPassword = CryptographyManager.CryptPassword(string.Empty);
            // The group is created on demand, so this works on an empty manager. It is fetched
            // again by name afterwards because AddAdministratorsGroup returns nothing.
            Group administratorsGroup = this.AdministratorsGroup;
            if (administratorsGroup == null)
            {
                this.AddAdministratorsGroup();
                administratorsGroup = this.AdministratorsGroup;
            }
            administratorsGroup.AddProfile(administratorProfile);
        }

        public void AddGuestProfile()
        {
            Profile userProfile = new Profile(ProfileManager.GUEST_ID, string.Empty, string.Empty, this.resMgr.GetRessource("SecurityManager.Guest.Login"), string.Empty);
            userProfile.ReadOnly = true;
            userProfile.CryptedPassword = CryptographyManager.CryptPassword(string.Empty);
            // Same on-demand creation of the users group as for administrators.
            Group usersGroup = this.UsersGroup;
            if (usersGroup == null)
            {
                this.AddUsersGroup();
                usersGroup = this.UsersGroup;
            }
            usersGroup.AddProfile(userProfile);
        }

        public void AddIndependentProfile()
        {
            // Built with the login-only constructor, whose random ID is replaced below by the
            // fixed one. Visible set to false keeps it out of GetAllUsers.
            Profile independentProfile = new Profile(this.resMgr.GetRessource("SecurityManager.IndependentConnection"));
            independentProfile.ReadOnly = true;
            independentProfile.Visible = false;
            independentProfile.CryptedPassword = CryptographyManager.CryptPassword(string.Empty);
            independentProfile.ID = ProfileManager.INDEPENDENTPROFILE_ID;
            independentProfile.IndividualRights = Rights.ComputeFlag(true, true, true, false);
            Group usersGroup = this.UsersGroup;
            // On vérifie l'intégrité des groupes
            if (usersGroup == null)
            {
                this.AddUsersGroup();
                usersGroup = this.UsersGroup;
            }
            usersGroup.AddProfile(independentProfile);
        }

        public void AddUsersGroup()
        {
            Group UserGroup = new Group(this.usersGroupName, this.resMgr.GetRessource("SecurityManager.Users.Description"), 1, true);
            UserGroup.ID = ProfileManager.USERS_GROUP_ID;
            this.groups.Add(UserGroup);
        }

        public void CleanOrphanPreferencesFiles()
        {
            string preferencesPath  = Preferences.GetPreferencesFolderPath();
            DirectoryInfo di        = new DirectoryInfo(preferencesPath);
            FileInfo[] orphanFiles  = di.GetFiles("preferences.*.xml");
            foreach (FileInfo fi in orphanFiles)
            {
                // Skips 'preferences' plus the dot (12 characters) and takes 36, the length of a
                // GUID string, so 'preferences.2222…2222.xml' yields the administrator ID. This
                // assumes the middle part is a 36-character ID, as GetPreferencesFilePath writes
                // it.
                string preferencesID            = fi.Name.Substring(("preferences".Length + 1), ProfileManager.ADMINISTRATOR_ID.Length);
                if (this.GetProfileByID(preferencesID) == null)
                {
                    // Le profil n'existe pas on efface le fichier de préférences
                    try
                    {
                        // Deletion errors are ignored, so the loop goes on with the remaining
                        // files.
                        File.Delete(fi.FullName);
                    }
                    catch
                    {
                    }
                }
            }
        }
        
        public Group GetGroupByID(string id)
        {
            foreach(Group grp in this.groups)
            {
                if (grp.ID == id)
                    return grp;
            }

            return null;
        }

        public Profile GetProfileByID(string id)
        {
            foreach(Group grp in this.groups)
            {
                foreach(Profile pro in grp.Profiles)
                {
                    if (pro.ID == id)
                        return pro;
                }
            }

            return null;
        }

        public Profile GetProfileByLogin(string login)
        {
            foreach(Group grp in this.groups)
            {
                foreach(Profile pro in grp.Profiles)
                {
                    if (pro.Login == login)
                        return pro;
                }
            }

            return null;
        }

        public Profile GetProfileByLogin(string login, string password)
        {
            foreach(Group grp in this.groups)
            {
                foreach(Profile pro in grp.Profiles)
                {
                    // The password is compared to the stored encrypted string as is, with no
                    // decryption, so callers must pass the encrypted form.
                    if (pro.Login == login && pro.CryptedPassword == password)
                        return pro;
                }
            }

            return null;
        }

        public static string GetProfileManagerFilePath()
        {
            RegistryManager rMgr    = new RegistryManager();

            // Récupération du fichier de profils
            object profileManagerFilePath = rMgr.GetValue(String.Empty, PROFILEMANAGER_REGISTRY_VALUE_NAME, PaseoKeys.Configuration);
            // A null value and the not-found text returned by the registry helper both mean no
            // configured path, and either gives an empty string.
            if (profileManagerFilePath != null && profileManagerFilePath.ToString() != "Clé de registre non trouvé")
            {
                return profileManagerFilePath.ToString();
            }

            return String.Empty;
        }

        /// <summary>
        /// Test si le groupe des administrateurs est présent dans la collection ou non
        /// </summary>
        /// <returns>true si le groupe des administrateurs est présent et false s'il est absent</returns>
        public bool IsAdministratorsGroupPresent()
        {
            return (this[this.administratorsGroupName] != null);
        }

        /// <summary>
        /// Test si le groupe des utilisateurs est présent dans la collection ou non
        /// </summary>
        /// <returns>true si le groupe des utilisateurs est présent et false s'il est absent</returns>
        public bool IsUsersGroupPresent()
        {
            return (this[this.usersGroupName] != null);
        }

        /// <summary>
        /// Profile.Group is not serialized, so after loading this restores each profile's
        /// back-reference. Until it runs, ProfileRights throws.
        /// </summary>
        public void LinkProfilesToGroup()
        {
            foreach(Group grp in groups)
            {
                foreach(Profile pro in grp.Profiles)
                {
                    pro.Group = grp;
                }
            }
        }

        /// <summary>
        /// The first two calls create the two built-in groups on demand, and the third reuses the
        /// users group. The guest then becomes the last logged profile.
        /// </summary>
        public void SetDefaultGroups()
        {
            this.AddAdministratorProfile();
            this.AddGuestProfile();
            this.AddIndependentProfile();

            this.lastLoggedProfileID = this.UserProfile.ID;
        }

        /// <summary>
        /// This function returns the logins of all profiles of the administrators group
        /// </summary>
        /// <returns>ArrayList object that contains all login that are administrators type</returns>
        public ArrayList GetAdministrators()
        {
            ArrayList administratorsList = new ArrayList();
         
            // Get administrator group
            Group group = AdministratorsGroup;
            // Falls back to the fixed ID when the localized name finds no group, for instance when
            // the stored name differs from the current resource text.
            if (group == null)
                group = GetGroupByID(ADMINISTRATORS_GROUP_ID);
            if (group == null)
                return administratorsList;

            // Set all administrators to arraylist object
            foreach (Profile profile in group.Profiles)
            {
                // Includes hidden profiles, unlike GetAllUsers.
                administratorsList.Add(profile.Login);
            }

            return administratorsList;
        }

        public ArrayList GetAllUsers()
        {
            ArrayList usersList = new ArrayList();

            // Retrieve profiles groups
            foreach (Group group in this.Groups)
            {
                // Retrieve all profiles of current group
                foreach (Profile profile in group.Profiles)
                {
                    // Hidden profiles, such as the independent one, are left out.
                    if (profile.Visible)
                        usersList.Add(profile.Login);
                }
            }

            return usersList;
        }
        #endregion
    }
}
