using System;
using System.Resources;
using System.Reflection;
using System.Globalization;
using Mitanor.MelnoRen.ToolBox;

namespace Mitanor.MelnoRen.Ressources
{
    /// <summary>
    /// PaseoRessourcesManager class permit to manage localization ressources by using
    /// .Net Framework Resource files.
    /// </summary>
    public class PaseoRessourcesManager
    {
        #region consts
        private const string ROOT_PATH = @"Mitanor.MelnoRen.Ressources.PaseoClassLibrary";
        #endregion consts

        #region Attributes
        private ResourceManager ressources;
        private PaseoLanguage selectedLanguage;
        #endregion Attributes
        #region Properties
        /// <summary>
        /// Permet de récupérer le langage utilisé pour cette instance
        /// </summary>
        public PaseoLanguage SelectedLanguage { get { return this.selectedLanguage; } }
        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="PaseoRessourcesManager"/>.
        /// </summary>
        public PaseoRessourcesManager()
        {
            CultureInfo cltInfo = CultureInfo.CurrentCulture;

            // Only the exact cultures fr-FR and en-GB are matched; every other culture, including
            // other French ones, gets English.
            switch (cltInfo.ToString().ToLower())
            {
                case "fr-fr":
                    this.ressources = new ResourceManager(string.Format("{0}-FR", ROOT_PATH),
                        Assembly.GetExecutingAssembly());
                    this.selectedLanguage = PaseoLanguage.French;
                    break;

                case "en-gb":
                    this.ressources = new ResourceManager(string.Format("{0}-EN", ROOT_PATH),
                        Assembly.GetExecutingAssembly());
                    this.selectedLanguage = PaseoLanguage.English;
                    break;

                default:
                    this.ressources = new ResourceManager(string.Format("{0}-EN", ROOT_PATH),
                        Assembly.GetExecutingAssembly());
                    this.selectedLanguage = PaseoLanguage.English;
                    break;
            }
        }
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="PaseoRessourcesManager"/>.
        /// </summary>
        /// <param name="language"></param>
        public PaseoRessourcesManager(PaseoLanguage language)
        {
            // Unlike the parameterless constructor, an unknown language here falls back to French.
            switch (language)
            {
                case PaseoLanguage.French:
                default:
                    this.ressources = new ResourceManager(string.Format("{0}-FR", ROOT_PATH),
                        Assembly.GetExecutingAssembly());
                    this.selectedLanguage = PaseoLanguage.French;
                    break;
                case PaseoLanguage.English:
                    this.ressources = new ResourceManager(string.Format("{0}-EN", ROOT_PATH),
                        Assembly.GetExecutingAssembly());
                    this.selectedLanguage = PaseoLanguage.English;
                    break;
            }
        }
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="PaseoRessourcesManager"/>.
        /// </summary>
        /// <param name="language">le langage utilisé pour cette instance</param>
        public PaseoRessourcesManager(string language)
        {
            // Matched after lowercasing, so "French" and "FRANÇAIS" both select French; a null
            // language throws.
            switch (language.ToLower())
            {
                case "french":
                case "français":
                    this.ressources = new ResourceManager(string.Format("{0}-FR", ROOT_PATH),
                        Assembly.GetExecutingAssembly());
                    this.selectedLanguage = PaseoLanguage.French;
                    break;
                default:
                    //anglais par défaut
                    this.selectedLanguage = PaseoLanguage.English;
                    this.ressources = new ResourceManager(string.Format("{0}-EN", ROOT_PATH),
                        Assembly.GetExecutingAssembly());
                    break;
            }
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// Permet de récupérer un élément de ressource depuis un fichier de ressource
        /// </summary>
        /// <param name="Key">La clef associée à l'élément recherché</param>
        /// <returns>La valeur associée</returns>
        public string GetRessource(string Key)
        {
            // A null key gives an empty string. A key missing from the resources makes
            // ResourceManager return null.
            if (Key != null)
                return ressources.GetString(Key);
            return String.Empty;
        }
        /// <summary>
        /// Permet de récupérer le langage utilisé sur le système.
        /// </summary>
        /// <returns>Retourne le langage utilisé sur le système.</returns>
        public static PaseoLanguage GetPaseoLanguage()
        {
            // This must match the culture switch in the parameterless constructor, or the reported
            // language will differ from the resources that are loaded.
            CultureInfo cltInfo = CultureInfo.CurrentCulture;

            switch (cltInfo.ToString().ToLower())
            {
                case "fr-fr":
                    return PaseoLanguage.French;

                case "en-gb":
                    return PaseoLanguage.English;

                default:
                    return PaseoLanguage.English;
            }
        }
        #endregion Methods
    }
}
