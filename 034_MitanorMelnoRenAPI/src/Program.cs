/*
 * Command-line entry point that reads switches and starts the scenario listener process if it is
 * not running. It then loads an XML command file, checks credentials unless the scenario belongs
 * to the independent profile, and hands the command to PaseoScenarioExecutor for sending. Every
 * argument goes through all five Extract methods. Each of these builds a regex from the pattern
 * constants and writes its ref output only when its switch matches. A failed check prints a
 * resource message, often with the help text, sets Environment.ExitCode to one of the negative
 * constants and returns. Any exception is reduced to printing its message.
 */
#region Using directives
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

using Mitanor.MelnoRen.XML;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.SettingsObjects;
using Mitanor.MelnoRen.RegistryOps;

using System.Diagnostics;

using System.Text.RegularExpressions;

#endregion

namespace Mitanor.MelnoRen.API
{
    public class Program
    {
        #region Panel Methods

        #region Standard Methods
        /// <summary>
        /// Switch prefixes are literal and case-sensitive, so "/s:" does not match; Match is
        /// unanchored, so the switch may appear anywhere inside an argument.
        /// </summary>
        public const string PATTERN_SWITCH_S = "(?<Switch>/S:)";
        public const string PATTERN_SWITCH_L = "(?<Switch>/L:)";
        public const string PATTERN_SWITCH_P = "(?<Switch>/P:)";
        public const string PATTERN_SWITCH_T = "(?<Switch>/T:)";
        public const string PATTERN_SWITCH_D = "(?<Switch>/D:)";
        /// <summary>
        /// Accepts letters, digits, underscores, dots, whitespace, colons, backslashes and hyphens,
        /// ending with XML in any letter case; for example "/S:C:\data\cmd.xml" yields
        /// "C:\data\cmd.xml".
        /// </summary>
        public const string PATTERN_FILENAME = @"(?<FileName>[\w\.\s:\\-]+.[Xx][Mm][Ll])";
        /// <summary>
        /// Takes everything after the switch to the end of the argument and needs at least one
        /// character, so "/L:" alone leaves the login empty.
        /// </summary>
        public const string PATTERN_TEXT = @"(?<Text>.+)";
        /// <summary>
        /// Each octet is one to three digits with no range check, so 999 passes here and is
        /// rejected later by IPAddress.Parse, whose exception reaches the catch block in Main.
        /// </summary>
        public const string PATTERN_IP = @"(?<IP>\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3})";
        /// <summary>
        /// The port follows a comma and has one to five digits, so 99999 passes here, and the
        /// IPEndPoint built later throws for values above 65535.
        /// </summary>
        public const string PATTERN_PORT = @",(?<Port>\d{1,5})";
        /// <summary>
        /// Negative values assigned to Environment.ExitCode when Main stops early; a run that
        /// reaches the send does not assign an exit code.
        /// </summary>
        public const int ERROR_WRONG_NUMBER_ARGUMENTS = -1;
        public const int ERROR_INVALID_FILE_PATH = -2;

        public const int ERROR_MISSING_LOGIN = -3;
        public const int ERROR_MISSING_PASSWORD = -4;
        public const int ERROR_MISSING_SECURITY_FILE = -5;
        public const int ERROR_INVALID_LOGIN = -6;
        public const int ERROR_INVALID_PASSWORD = -7;
        public const int ERROR_INVALID_IP = -8;
        public const int ERROR_INVALID_PORT = -9;

