/*
 * Maps an application tree under HKEY_LOCAL_MACHINE\SOFTWARE\PASEO, with the subkeys Scenarios,
 * Variables, User and Configuration, onto scenario, treatment, property and variable objects, and
 * writes those objects back. The constructor opens or creates every root key once and keeps the
 * handles in fields; almost every instance method then picks one of those handles through a
 * PaseoKeys switch. Treatments sit under Scenarios\<scenario>\Taches\<treatment>. Values in nested
 * subkeys become properties named "sub\value", and WriteTreatmentToRegistry splits them at the
 * last backslash to write them back, so reads and writes round-trip. Renames are built from a copy
 * of the key tree (CopyPaseoKey) followed by a recursive delete of the old key.
 */
using System;

using Mitanor.MelnoRen.Exceptions;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.Cryptography;

using System.Collections;
using System.Resources;
using System.Globalization;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Mitanor.MelnoRen.RegistryOps
{
    /// <summary>
    /// Class to manage the Microsoft Windows Registry
    /// 
    /// </summary>
    public class RegistryManager : IDisposable
    {
        /// <summary>
        /// Returned by ExtractValue instead of a value when the requested subkey does not exist.
        /// GetStringValue passes this text on as is, and GetIntValue turns it into -1 because it
        /// cannot be parsed as a number.
        /// </summary>
        public const string ERROR_KEY_NOT_FOUND = "Clé de registre non trouvé";
        /// <summary>
        /// Has a backslash on both sides so it can be placed directly between a scenario name and a
        /// treatment name: "S1" + this + "T1" gives "S1\Taches\T1" relative to ScenariosKey.
        /// </summary>
        public const string SCENARIO_TASKS_KEY = "\\Taches\\";

        //manage local machine key 
        private RegistryKey HKLM, HKSoftware;
        //manage paseo keys 
        private RegistryKey PaseoKey, ScenariosKey, UsersKey, ConfigurationKey, VariablesKey;

        /// <summary>
        /// Stays null when Configuration has no PaseoParamsFilePath value. Otherwise it holds the
        /// stored path with one %NAME% environment reference expanded.
        /// </summary>
        private string ParamsFilePath;

        /// <summary>
        /// Set only in the constructor from the Configuration value "Edition". A missing value
        /// gives 0, and an unparsable or negative value is clamped to 0 before the cast.
        /// </summary>
        PaseoEditions productEdition;
        PaseoSubEditions productSubEdition;

        public string PaseoParamsFilePath
        {
            get { return this.ParamsFilePath; }
        }

        public PaseoEditions ProductEdition
        {
            get { return productEdition; }
        }

        public PaseoSubEditions ProductSubEdition
        {
            get { return productSubEdition; }
        }


        /// <summary>
        /// Opening SOFTWARE as writable means the process needs write access to HKLM\SOFTWARE,
        /// otherwise construction throws. CreateSubKey opens each PASEO key if it exists and
        /// creates it if not, so a first run builds the empty tree.
        /// </summary>
        public RegistryManager()
        {
            //open registry
            HKLM = Registry.LocalMachine;
            // The key fields must all be assigned before the GetValue and GetIntValue calls below,
            // because ExtractValue reads through ConfigurationKey.
            HKSoftware = HKLM.OpenSubKey("SOFTWARE", true);
            PaseoKey = HKSoftware.CreateSubKey("PASEO");
            ScenariosKey = PaseoKey.CreateSubKey("Scenarios");
            VariablesKey = PaseoKey.CreateSubKey("Variables");
            UsersKey = PaseoKey.CreateSubKey("User");
            ConfigurationKey = PaseoKey.CreateSubKey("Configuration");

            // An empty subkey name targets the Configuration key itself. If the value is absent,
            // GetValue returns null and the path field is left null.
            string ppPath = (string)this.GetValue("", "PaseoParamsFilePath", PaseoKeys.Configuration);

            if (ppPath != null)
            {
                this.ParamsFilePath = this.ConvertEnvironnementVariables(ppPath);
            }


            // A missing value reaches Convert.ToInt32 as null and gives 0. A non-numeric string
            // makes GetIntValue return -1, which the check below turns into 0. So a stored 3
            // becomes edition 3, a stored "abc" becomes 0, and a stored -5 becomes 0.
            int edition = this.GetIntValue(String.Empty, "Edition", PaseoKeys.Configuration);
            if (edition < 0)
            {
                edition = 0;
            }
            this.productEdition = (PaseoEditions)edition;


            // Same rules as Edition: missing gives 0, while unparsable or negative values are
            // clamped to 0.
            int subEdition = this.GetIntValue(String.Empty, "SubEdition", PaseoKeys.Configuration);
            if (subEdition < 0)
            {
                subEdition = 0;
            }

            this.productSubEdition = (PaseoSubEditions)subEdition;
        }

        /// <summary>
        /// Works without an instance. It opens its own handles, creates PASEO\Configuration if
        /// absent, and returns the raw stored text. Unlike the constructor it does not expand
        /// %NAME% references, and it returns an empty string instead of null when the value is
        /// missing.
        /// </summary>
        public static string GetParameterFilePath()
        {
            string paseoHome;

            RegistryKey regHKLMLocMachine = Registry.LocalMachine;

            RegistryKey regHKLMRootSoftware = regHKLMLocMachine.OpenSubKey("SOFTWARE", true);
            RegistryKey regPaseoKey = regHKLMRootSoftware.CreateSubKey("PASEO");
            RegistryKey regConfigurationKey = regPaseoKey.CreateSubKey("Configuration");

            // Any registry value type is accepted here. ToString below turns it into text.
            object filePath = regConfigurationKey.GetValue("PaseoParamsFilePath");

            if (filePath != null)
            {
                paseoHome = filePath.ToString();
            }
            else
            {
                paseoHome = String.Empty;
            }

            return paseoHome;
        }

        /// <summary>
        /// Same lookup pattern as GetParameterFilePath but for the PaseoHome value. It returns
        /// String.Empty when the value is not set.
        /// </summary>
        public static string GetPaseoHome()
        {
            string paseoHome;

            //open registry
            RegistryKey regHKLMLocMachine = Registry.LocalMachine;

            RegistryKey regHKLMRootSoftware = regHKLMLocMachine.OpenSubKey("SOFTWARE", true);
            RegistryKey regPaseoKey = regHKLMRootSoftware.CreateSubKey("PASEO");
            RegistryKey regConfigurationKey = regPaseoKey.CreateSubKey("Configuration");

            object paseoHomeReg = regConfigurationKey.GetValue("PaseoHome");

            if (paseoHomeReg != null)
            {
                paseoHome = paseoHomeReg.ToString();
            }
            else
            {
                paseoHome = String.Empty;
            }

            return paseoHome;
        }

        public static void WriteScenarioToRegistry(string identifier, Scenario scenarioObject)
        {
        }
        #region ROOT KEYS MANAGEMENT

        /// <summary>
        /// Removes every subkey under Scenarios, User and Variables, so all scenarios, treatments,
        /// users and variables are gone. Configuration is left untouched, and so are values stored
        /// directly on the three cleared keys.
        /// </summary>
        public void CleanPaseoKeys()
        {
            RegistryKey[] keyArray;

            keyArray = new RegistryKey[] { ScenariosKey, UsersKey, VariablesKey };

            foreach (RegistryKey key in keyArray)
            {
                // The name list is taken before any deletion, so removing subkeys while looping
                // does not change the array being enumerated.
                string[] subkeys = key.GetSubKeyNames();
                foreach (string subkeyname in subkeys)
                {
                    key.DeleteSubKeyTree(subkeyname);
                }
            }
        }
        #endregion

        /// <summary>
        /// Remplit le bean Scenario et ses traitements depuis le registre
        /// </summary>
        /// <param name="scenarioName"></param>
        public Scenario GetScenario(string scenarioName)
        {
            // Returns null rather than throwing on any failure, for example when the scenario or
            // its Taches key is missing: OpenSubKey then yields null and the next call throws, and
            // the catch blocks turn that into null.
            Scenario sc = null;
            TreatmentCollection scenarioTreatments = null;
            RegistryKey scenarioKey, taskRoot;

            string subKeyPath;

            try
            {
                ArrayList taskSubKeys = new ArrayList();

                sc = new Scenario();
                sc.Name = scenarioName;
                scenarioTreatments = new TreatmentCollection();


                // Variables are loaded from the separate Variables\<scenario> tree, not from under
                // the scenario key.
                scenarioKey = ScenariosKey.OpenSubKey(scenarioName);
                sc.Variables = this.GetVariables(scenarioName);
                taskRoot = scenarioKey.OpenSubKey("Taches");

                // Each subkey of Taches becomes one Treatment. Its values and those of its nested
                // subkeys are gathered into one flat property list.
                foreach (string tachesNames in taskRoot.GetSubKeyNames())
                {
                    Treatment t = new Treatment();
                    t.Name = tachesNames;
                    PropertyCollection treatmentProperties = new PropertyCollection();


                    RegistryKey t1List = taskRoot.OpenSubKey(tachesNames);
                    taskSubKeys = new ArrayList();

                    // Values stored directly on the treatment key keep their plain names. Values
                    // in nested keys are added below with their relative path as a prefix.
                    treatmentProperties.AddRange(this.CollectTreatmentProperties(t1List));

                    ExtractSubKeys(t1List, ref taskSubKeys);

                    foreach (string taskSubKey in taskSubKeys)
                    {
                        // Finds where the path below the treatment starts inside the full key
                        // name. For "...\Taches\T1\Opt\Sub", IndexOf gives the backslash before
                        // "T1"; adding the name length 2 and 1 lands on the backslash after "T1",
                        // and the Substring that starts one further yields "Opt\Sub".
                        int subKeyNameIndex = taskSubKey.IndexOf("\\" + tachesNames + "\\") + tachesNames.Length + 1;
                        subKeyPath = taskSubKey.Substring(subKeyNameIndex + 1, taskSubKey.Length - (subKeyNameIndex + 1));

                        // Nested paths are always collected, even below the excluded names. For
                        // example "Action\X" is kept, because only direct children are filtered by
                        // the switch.
                        if (subKeyPath.IndexOf("\\") != -1)
                        {
                            treatmentProperties.AddRange(this.CollectTreatmentProperties(t1List, subKeyPath));
                        }
                        else
                        {
                            // do not add the not generic properties
                            switch (subKeyPath.ToLower())
                            {
                                // Direct children with these names are compared in lower case and
                                // skipped, so "Action" and "ACTION" are both left out of the
                                // generic list.
                                case "action":
                                case "fonctions":
                                case "arguments":
                                case "commande":
                                    break;
                                default:
                                    treatmentProperties.AddRange(this.CollectTreatmentProperties(t1List, subKeyPath));
                                    break;
                            }
                        }
                    }


                    t.Properties = treatmentProperties;
                    scenarioTreatments.Add(t);
                }
                sc.Treatments = scenarioTreatments;
            }
            catch (PaseoException pEx)
            {
                // Errors are only written to the console. Callers get null and must check for it.
                Console.WriteLine(pEx.Message);
                return null;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
            return sc;
        }

        #region GET DATA FROM REGISTRY METHODS
        /// <summary>
        /// With recurse false, only the values directly on the treatment key are returned. With
        /// recurse true, values of nested subkeys are also collected, named by their path relative
        /// to the treatment, and filtered exactly as in GetScenario.
        /// </summary>
        public PropertyCollection CollectTreatmentProperties(string scenarioName, string treatmentName, bool recurse)
        {
            if (!recurse)
            {
                return new PropertyCollection(this.CollectTreatmentProperties(scenarioName, treatmentName));
            }


            // Each step uses OpenSubKey, which returns null for a missing key, so an unknown
            // scenario or treatment makes the next call throw a NullReferenceException to the
            // caller.
            RegistryKey scenarioKey = ScenariosKey.OpenSubKey(scenarioName);
            RegistryKey taskRoot = scenarioKey.OpenSubKey("Taches");
            RegistryKey treatmentRoot = taskRoot.OpenSubKey(treatmentName);

            PropertyCollection properties = new PropertyCollection();

            string subKeyPath;

            ArrayList taskSubKeys = new ArrayList();



            // Uses the two-string overload, which reopens the same treatment key from the scenario
            // root.
            properties.AddRange(this.CollectTreatmentProperties(scenarioName, treatmentName));

            ExtractSubKeys(treatmentRoot, ref taskSubKeys);

            foreach (string taskSubKey in taskSubKeys)
            {
                // Same offset arithmetic as in GetScenario: the result is the subkey path after
                // "\<treatmentName>\", for example "Opt\Sub".
                int subKeyNameIndex = taskSubKey.IndexOf("\\" + treatmentName + "\\") + treatmentName.Length + 1;
                subKeyPath = taskSubKey.Substring(subKeyNameIndex + 1, taskSubKey.Length - (subKeyNameIndex + 1));

                if (subKeyPath.IndexOf("\\") != -1)
                {
                    properties.AddRange(this.CollectTreatmentProperties(treatmentRoot, subKeyPath));
                }
                else
                {
                    // do not add the not generic properties
                    switch (subKeyPath.ToLower())
                    {
                        case "action":
                        case "fonctions":
                        case "arguments":
                        case "commande":
                            break;
                        default:
                            properties.AddRange(this.CollectTreatmentProperties(treatmentRoot, subKeyPath));
                            break;
                    }
                }
            }

            return properties;
        }

        /// <summary>
        /// Resolves Scenarios\&lt;scenario&gt;\Taches\&lt;treatment&gt; and returns only the values
        /// stored directly on that key.
        /// </summary>
        public Property[] CollectTreatmentProperties(string scenarioName, string treatmentName)
        {


            RegistryKey scenarioKey = ScenariosKey.OpenSubKey(scenarioName);
            RegistryKey taskRoot = scenarioKey.OpenSubKey("Taches");
            RegistryKey treatmentRoot = taskRoot.OpenSubKey(treatmentName);

            return this.CollectTreatmentProperties(treatmentRoot);
        }

        /// <summary>
        /// Reads one nested subkey of a treatment. The returned property names carry the subkey
        /// path as a prefix.
        /// </summary>
        public Property[] CollectTreatmentProperties(string scenarioName, string treatmentName, string treatmentSubKey)
        {


            RegistryKey scenarioKey = ScenariosKey.OpenSubKey(scenarioName);
            RegistryKey taskRoot = scenarioKey.OpenSubKey("Taches");
            RegistryKey treatmentRoot = taskRoot.OpenSubKey(treatmentName);

            return CollectTreatmentProperties(treatmentRoot, treatmentSubKey);
        }

        /// <summary>
        /// Builds one Property per value on the key. The type comes from GetPaseoType and the value
        /// is stored as its ToString text, so DWORD values become Numeric properties holding
        /// decimal text.
        /// </summary>
        public Property[] CollectTreatmentProperties(RegistryKey treatmentKey)
        {
            ArrayList list = new ArrayList();

            foreach (string propertyName in treatmentKey.GetValueNames())
            {
                object propertyValue = treatmentKey.GetValue(propertyName);
                // Registry DWORD values come back as Int32 and map to Numeric. Every other
                // registry type maps to Text.
                PaseoCustomType propertyType = this.GetPaseoType(propertyValue);

                Property obj = new Property(propertyName, propertyValue.ToString(), propertyType);

                list.Add(obj);
            }

            Property[] treatmentPropertiesArray = new Property[list.Count];
            list.CopyTo(treatmentPropertiesArray);

            return treatmentPropertiesArray;
        }

        /// <summary>
        /// Prefixing with the subkey path keeps nested properties apart from top-level ones. Value
        /// "Timeout" under subkey "Opt" becomes "Opt\Timeout", which WriteTreatmentToRegistry later
        /// splits back into subkey "Opt" and value "Timeout".
        /// </summary>
        public Property[] CollectTreatmentProperties(RegistryKey treatmentKey, string treatmentSubKey)
        {
            // OpenSubKey returns null for a missing subkey, and enumerating its value names then
            // throws.
            RegistryKey taskList = treatmentKey.OpenSubKey(treatmentSubKey);

            ArrayList list = new ArrayList();
            foreach (string propertyName in taskList.GetValueNames())
            {
                object propertyValue = taskList.GetValue(propertyName);
                PaseoCustomType propertyType = this.GetPaseoType(propertyValue);

                Property obj = new Property(treatmentSubKey + "\\" + propertyName, propertyValue.ToString(), propertyType);

                list.Add(obj);
            }

            Property[] treatmentPropertiesArray = new Property[list.Count];
            list.CopyTo(treatmentPropertiesArray);

            return treatmentPropertiesArray;
        }

        /// <summary>
        /// Get scenario parameters
        /// </summary>
        /// <param name="scenarioName"></param>
        /// <returns></returns>
        public PropertyCollection CollectScenarioProperties(string scenarioName)
        {
            // Only the values stored directly on the scenario key are read. Treatments and
            // variables in subtrees are not included.
            RegistryKey scenarioKey = ScenariosKey.OpenSubKey(scenarioName);

            PropertyCollection scenarioProperties = new PropertyCollection();

            foreach (string propertyName in scenarioKey.GetValueNames())
            {
                object propertyValue = scenarioKey.GetValue(propertyName);
                PaseoCustomType propertyType = this.GetPaseoType(propertyValue);


                Property p = new Property(propertyName, propertyValue.ToString(), propertyType);

                scenarioProperties.Add(p);
            }

            return scenarioProperties;
        }

        /// <summary>
        /// Returns every variable of the scenario whatever its type, and an empty collection when
        /// the scenario has no Variables subkey.
        /// </summary>
        public VariableCollection GetVariables(string scenarioName)
        {
            return this.GetVariablesByType(scenarioName, PaseoCustomType.All);
        }

        /// <summary>
        /// The name comparison ignores case through ToLower, and the first match wins. The whole
        /// variable set is reloaded on each call. Returns null if no name matches.
        /// </summary>
        public Variable GetVariable(string scenarioName, string variableName)
        {
            VariableCollection vars = this.GetVariables(scenarioName);

            foreach (Variable v in vars)
            {
                if (v.Name.ToLower() == variableName.ToLower())
                {
                    return v;
                }
            }

            return null;
        }

        public VariableCollection GetVariablesByType(string scenarioName, PaseoCustomType type)
        {
            // An empty or null scenario name would address the whole Variables key, so it is
            // rejected before any registry access.
            if (scenarioName == String.Empty || scenarioName == null)
            {
                throw new ApplicationException("The scenario identifier is empty or null in 'WriteVariableToRegistry()' function.");
            }

            // Each subkey of Variables\<scenario> is one variable, with values Value, Type, Scope,
            // ReadOnly and Description.
            RegistryKey scenarioVariablesKey = VariablesKey.OpenSubKey(scenarioName);

            VariableCollection vc = new VariableCollection();

            if (scenarioVariablesKey != null)
            {
                foreach (string varName in scenarioVariablesKey.GetSubKeyNames())
                {
                    RegistryKey SubKey = scenarioVariablesKey.OpenSubKey(varName);

                    // A missing Value reads as an empty string.
                    string value = SubKey.GetValue("Value", "").ToString();

                    // WriteVariableToRegistry stores Type as an integer. GetValue then returns
                    // Int32, its text such as "1" is numeric, and Enum.Parse converts numeric text
                    // to the enum member with that underlying value. A missing Type gives an empty
                    // string, which Enum.Parse rejects with an exception that is not caught here.
                    PaseoCustomType varType = (PaseoCustomType)Enum.Parse(typeof(PaseoCustomType), SubKey.GetValue("Type", "").ToString(), true);
                    // Scope falls back to "Scenario" when absent. Unlike Type, the parse is
                    // case-sensitive, which matches the enum names written by Scope.ToString().
                    PaseoScope scope = (PaseoScope)Enum.Parse(typeof(PaseoScope), SubKey.GetValue("Scope", "Scenario").ToString());
                    // The writer stores "true" or "false", and Convert.ToBoolean accepts them in
                    // any letter case. A missing value is passed as null, which converts to false.
                    Boolean readOnly = Convert.ToBoolean(SubKey.GetValue("ReadOnly"));
                    string descString = String.Empty;
                    object descObj = SubKey.GetValue("Description");
                    if (descObj != null)
                        descString = SubKey.GetValue("Description").ToString();

                    // Every variable is parsed before this filter, so a malformed Type or Scope
                    // aborts the call even when that variable would not be returned.
                    if (varType == type || type == PaseoCustomType.All)
                    {
                        Variable v = new Variable(varName, value, varType, scope);
                        v.ReadOnly = readOnly;
                        v.Description = descString;
                        #region Traitement Donnees
                        switch (varType)
                        {
                            case PaseoCustomType.Text:
                                break;
                            case PaseoCustomType.Numeric:
                                // the value can be converted in double
                                try
                                {
                                    // Normalises numbers to invariant text. A stored "3,5" read
                                    // under a culture with a comma decimal separator becomes 3.5
                                    // and is returned as "3.5". Text that cannot be parsed is
                                    // replaced by "0".
                                    v.Value = Convert.ToDouble(value).ToString(CultureInfo.InvariantCulture);
                                }
                                // the value cannot be converted in double : the value is a malformed string
                                // we affect 0
                                catch (FormatException e)
                                {
                                    Console.WriteLine(e.Message);
                                    v.Value = "0";
                                }
                                break;
                            case PaseoCustomType.Password:
                                // The stored text is passed through
                                // CryptographyManager.CryptPassword before it is handed to the
                                // caller. The write path applies DecryptPassword, so the two
                                // directions mirror each other.
                                v.Value = CryptographyManager.CryptPassword(value);
                                break;
                            case PaseoCustomType.Date:
                                try
                                {
                                    // Dates are kept as numbers. Stored "45123,5" under a
                                    // comma-decimal culture comes back as "45123.5", and text that
                                    // is not a number is returned unchanged.
                                    v.Value = Convert.ToDouble(value).ToString(CultureInfo.InvariantCulture);
                                }
                                catch (Exception)
                                {
                                    v.Value = value;
                                }
                                break;
                            case PaseoCustomType.System:
                            default:
                                break;
                        }
                        #endregion

                        vc.Add(v);
                    }
                }

                return vc;
            }
            else
            {
                // A scenario that never had variables yields an empty collection, not null.
                return new VariableCollection();
            }
        }

        /// <summary>
        /// Get the Paseo type from the object type
        /// </summary>
        /// <param name="obj">The object to test</param>
        /// <returns>Returns the Paseo type</returns>
        private PaseoCustomType GetPaseoType(object obj)
        {
            // Only an exact Int32 counts as Numeric. A long from a QWORD value, or a numeric
            // string, is reported as Text.
            if (obj.GetType() == typeof(System.Int32))
            {
                return PaseoCustomType.Numeric;
            }
            else
            {
                return PaseoCustomType.Text;
            }
        }

        /// <summary>
        /// Appends the full names of all descendant keys in depth-first pre-order: each key comes
        /// before its children. Names start with "HKEY_LOCAL_MACHINE\...", since RegistryKey.Name
        /// holds the full path, so callers strip prefixes to get relative paths.
        /// </summary>
        private void ExtractSubKeys(RegistryKey SubKey, ref ArrayList CollectedSubKeys)
        {
            RegistryKey rKey;

            foreach (string taskKey in SubKey.GetSubKeyNames())
            {
                // A parent is listed before its children, so a copy that walks this list in order
                // meets every parent key before the keys under it.
                CollectedSubKeys.Add(SubKey.Name + "\\" + taskKey);

                // The recursion opens each child with write access. For a tree Opt\Sub the list
                // receives "...\Opt" and then "...\Opt\Sub".
                rKey = SubKey.OpenSubKey(taskKey, true);

                this.ExtractSubKeys(rKey, ref CollectedSubKeys);
            }
        }

        /// <summary>
        /// Strips "&lt;root full name&gt;\&lt;scenario&gt;\" to leave a path relative to that
        /// scenario's key. For example "HKEY_LOCAL_MACHINE\SOFTWARE\PASEO\Scenarios\S1\Taches\T1"
        /// becomes "Taches\T1". If the prefix is not present, the text is returned unchanged.
        /// </summary>
        private string ClearKeyFromRoot(RegistryKey root, string ScenarioName, string ValueToClean)
        {
            return ValueToClean.Replace(root.Name + "\\" + ScenarioName + "\\", string.Empty);
        }

        #endregion
        #region COPY DATA METHODS
        /// <summary>
        /// Two-name form for scenario and variable copies, where no treatment names are needed.
        /// </summary>
        public void CopyPaseoKey(PaseoCopyType type, string sourceScenarionName, string destinationScenarionName)
        {
            this.CopyPaseoKey(type, sourceScenarionName, destinationScenarionName, null, null);
        }

        /// <summary>
        /// Copies the values and the whole subtree of one key to a destination that is created if
        /// missing. Values already present at the destination are overwritten, and values found
        /// only at the destination are kept. Nothing is copied when the source cannot be found.
        /// </summary>
        public void CopyPaseoKey(PaseoCopyType type, string sourceScenarionName, string destinationScenarionName, string sourceProcessName, string destinationProcessName)
        {
            RegistryKey sp = null, dp = null;
            string[] scenarioNames;
            // Scenario and treatment copies first check that the source scenario exists. The
            // comparison is exact and case-sensitive. For a type with no case in the switch below,
            // sp and dp stay null and nothing is copied.
            if (type != PaseoCopyType.Variable)
            {
                //dans le cas d'une copie de variable l'action est differente
                scenarioNames = this.GetKeyNames(PaseoKeys.Scenarios);
                foreach (string name in scenarioNames)
                {
                    if (name == sourceScenarionName)
                    {
                        switch (type)
                        {
                            case PaseoCopyType.Process:
                                // Source and destination are the treatment keys themselves, for
                                // example S1\Taches\Old to S1\Taches\New when renaming within one
                                // scenario.
                                sp = ScenariosKey.OpenSubKey(sourceScenarionName + RegistryManager.SCENARIO_TASKS_KEY + sourceProcessName, false);
                                dp = ScenariosKey.CreateSubKey(destinationScenarionName + RegistryManager.SCENARIO_TASKS_KEY + destinationProcessName);
                                break;
                            case PaseoCopyType.Scenario:
                                sp = ScenariosKey.OpenSubKey(sourceScenarionName, false);
                                dp = ScenariosKey.CreateSubKey(destinationScenarionName);
                                break;
                        }
                        break;
                    }
                }
            }
            else
            {
                sp = VariablesKey.OpenSubKey(sourceScenarionName, false);
                dp = VariablesKey.CreateSubKey(destinationScenarionName);
            }

            //copy tree keys
            if (sp != null && dp != null)
            {
                //extract data
                foreach (string key in sp.GetValueNames())
                {
                    // Copies the values that sit directly on the source key. Subkeys are handled
                    // by the walk below.
                    dp.SetValue(key, sp.GetValue(key));
                }

                //copy registry sub keys
                ArrayList subKeys = new ArrayList();
                // The walk lists every descendant of sp once, parents before children.
                this.ExtractSubKeys(sp, ref subKeys);

                RegistryKey sourceSubKey, destinationSubKey;
                string cleanKeyName;

                foreach (string skey in subKeys)
                {
                    // Turns each full name into a path relative to sp. For a scenario copy
                    // "...\Scenarios\S1\Taches\T1" becomes "Taches\T1". For a treatment copy the
                    // next step also strips "Taches\T1\", so "...\S1\Taches\T1\Opt" becomes "Opt".
                    cleanKeyName = this.ClearKeyFromRoot(ScenariosKey, sourceScenarionName, skey);
                    switch (type)
                    {
                        case PaseoCopyType.Process:
                            cleanKeyName = cleanKeyName.Replace("Taches\\" + sourceProcessName + "\\", string.Empty);
                            break;
                        case PaseoCopyType.Variable:
                            // Variables live under VariablesKey, so the scenario prefix strip
                            // above has no effect on them. The path is recomputed against
                            // VariablesKey: "...\Variables\S1\Var1" becomes "Var1".
                            cleanKeyName = this.ClearKeyFromRoot(VariablesKey, sourceScenarionName, skey);
                            break;
                        case PaseoCopyType.Scenario:
                        case PaseoCopyType.All:
                            break;
                    }
                        // Opening relative to sp and creating relative to dp gives the same tree
                        // shape at the destination. CreateSubKey also creates any missing
                        // intermediate keys.
                        sourceSubKey = sp.OpenSubKey(cleanKeyName);
                        destinationSubKey = dp.CreateSubKey(cleanKeyName);

                    foreach (string val in sourceSubKey.GetValueNames())
                    {
                        destinationSubKey.SetValue(val, sourceSubKey.GetValue(val));
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Convert paseo variables into env variables
        /// </summary>
        /// <param name="data">String to convert</param>
        /// <returns></returns>
        public string ConvertEnvironnementVariables(string data)
        {
            // Falls back to the unchanged input whenever parsing fails, so callers always get a
            // string back.
            string parsedData = data;
            try
            {
                // Only one %NAME% reference is handled: everything between the first and the last
                // '%' is taken as one name. "%ProgramData%\app\p.ini" gives the name
                // "ProgramData". With two references, the span "A%\%B" is used as a single name.
                int digit = data.IndexOf('%');
                int lastDigit = data.LastIndexOf('%');
                if (digit != -1 && lastDigit != -1)
                {
                    // With a single '%', digit equals lastDigit. The second Substring then gets a
                    // length of -1 and throws ArgumentOutOfRangeException, and the catch returns
                    // the input unchanged.
                    string paseoVariable = data.Substring(digit, lastDigit - digit + 1);
                    string envVariable = data.Substring(digit + 1, lastDigit - digit - 1);

                    // An undefined variable gives null, and String.Replace with a null replacement
                    // removes the %NAME% text instead of leaving it in place.
                    string realPath = System.Environment.GetEnvironmentVariable(envVariable);
                    parsedData = data.Replace(paseoVariable, realPath);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception dans ConvertEnvironnementVariables(): {0}", e.Message);
            }
            return parsedData;
        }

        #region MANIPULATE KEYS METHODS

        /// <summary>
        /// Create a registry key, this has to be a subkey of the ousside 
        /// PASEO registry key
        /// </summary>
        /// <param name="NewKey">The new subkey name</param>
        /// <param name="ParentKey">The parent key of the subkey in Paseo registry</param>
        /// <returns></returns>
        public RegistryKey CreateKey(string NewKey, PaseoKeys ParentKey)
        {
            // Handles only Root, Scenarios, Configuration and User. Any other member, including
            // Variables, reaches the default branch and throws. CreateSubKey returns the existing
            // key when it is already present.
            switch (ParentKey)
            {
                case PaseoKeys.Root:
                    return PaseoKey.CreateSubKey(NewKey);
                case PaseoKeys.Scenarios:
                    return ScenariosKey.CreateSubKey(NewKey);
                case PaseoKeys.Configuration:
                    return ConfigurationKey.CreateSubKey(NewKey);
                case PaseoKeys.User:
                    return UsersKey.CreateSubKey(NewKey);
                default:
                    throw new Exception("La clé paseo fournie n'existe pas : " + ParentKey);
            }
        }

        /// <summary>
        /// Open a local machine registry key
        /// </summary>
        /// <param name="wantedKey">The key name</param>
        /// <param name="ParentKey">The parent key of the wanted key in Paseo registry</param>
        /// <returns></returns>
        public RegistryKey OpenKey(string wantedKey, PaseoKeys ParentKey)
        {
            // Opens with write access by default. The result is null when the key does not exist.
            return OpenKey(wantedKey, ParentKey, true);
        }

        /// <summary>
        /// Open a local machine registry key
        /// </summary>
        /// <param name="wantedKey">The key name</param>
        /// <param name="ParentKey">The parent key of the wanted key in Paseo registry</param>
        /// <returns></returns>
        public RegistryKey OpenKey(string wantedKey, PaseoKeys ParentKey, bool writable)
        {
            // Same parent mapping as CreateKey. Variables is not accepted here either, and the
            // caller receives null for a missing subkey.
            switch (ParentKey)
            {
                case PaseoKeys.Root:
                    return PaseoKey.OpenSubKey(wantedKey, writable);
                case PaseoKeys.Scenarios:
                    return ScenariosKey.OpenSubKey(wantedKey, writable);
                case PaseoKeys.Configuration:
                    return ConfigurationKey.OpenSubKey(wantedKey, writable);
                case PaseoKeys.User:
                    return UsersKey.OpenSubKey(wantedKey, writable);
                default:
                    throw new Exception("La clé paseo fournie n'existe pas : " + ParentKey);
            }
        }

        /// <summary>
        /// Get a Paseo key
        /// </summary>
        /// <param name="ParentKey">The paseo key</param>
        /// <returns></returns>
        public RegistryKey GetKey(PaseoKeys ParentKey)
        {
            // Returns the shared handle held by this instance. Disposing the manager closes it, so
            // callers must not close it themselves or use it after Dispose.
            switch (ParentKey)
            {
                case PaseoKeys.Root:
                    return this.PaseoKey;
                case PaseoKeys.Scenarios:
                    return this.ScenariosKey;
                case PaseoKeys.Configuration:
                    return this.ConfigurationKey;
                case PaseoKeys.User:
                    return this.UsersKey;
                default:
                    throw new Exception("La clé parent paseo fournie n'existe pas : " + ParentKey);

            }
        }

        /// <summary>
        /// Get the value of a registry key
        /// </summary>
        /// <param name="SubKey">The key in the registry</param>
        /// <param name="Value">The value name</param>
        /// <returns></returns>
        public object GetValue(string SubKey, string Value, PaseoKeys ParentKey)
        {
            // Returns the raw registry object: null when the value is missing, or the
            // ERROR_KEY_NOT_FOUND text when the subkey is missing.
            return this.ExtractValue(SubKey, Value, ParentKey);
        }

        /// <summary>
        /// Get the value of a registry key as a string
        /// </summary>
        /// <param name="SubKey">The registry subkey</param>
        /// <param name="Value">The value name</param>
        /// <param name="ParentKey">The Paseo parent key</param>
        /// <returns></returns>
        public string GetStringValue(string SubKey, string Value, PaseoKeys ParentKey)
        {
            // A missing value gives an empty string, because Convert.ToString of null is "". A
            // missing subkey gives the ERROR_KEY_NOT_FOUND text itself.
            return Convert.ToString(this.ExtractValue(SubKey, Value, ParentKey));
        }

        /// <summary>
        /// Get the value of a registry key as a date
        /// </summary>
        /// <param name="SubKey">The registry subkey</param>
        /// <param name="Value">The value name</param>
        /// <param name="ParentKey">The Paseo parent key</param>
        /// <returns></returns>
        public DateTime GetDateValue(string SubKey, string Value, PaseoKeys ParentKey)
        {
            // A missing value converts to DateTime.MinValue. A missing subkey passes the error
            // text to Convert.ToDateTime, which throws FormatException.
            return Convert.ToDateTime(this.ExtractValue(SubKey, Value, ParentKey));
        }

        /// <summary>
        /// Get an integer value if possible
        /// </summary>
        /// <param name="SubKey">The registry subkey</param>
        /// <param name="Value">The value name</param>
        /// <param name="ParentKey">The Paseo parent key</param>
        /// <returns></returns>
        public int GetIntValue(string SubKey, string Value, PaseoKeys ParentKey)
        {
            try
            {

                // A missing value converts to 0. A missing subkey or non-numeric text raises
                // FormatException, which is reported as -1, so -1 is ambiguous with a stored -1.
                // Values outside the Int32 range raise OverflowException, which is not caught.
                return Convert.ToInt32(this.ExtractValue(SubKey, Value, ParentKey));
            }
            catch (FormatException)
            {
                // The constructor relies on this sentinel to fall back to edition 0.
                return -1;
            }
        }

        /// <summary>
        /// Get an double value if possible
        /// </summary>
        /// <param name="SubKey">The registry subkey</param>
        /// <param name="Value">The value name</param>
        /// <param name="ParentKey">The Paseo parent key</param>
        /// <returns></returns>
        public double GetDoubleValue(string SubKey, string Value, PaseoKeys ParentKey)
        {
            return Convert.ToDouble(this.ExtractValue(SubKey, Value, ParentKey));
        }

        /// <summary>
        /// Central read used by all the typed getters. A missing subkey returns the
        /// ERROR_KEY_NOT_FOUND string instead of null, so callers can tell it apart from a missing
        /// value, which returns null.
        /// </summary>
        private object ExtractValue(string SubKey, string ValueToCheck, PaseoKeys ParentKey)
        {
            // Every branch below either assigns value or throws, so this placeholder object is
            // never returned.
            object value = new object();
            RegistryKey wantedSubKey;

            switch (ParentKey)
            {
                case PaseoKeys.Root:
                    // An empty SubKey opens the parent key itself, which is how the constructor
                    // reads values stored directly on Configuration.
                    wantedSubKey = PaseoKey.OpenSubKey(SubKey);
                    if (wantedSubKey != null)
                        value = wantedSubKey.GetValue(ValueToCheck);
                    else
                        value = RegistryManager.ERROR_KEY_NOT_FOUND;
                    break;
                case PaseoKeys.Scenarios:
                    wantedSubKey = ScenariosKey.OpenSubKey(SubKey);
                    if (wantedSubKey != null)
                        value = wantedSubKey.GetValue(ValueToCheck);
                    else
                        value = RegistryManager.ERROR_KEY_NOT_FOUND;
                    break;
                case PaseoKeys.Configuration:
                    wantedSubKey = ConfigurationKey.OpenSubKey(SubKey);
                    if (wantedSubKey != null)
                        value = wantedSubKey.GetValue(ValueToCheck);
                    else
                        value = RegistryManager.ERROR_KEY_NOT_FOUND;
                    break;
                case PaseoKeys.User:
                    wantedSubKey = UsersKey.OpenSubKey(SubKey);
                    if (wantedSubKey != null)
                        value = wantedSubKey.GetValue(ValueToCheck);
                    else
                        value = RegistryManager.ERROR_KEY_NOT_FOUND;
                    break;
                default:
                    throw new Exception("La clé parent paseo fournie n'existe pas : " + ParentKey);
            }

            return value;
        }

        /// <summary>
        /// Set a registry subkey value
        /// </summary>
        /// <param name="SubKey">The wanted registry subkey</param>
        /// <param name="ValueName">The value name</param>
        /// <param name="ValueContent">The value content</param>
        public bool SetValue(PaseoKeys ParentKey, string SubKey, string ValueName, object ValueContent)
        {
            // Creates the subkey if it does not exist and writes the value. Boxed Int32 values are
            // stored as DWORD, which later reads back as Int32 and therefore as Numeric. The
            // result is true whenever no exception occurs.
            RegistryKey fullKey;

            switch (ParentKey)
            {
                case PaseoKeys.Root:
                    fullKey = PaseoKey.CreateSubKey(SubKey);
                    if (fullKey != null)
                        fullKey.SetValue(ValueName, ValueContent);
                    // Returns true even when CreateSubKey yields null and nothing is written.
                    return true;
                case PaseoKeys.Scenarios:
                    fullKey = ScenariosKey.CreateSubKey(SubKey);
                    if (fullKey != null)
                        fullKey.SetValue(ValueName, ValueContent);
                    return true;
                case PaseoKeys.Configuration:
                    fullKey = ConfigurationKey.CreateSubKey(SubKey);
                    if (fullKey != null)
                        fullKey.SetValue(ValueName, ValueContent);
                    return true;
                case PaseoKeys.User:
                    fullKey = UsersKey.CreateSubKey(SubKey);
                    if (fullKey != null)
                        fullKey.SetValue(ValueName, ValueContent);
                    return true;
                default:
                    throw new Exception("La clé parent paseo fournie n'existe pas : " + ParentKey);
            }
        }

        /// <summary>
        /// Set a registry subkey value
        /// </summary>
        /// <param name="SubKey">The wanted registry subkey</param>
        /// <param name="ValueName">The value name</param>
        /// <param name="ValueContent">The value content</param>
        public bool SetHKLMValue(string SubKey, string ValueName, object ValueContent)
        {
            // The path is relative to the HKLM root, not to the PASEO key, and a fresh HKLM handle
            // is used instead of the instance field.
            RegistryKey HKLM = Registry.LocalMachine;
            RegistryKey fullKey = HKLM.CreateSubKey(SubKey);

            if (fullKey != null)
            {
                fullKey.SetValue(ValueName, ValueContent);
                return true;
            }
            return false;
        }

        public object GetHKLMValue(string SubKey, string ValueName)
        {
            // The placeholder is replaced below. A missing value returns null.
            object value = new object();

            RegistryKey HKLM = Registry.LocalMachine;
            // A missing subkey makes OpenSubKey return null, so the next line throws a
            // NullReferenceException to the caller.
            RegistryKey SubKeyToOpen = HKLM.OpenSubKey(SubKey);

            value = SubKeyToOpen.GetValue(ValueName);

            return value;
        }

        /// <summary>
        /// Get registry sub keys
        /// </summary>
        /// <param name="ParentKey">The Paseo parent key</param>
        /// <returns></returns>
        public string[] GetKeyNames(PaseoKeys ParentKey)
        {
            switch (ParentKey)
            {
                case PaseoKeys.Root:
                    return PaseoKey.GetSubKeyNames();
                case PaseoKeys.Scenarios:
                    return ScenariosKey.GetSubKeyNames();
                case PaseoKeys.Configuration:
                    return ConfigurationKey.GetSubKeyNames();
                case PaseoKeys.User:
                    return UsersKey.GetSubKeyNames();
                default:
                    throw new Exception("La clé parent paseo fournie n'existe pas : " + ParentKey);
            }
        }

        /// <summary>
        /// Get registry sub keys
        /// </summary>
        /// <param name="ParentKey">The Paseo parent key</param>
        /// <returns></returns>
        public string[] GetKeyNames(PaseoKeys ParentKey, string subKey)
        {
            // OpenKey requests write access. Variables is not a valid parent here, because OpenKey
            // throws for it.
            RegistryKey keyToOpen = this.OpenKey(subKey, ParentKey);

            if (keyToOpen != null)
            {
                return keyToOpen.GetSubKeyNames();
            }
            else
            {
                // A missing key yields a one-element array holding an empty string, not an empty
                // array, so callers see Length 1.
                string[] emptyResult = new string[1];
                emptyResult[0] = string.Empty;

                return emptyResult;
            }
        }

        /// <summary>
        /// Get registry value names
        /// </summary>
        public string[] GetValues(PaseoKeys ParentKey, string SubKey)
        {
            RegistryKey wantedSubKey;

            // Opens read-only and returns the value names. The result is null when the subkey is
            // missing.
            switch (ParentKey)
            {
                case PaseoKeys.Root:
                    wantedSubKey = PaseoKey.OpenSubKey(SubKey, false);
                    if (wantedSubKey != null)
                        return wantedSubKey.GetValueNames();
                    break;
                case PaseoKeys.Scenarios:
                    wantedSubKey = ScenariosKey.OpenSubKey(SubKey, false);
                    if (wantedSubKey != null)
                        return wantedSubKey.GetValueNames();
                    break;
                case PaseoKeys.Configuration:
                    wantedSubKey = ConfigurationKey.OpenSubKey(SubKey, false);
                    if (wantedSubKey != null)
                        return wantedSubKey.GetValueNames();
                    break;
                case PaseoKeys.User:
                    wantedSubKey = UsersKey.OpenSubKey(SubKey, false);
                    if (wantedSubKey != null)
                        return wantedSubKey.GetValueNames();
                    break;
                default:
                    throw new Exception("La clé parent paseo fournie n'existe pas : " + ParentKey);
            }

            return null;
        }

        public void DeleteSubKey(PaseoKeys ParentKey, string SubKeyToDelete, bool Recursively)
        {
            // Every failure is caught and written to the console, so callers get no signal of it:
            // a missing key, a non-recursive delete of a key that still has children, or an
            // unknown parent.
            try
            {
                switch (ParentKey)
                {
                    case PaseoKeys.Root:
                        if (!Recursively)
                        {
                            // DeleteSubKey with throwOnMissingSubKey true fails both on a missing
                            // key and on a key that still has subkeys. Use Recursively to remove a
                            // whole tree.
                            PaseoKey.DeleteSubKey(SubKeyToDelete, true);
                        }
                        else
                        {
                            PaseoKey.DeleteSubKeyTree(SubKeyToDelete);
                        }
                        break;

                    case PaseoKeys.Scenarios:
                        if (!Recursively)
                        {
                            ScenariosKey.DeleteSubKey(SubKeyToDelete, true);
                        }
                        else
                        {
                            ScenariosKey.DeleteSubKeyTree(SubKeyToDelete);
                        }
                        break;
                    case PaseoKeys.Configuration:
                        if (!Recursively)
                        {
                            ConfigurationKey.DeleteSubKey(SubKeyToDelete, true);
                        }
                        else
                        {
                            ConfigurationKey.DeleteSubKeyTree(SubKeyToDelete);
                        }
                        break;
                    case PaseoKeys.User:
                        if (!Recursively)
                        {
                            UsersKey.DeleteSubKey(SubKeyToDelete, true);
                        }
                        else
                        {
                            UsersKey.DeleteSubKeyTree(SubKeyToDelete);
                        }
                        break;
                    case PaseoKeys.Variables:
                        if (!Recursively)
                        {
                            VariablesKey.DeleteSubKey(SubKeyToDelete, true);
                        }
                        else
                        {
                            VariablesKey.DeleteSubKeyTree(SubKeyToDelete);
                        }
                        break;

                    default:
                        throw new Exception("La clé parent paseo fournie n'existe pas : " + ParentKey);
                }
            }
            catch (Exception e)
            {
                // Unlike the other Paseo key switches, this one accepts Variables, which
                // RenameScenario needs to drop the old variable tree.
                Console.WriteLine(String.Format("Clé de registre manquante ({0})dans une opération de suppression.\nMessage système:{1}", SubKeyToDelete, e.Message));
            }
        }

        public void DeleteValue(PaseoKeys ParentKey, string SubKey, string ValueToDelete)
        {
            try
            {

                // A missing subkey gives null here, and the resulting exception is logged. A
                // missing value is ignored because throwOnMissingValue is false.
                RegistryKey whereToDelete = OpenKey(SubKey, ParentKey, true);
                whereToDelete.DeleteValue(ValueToDelete, false);
            }
            catch (Exception e)
            {
                Console.WriteLine(String.Format("Clé de registre manquante ({0})dans une opération de suppression de valeur ({2}).\nMessage système:{1}", SubKey, e.Message, ValueToDelete));
            }
        }

        public void DeleteTreatment(string scenarioName, string treatmentName)
        {            
            // Removes Scenarios\<scenario>\Taches\<treatment> and everything under it. Errors are
            // only logged by DeleteSubKey.
            this.DeleteSubKey(PaseoKeys.Scenarios, String.Format("{0}{1}{2}", scenarioName, RegistryManager.SCENARIO_TASKS_KEY, treatmentName), true);
        }

        #endregion
        #region CLOSE KEYS METHODS

        /// <summary>
        /// Close all Paseo keys
        /// </summary>
        public void Dispose()
        {
            // Closes six handles. The manager must not be used after this, since every instance
            // method works through these fields.
            HKLM.Close();
            HKSoftware.Close();
            PaseoKey.Close();
            ScenariosKey.Close();
            UsersKey.Close();
            ConfigurationKey.Close();
        }

        #endregion
        #region WRITE BEAN TO REGISTRY METHODS
        /// <summary>
        /// Writes the treatment under its own name with its property list.
        /// </summary>
        public RegistryKey WriteTreatmentToRegistry(string scenarioName, Treatment t)
        {
            return this.WriteTreatmentToRegistry(scenarioName, t.Name, t.Properties);
        }

        /// <summary>
        /// Crée la clé du traitement et y écrit les propriétés
        /// </summary>
        /// <param name="scenarioName">le nom du scénario parent</param>
        /// <param name="treatmentName">le nom du traitement</param>
        /// <param name="properties">les propriétés à écrire</param>
        /// <returns>la cle nouvellement creee</returns>
        public RegistryKey WriteTreatmentToRegistry(string scenarioName, string treatmentName, PropertyCollection properties)
        {
            RegistryKey sKey;
            // Creates or opens Scenarios\<scenario>\Taches\<treatment>. Properties are added to
            // what is already there: existing values with other names are not removed.
            sKey = CreateKey(scenarioName
                             + SCENARIO_TASKS_KEY + treatmentName,
                             PaseoKeys.Scenarios);

            foreach (Property property in properties)
            {
                // A backslash in the name marks a property read from a nested subkey, in the form
                // CollectTreatmentProperties produces.
                int subKeyPathIndex = property.Name.IndexOf("\\");

                if (subKeyPathIndex != -1)
                {
                    // Splits at the last backslash. "A\B\Timeout" writes value "Timeout" into
                    // subkey "A\B", and CreateSubKey builds both levels if needed.
                    int tailIndex = property.Name.LastIndexOf("\\");
                    string alignedSubKey = property.Name.Substring(0, tailIndex);
                    string alignedProperty = property.Name.Substring(tailIndex + 1, property.Name.Length - tailIndex - 1);

                    RegistryKey PropertySubKey = sKey.CreateSubKey(alignedSubKey);

                    if (property.Type == PaseoCustomType.Numeric)
                    {
                        // Numeric properties are written as DWORD, so they read back as Int32 and
                        // again as Numeric. Text such as "12.5" cannot be converted to Int32 and
                        // throws FormatException to the caller.
                        PropertySubKey.SetValue(alignedProperty, Convert.ToInt32(property.Value));
                    }
                    else
                    {
                        PropertySubKey.SetValue(alignedProperty, property.Value);
                    }
                }
                else
                {
                    if (property.Type == PaseoCustomType.Numeric)
                    {
                        sKey.SetValue(property.Name, Convert.ToInt32(property.Value));
                    }
                    else
                    {
                        sKey.SetValue(property.Name, property.Value);
                    }
                }
            }


            return sKey;
        }

        #endregion
        #region WRITE VARIABLES TO REGISTRY METHODS
        /// <summary>
        /// The method to create a variable
        /// </summary>
        /// <param name="scenarioName">The scenario name</param>
        /// <param name="var">The variable to create</param>
        /// <returns>The registry key of the variable, or null when it could not be written</returns>
        public RegistryKey WriteVariableToRegistry(string scenarioName, Variable var)
        {
            // Stays null if the key cannot be created. The first SetValue below then throws, the
            // catch reports it, and null is returned.
            RegistryKey sKey = null;

            if (scenarioName == String.Empty || scenarioName == null)
            {
                throw new ApplicationException("The scenario identifier is empty or null in 'WriteVariableToRegistry()' function.");
            }

            try
            {
                // Each variable gets its own subkey Variables\<scenario>\<name>, the layout that
                // GetVariablesByType reads.
                sKey = VariablesKey.CreateSubKey(String.Format("{0}\\{1}", scenarioName, var.Name));
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("Variable creation error : scenario Name {0} var Name {1} Message :{2}", scenarioName, var.Name, e.Message));
            }
            if (var != null)
            {
                try
                {
                    switch (var.Type)
                    {
                        case PaseoCustomType.Text:
                            // Type is written as an integer code from 0 to 5, and
                            // GetVariablesByType parses it back into the enum.
                            sKey.SetValue("Type", 0);
                            sKey.SetValue("Value", var.GetStringValue());
                            break;
                        case PaseoCustomType.Numeric:
                            sKey.SetValue("Type", 1);
                            sKey.SetValue("Value", Convert.ToDouble(var.GetStringValue()));
                            break;
                        case PaseoCustomType.Boolean:
                            sKey.SetValue("Type", 2);
                            sKey.SetValue("Value", var.GetStringValue());
                            break;
                        case PaseoCustomType.Password:
                            sKey.SetValue("Type", 3);
                            // The Value property, not GetStringValue, is passed through
                            // DecryptPassword. This mirrors the CryptPassword call made when the
                            // variable is read.
                            sKey.SetValue("Value", CryptographyManager.DecryptPassword(var.Value));
                            break;

                        case PaseoCustomType.Date:
                            sKey.SetValue("Type", 4);
                            double tmpDate;
                            // The incoming value is parsed as invariant text such as "45123.5".
                            // Exponents and thousands separators are not accepted, and a failed
                            // parse throws InvalidValueException, which the catch below reports.
                            if (
                                double.TryParse(var.Value,
                                    NumberStyles.AllowLeadingWhite
                                    | NumberStyles.AllowLeadingSign
                                    | NumberStyles.AllowTrailingSign
                                    | NumberStyles.AllowDecimalPoint,

                                    CultureInfo.InvariantCulture.NumberFormat,
                                    out tmpDate)
                               )
                            {
                                sKey.SetValue("Value", tmpDate.ToString(CultureInfo.CurrentCulture.NumberFormat));
                            }
                            else
                            {
                                throw new InvalidValueException();
                            }
                            break;

                        case PaseoCustomType.System:
                            sKey.SetValue("Type", 5);
                            sKey.SetValue("Value", var.GetStringValue());
                            break;
                        default:
                            throw new InvalidTypeException();
                    }
                    // Scope is stored as the enum name, which matches the case-sensitive
                    // Enum.Parse used when reading.
                    sKey.SetValue("Scope", var.Scope.ToString());
                    // Written as lower-case "true" or "false". Convert.ToBoolean reads either
                    // case.
                    sKey.SetValue("ReadOnly", var.ReadOnly.ToString().ToLower());
                    sKey.SetValue("Description", var.Description);
                }
                catch (Exception e)
                {
                    Console.WriteLine(String.Format("Variable affectation error : scenario Name {0} var Name {1} var value {2} message : {3}", scenarioName, var.Name, var.GetStringValue(), e.Message));
                    // The values are not all written, so no key is returned, as when the key
                    // cannot be created.
                    sKey = null;
                }
            }
            // Null means the key could not be created or at least one value failed. In the second
            // case, the values written before the failure stay in the registry.
            return sKey;
        }
        #endregion
        #region UPDATE KEY NAME METHODS

        /// <summary>
        /// Rename a treatment in registry
        /// </summary>
        /// <param name="scenarioID">Scenario ID</param>
        /// <param name="oldTreatmentName">Treatment current name</param>
        /// <param name="newTreatmentName">New treatment name</param>
        public void RenameTreatment(string scenarioID, string oldTreatmentName, string newTreatmentName)
        {
            //copy treatment subkeys & values
            this.CopyPaseoKey(PaseoCopyType.Process, scenarioID, scenarioID, oldTreatmentName, newTreatmentName);
            //delete the old treatment key
            this.DeleteSubKey(PaseoKeys.Scenarios, scenarioID + RegistryManager.SCENARIO_TASKS_KEY + oldTreatmentName, true);
        }

        /// <summary>
        /// Rename a previous scenario with a new name
        /// </summary>
        /// <param name="oldScenarioID">The previous scenario id</param>
        /// <param name="newScenarioID">The new id of the scenario</param>
        public void RenameScenario(string oldScenarioID, string newScenarioID)
        {
            //copy scenario subkeys & values
            this.CopyPaseoKey(PaseoCopyType.Scenario, oldScenarioID, newScenarioID);
            //delete the old scenario key
            this.DeleteSubKey(PaseoKeys.Scenarios, oldScenarioID, true);
            //copy scenario variables subkeys & values
            this.CopyPaseoKey(PaseoCopyType.Variable, oldScenarioID, newScenarioID);
            //delete the old scenario variables key
            this.DeleteSubKey(PaseoKeys.Variables, oldScenarioID, true);
        }
        #endregion

        #region LANGUAGE MANAGING
        /// <summary>
        /// Permet d'effectuer la traduction en fonction d'un système 
        /// </summary>
        public void SetLanguage()
        {
            // The decision rests only on the current culture name, compared in lower case.
            CultureInfo tmp = CultureInfo.CurrentCulture;

            // Only "fr-fr" stores 0. Every other culture, "en-gb" included, takes the shared
            // branch and stores 10000.
            switch (tmp.ToString().ToLower())
            {
                case "fr-fr":
                    this.SetValue(PaseoKeys.Configuration, String.Empty, "Lang", 0);
                    break;
                case "en-gb":
                default:
                    // Written as an Int32, so Lang is stored as a DWORD directly on the
                    // Configuration key.
                    this.SetValue(PaseoKeys.Configuration, String.Empty, "Lang", 10000);
                    break;
            }
        }

        /// <summary>
        /// Manage language key in Paseo registry
        /// </summary>
        /// <param name="language">Choosen language, French or ohter</param>
        public void SetLanguage(int language)
        {
            // Stores the given code as is, with no range check, directly on the Configuration key.
            this.SetValue(PaseoKeys.Configuration, String.Empty, "Lang", language);
        }

        #endregion LANGUAGE MANAGING
    }

}
