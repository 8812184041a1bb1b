/*
 * Drives a loaded wrapper type by reflection to run a treatment, read its status and gather its
 * log, choosing member names and arguments from the inherited Technology value. Each call gets its
 * object from GetInstance with the scenario and treatment identifiers. Calls that name the same
 * non-empty pair therefore reach the same cached instance, which also holds what the base
 * SetParams set. For Legacy wrappers the log is read from the registry and then removed, instead
 * of being asked of the instance.
 */
using System;
using System.Reflection;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.RegistryOps;

namespace Mitanor.MelnoRen.PaseoWrappers
{
    public class RuntimeWrapper : Wrapper
    {
        public RuntimeWrapper()
        { }

        public RuntimeWrapper(Assembly assembly, Type type) : base(assembly, type)
        {
            
        }

        /// <summary>
        /// DotNet wrappers get a parameterless Execute call, and Legacy wrappers get RunT with the
        /// single integer argument 1; other technologies do nothing. Any exception, including one
        /// thrown inside the invoked member, is written to the console and swallowed, so Execute
        /// returns normally either way.
        /// </summary>
        public void Execute(string scenarioID, string treatmentName)
        {
            try
            {
                object[] parms = null;
                switch (Technology)
                {
                    case Technology.DotNet:
                        {
                            WrapperType.InvokeMember("Execute",
                                BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                                null,
                                GetInstance(scenarioID, treatmentName),
                                parms);
                            break;
                        }
                    case Technology.Legacy:
                        {
                            parms = new object[] { 1 };
                            WrapperType.InvokeMember("RunT",
                                BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                                null,
                                GetInstance(scenarioID, treatmentName),
                                parms);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Resume performs the same invocation as Execute, on the same cached instance.
        /// </summary>
        public void Resume(string scenarioID, string treatmentName)
        {
			Execute(scenarioID, treatmentName);
        }

        /// <summary>
        /// Unlike Execute, this method catches no exceptions, so reflection errors reach the
        /// caller.
        /// </summary>
        public PaseoStatus GetStatus(string scenarioID, string treatmentName)
        {
            object[] parms = null;

            switch (Technology)
            {
                case Technology.DotNet:
                    {
                        // The DotNet member's result is cast directly, so that member must return
                        // a PaseoStatus.
                        return (PaseoStatus)this.WrapperType.InvokeMember("GetStatus",
                            BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                            null,
                            GetInstance(scenarioID, treatmentName),
                            parms);
                    }
                case Technology.Legacy:
                    {
                        // Legacy wrappers report a code whose text is mapped below. Both "0" and
                        // "4" map to Standby, and any unlisted code, e.g. "7", becomes Error.
                        string status = WrapperType.InvokeMember("GetStatus",
                            BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                            null,
                            GetInstance(scenarioID, treatmentName),
                            parms).ToString();

                        switch (status)
                        {
                            case "0":
                                return PaseoStatus.Standby;
                            case "1":
                                return PaseoStatus.Running;
                            case "2":
                                return PaseoStatus.Complete;
                            case "3":
                                return PaseoStatus.Error;
                            case "4":
                                return PaseoStatus.Standby;
                            default:
                                return PaseoStatus.Error;
                        }
                    }
                // Java and any other technology are not invoked; they write a message to the
                // console and report Error.
                case Technology.Java:
                    {
                        Console.WriteLine("Erreur d'initialisation de l'instance d'invocation COM+");
                        return PaseoStatus.Error;
                    }
                default :
                    {
                        Console.WriteLine("Erreur d'initialisation de l'instance d'invocation COM+");
                        return PaseoStatus.Error;
                    }
            }
        }

        /// <summary>
        /// DotNet wrappers return the Log object themselves. Java yields null, as does any
        /// technology without a case.
        /// </summary>
        public Log GetLog(string scenarioID, string treatmentName)
        {
            switch (Technology)
            {
                case Technology.DotNet:
                    {
                        object log = WrapperType.InvokeMember("GetLog",
                            BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                            null,
                            GetInstance(scenarioID, treatmentName),
                            null);
                        return (Log)log;

                    }
                case Technology.Java:
                    {
                        return null;
                    }
                case Technology.Legacy :
                    {
                        // The Legacy log is rebuilt from registry values under the Scenarios key.
                        // For example, scenario "S1" and treatment "T1" give the path
                        // "S1\Taches\T1\Logs", whose subkeys may each hold Errors and Informations
                        // subkeys.
                        RegistryManager manager = new RegistryManager();

                        Console.WriteLine("Récupération de " + treatmentName + " a " + DateTime.Now.ToLongTimeString());

                        Log log = new Log();
                        // EndExecution is stamped with the time of retrieval, not read from the
                        // registry.
                        log.EndExecution = DateTime.Now;
                        string allLogsPath = String.Format(@"{0}\Taches\{1}\Logs", scenarioID, treatmentName);
                        // The loop returns inside its first pass, so each call reads and deletes
                        // only the first subkey listed. With no subkeys, an empty Log is returned.
                        foreach (string pursuit in manager.GetKeyNames(PaseoKeys.Scenarios, allLogsPath))
                        {
                            string errPath = allLogsPath + @"\" + pursuit + @"\Errors";
                            string infPath = allLogsPath + @"\" + pursuit + @"\Informations";
                            // A missing Errors or Informations key is only reported on the
                            // console; the other key is still read.
                            if (manager.OpenKey(errPath, PaseoKeys.Scenarios, false) != null)
                            {
                                Console.WriteLine("Il y a des erreurs dans la LOG!!");
                                foreach (string valueName in manager.GetValues(PaseoKeys.Scenarios, errPath))
                                {
                                    Console.WriteLine("\tEn cours : " + valueName);
                                    string value = manager.GetStringValue(errPath, valueName, PaseoKeys.Scenarios);
                                    // Each registry value under the key becomes one entry, in the
                                    // order that GetValues lists them.
                                    log.Errors.Add(new Error(value));
                                    Console.WriteLine("\tLigne Log récupérée : " + value);
                                }
                            }
                            else
                            {
                                Console.WriteLine("PAS DE CLE ERREUR : " + errPath);
                            }
                            if (manager.OpenKey(infPath, PaseoKeys.Scenarios, false) != null)
                            {
                                Console.WriteLine("Il y a des informations dans la LOG!!");
                                foreach (string valueName in manager.GetValues(PaseoKeys.Scenarios, infPath))
                                {
                                    Console.WriteLine("\tEn cours : " + valueName);
                                    string value = manager.GetStringValue(infPath, valueName, PaseoKeys.Scenarios);
                                    log.Informations.Add(new Information(value));
                                    Console.WriteLine("\tLigne Log récupérée : " + value);
                                }
                            }
                            else
                            {
                                Console.WriteLine("PAS DE CLE INFOS : " + infPath);
                            }
                            //Phase de nettoyage !
                            manager.DeleteSubKey(
                                PaseoKeys.Scenarios,
                                allLogsPath + @"\" + pursuit,
                                true);

                            // The subkey has already been deleted, so a later call does not return
                            // the same lines; any next subkey is left for that call.
                            return log;
                        }
                        return log;
                    }
                default :
                    return null;
            }
        }
    }
}