        static private void Main(string[] args)
        {
            string scenarioName = string.Empty;
            string destinationName = string.Empty;
            string login = string.Empty;
            string psswd = string.Empty;
            string ip = string.Empty;
            // -1 marks a port not yet supplied, and the endpoint check below tests for it.
            int port = -1;

            try
            {

                PaseoRessourcesManager ressourcesManager = new PaseoRessourcesManager();
                // Three to five arguments are accepted; the checks below require /S, /D and /T,
                // while /L and /P may be left out of the count.
                if ((args.Length < 3) || (args.Length > 5))
                {
                    Console.WriteLine(ressourcesManager.GetRessource("Common.Messages.WrongNumberOfArgs"));
                    ShowHelp();
                    Environment.ExitCode = ERROR_WRONG_NUMBER_ARGUMENTS;
                    return;
                }

                // Check if PaseoScenarioListener.exe is not started yet.
                Process[] pl_processes = Process.GetProcessesByName("PaseoScenarioListener");
                // The listener is started only when no process of that name exists, and Main does
                // not wait for it before sending.
                if (pl_processes.Length == 0)
                {
                    string pasHome = RegistryManager.GetPaseoHome();
                    // The path is built as <PaseoHome>\bin\PaseoScenarioListener.exe from the
                    // registry value.
                    ProcessStartInfo info = new ProcessStartInfo(Path.Combine(pasHome, "bin", "PaseoScenarioListener.exe"));

                    Process listenerProcess = new Process();
                    listenerProcess.StartInfo = info;
                    listenerProcess.Start();
                    System.Console.WriteLine("Démarrage de l'exécutable : PaseoScenarioListener.exe");

                }

                // Each argument is tried against every switch pattern; an argument matching none
                // is ignored, and a later argument with the same switch overwrites the earlier
                // value.
                foreach (string expression in args)
                {
                    // traitement des arguments
                    ExtractSourceFileName(expression, ref scenarioName);
                    ExtractTargetFileName(expression, ref destinationName);
                    ExtractLogin(expression, ref login);
                    ExtractPassword(expression, ref psswd);
                    ExtractIPEndPoint(expression, ref ip, ref port);

                }

                // On vérifie que l'adresse du fichier scénario a été renseignée.
                if (scenarioName == string.Empty)
                {

                    Console.WriteLine(ressourcesManager.GetRessource("Common.Messages.InvalidFilePath"));
                    ShowHelp();
                    Environment.ExitCode = ERROR_INVALID_FILE_PATH;
                    return;


                }

                // On vérifie que l'adresse du fichier réponse a été renseignée.
                if (destinationName == string.Empty)
                {

                    Console.WriteLine(ressourcesManager.GetRessource("Common.Messages.InvalidFilePath"));
                    ShowHelp();
                    Environment.ExitCode = ERROR_INVALID_FILE_PATH;
                    return;


                }

                // On vérifie qu'une adresse IP a été saisie dans le paramètre /t.
                if ((ip == string.Empty) || (port == -1))
                {

                    Console.WriteLine(ressourcesManager.GetRessource("Exceptions.Invalid.IPAdress"));
                    ShowHelp();
                    Environment.ExitCode = ERROR_INVALID_IP;
                    return;


                }

                Console.WriteLine("Parameters:");
                Console.WriteLine("\tScenario File : {0}", scenarioName);
                Console.WriteLine("\tDestination File : {0}", destinationName);
                Console.WriteLine("\tLogin : {0}", login);
                // The password is never echoed, only a fixed mask.
                Console.WriteLine("\tPassword : {0}", "********");
                Console.WriteLine("\tAdresse IP : {0}", ip);
                Console.WriteLine("\tPort : {0}", port);


                // Désérialisation du fichier d'entrée
                PaseoCommand command = SerializationTools.DeserializePaseoCommand(scenarioName);
                // A null result is reported as a missing file and gets the same exit code as a bad
                // path.
                if (command == null)
                {

                    Console.WriteLine(string.Format(ressourcesManager.GetRessource("Com.Error.Deserialize"), DateTime.Now, "FileNotFound"));
                    Environment.ExitCode = ERROR_INVALID_FILE_PATH;
                    return;

                }

                // cas d'un scénario qui n'est pas issu d'un utilisateur connu.
                if (command.Scenario.Owner != ProfileManager.INDEPENDENTPROFILE_ID)
                {

                    // Vérification des informations d'identification
                    string profilesFilePath = ProfileManager.GetProfileManagerFilePath();
                    // This check is reached only for scenarios whose owner is not the independent
                    // profile; a missing profile file ends the run with
                    // ERROR_MISSING_SECURITY_FILE.
                    if (System.IO.File.Exists(profilesFilePath))
                    {

                        ProfileManager pm = SerializationTools.DeserializeProfileManager(profilesFilePath);
                        // A null profile means no profile matches the given login.
                        Profile user = pm.GetProfileByLogin(login);
                        if (user == null)
                        {

                            Console.WriteLine(string.Format(ressourcesManager.GetRessource("SecurityManager.Profile.UnknownUser"), login));
                            Environment.ExitCode = ERROR_INVALID_LOGIN;
                            // ReadLine keeps the console open until Enter is pressed, so the
                            // message stays visible before the process exits.
                            Console.ReadLine();
                            return;

                        }

                        // Le mot de passe n'est pas valide
                        if (!user.isPasswordValid(psswd))
                        {

                            Console.WriteLine(string.Format(ressourcesManager.GetRessource("SecurityManager.Profile.WrongPassword"), login));
                            Environment.ExitCode = ERROR_INVALID_PASSWORD;
                            Console.ReadLine();
                            return;

                        }


                    }
                    else
                    {

                        // Le fichier d'authentification est introuvable.
                        Console.WriteLine(string.Format(ressourcesManager.GetRessource("SecurityManager.Messages.SecurityFileCorrupted"), profilesFilePath));
                        Environment.ExitCode = ERROR_MISSING_SECURITY_FILE;
                        Console.ReadLine();
                        return;


                    }

                }

                // Reached both after a successful credential check and when the check was skipped
                // for an independent scenario.
                Console.WriteLine("User {0} Logged succesfully.", login);

                // Exécution du scénario
                PaseoScenarioExecutor pse = new PaseoScenarioExecutor(command, login, psswd, IPAddress.Parse(ip), port);
                // Must be set before SendScenario, which writes it into the executor's trace file.
                pse.ResponseFilePath = destinationName;
                if (pse.SendScenario())
                    Console.WriteLine("SCENARIO SENT!!!");


            }
            catch (Exception ex)
            {
                // Only the message is printed, without a stack trace or an exit code.
                System.Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// Matches /S: followed by a file name; on no match filePath keeps its value, which lets
        /// Main call this for every argument.
        /// </summary>
        static public void ExtractSourceFileName(string expression, ref string filePath)
        {
            Regex rg = new Regex(string.Format("{0}{1}", PATTERN_SWITCH_S, PATTERN_FILENAME));
            Match matches = rg.Match(expression);

            if (matches.Success)
            {
                System.Text.RegularExpressions.Group groupMatches = matches.Groups["FileName"];
                // The group is not repeated in the pattern, so Captures[0] is its single capture.
                Capture captureMatches = groupMatches.Captures[0];
                filePath = captureMatches.ToString();

            }

        }

        /// <summary>
        /// Works like ExtractSourceFileName but for /D:, the response file path handed to the
        /// executor.
        /// </summary>
        static public void ExtractTargetFileName(string expression, ref string filePath)
        {
            Regex rg = new Regex(string.Format("{0}{1}", PATTERN_SWITCH_D, PATTERN_FILENAME));
            Match matches = rg.Match(expression);

            if (matches.Success)
            {
                System.Text.RegularExpressions.Group groupMatches = matches.Groups["FileName"];
                Capture captureMatches = groupMatches.Captures[0];
                filePath = captureMatches.ToString();

            }

        }

        /// <summary>
        /// Matches /L: and keeps the rest of the argument as the login; without a match the login
        /// is left unchanged.
        /// </summary>
        static public void ExtractLogin(string expression, ref string login)
        {
            Regex rg = new Regex(string.Format("{0}{1}", PATTERN_SWITCH_L, PATTERN_TEXT));
            Match matches = rg.Match(expression);

            if (matches.Success)
            {
                System.Text.RegularExpressions.Group groupMatches = matches.Groups["Text"];
                Capture captureMatches = groupMatches.Captures[0];
                login = captureMatches.ToString();

            }

        }

        /// <summary>
        /// The password is taken verbatim, spaces included, as everything after /P:.
        /// </summary>
        static public void ExtractPassword(string expression, ref string password)
        {
            Regex rg = new Regex(string.Format("{0}{1}", PATTERN_SWITCH_P, PATTERN_TEXT));
            Match matches = rg.Match(expression);

            if (matches.Success)
            {
                System.Text.RegularExpressions.Group groupMatches = matches.Groups["Text"];
                Capture captureMatches = groupMatches.Captures[0];
                password = captureMatches.ToString();

            }

        }

        static public void ExtractIPEndPoint(string expression, ref string ip, ref int port)
        {
            Regex rg = new Regex(string.Format("{0}{1}{2}", PATTERN_SWITCH_T, PATTERN_IP, PATTERN_PORT));
            Match matches = rg.Match(expression);

            if (matches.Success)
            {
                System.Text.RegularExpressions.Group groupMatchesIP = matches.Groups["IP"];
                System.Text.RegularExpressions.Group groupMatchesPort = matches.Groups["Port"];

                Capture captureMatchIP = groupMatchesIP.Captures[0];
                Capture captureMatchPort = groupMatchesPort.Captures[0];

                ip = captureMatchIP.ToString();
                port = Convert.ToInt32(captureMatchPort.ToString());

            }

        }
        /// <summary>
        /// Ends with ReadLine, so every early exit that shows help waits for Enter before
        /// returning.
        /// </summary>
        static public void ShowHelp()
        {
            Console.WriteLine("Commutateurs:");
            Console.WriteLine("=============");
            Console.WriteLine("/S:[Nom de fichier.xml]  Nom du fichier de commande XML ");
            Console.WriteLine("/D:[Nom de fichier.xml]  Nom du fichier dans lequel sera envoyé la réponse après exécution.");
            Console.WriteLine("/L:[Login utilisateur]   Login référencé dans le fichier de sécurité");
            Console.WriteLine("/P:[Mot de passe]        Mot de passe associé au login");
            Console.WriteLine("/T:[IP,port]             Adresse IP de la machine cible suivi du port ex: 10.1.0.10,8888");
            Console.WriteLine("Appuyez sur une touche pour sortir.");
            Console.ReadLine();
        }
        #endregion

        #endregion
    }
}
