namespace Mitanor.MelnoRen.ToolBox
{
    /// <summary>
    /// Parametres d'accès BDD de PaseoStudio en C#
    /// </summary>
    public struct MODELPARAMS
    {
        public string DBlogin;
        public string DBPassword;
        public string DBServer;
        /// <summary>
        /// base de donnée
        /// </summary>
        public string DBBase;
        // Repertoire des objets techniques
        public string ModelsPath;
        public string RessourcesPath;

        /// <summary>
        /// The arguments are stored unchecked, and their order differs from the field order; Base
        /// fills DBBase.
        /// </summary>
        public MODELPARAMS(string login, string password, string server, string Base,string modelsPath, string ressourcesPath)
        {
            this.DBBase = Base;
            this.DBlogin = login;
            this.DBPassword = password;
            this.DBServer = server;
            this.RessourcesPath = ressourcesPath;
            this.ModelsPath = modelsPath;
        }
    }
}
