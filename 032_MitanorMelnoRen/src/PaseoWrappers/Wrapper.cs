/*
 * Holds a type loaded from an assembly and calls its members by reflection, with member names and
 * arguments chosen by a Technology setting that defaults to Legacy. Objects for a scenario and
 * treatment pair are created once and kept in a table keyed "scenario|treatment" until
 * ReleaseInstance removes them. Calls without both identifiers get a fresh object that is not
 * cached. RetrieveCode must run before GetCode returns anything but zero.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Mitanor.MelnoRen.Exceptions;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.Cryptography;
using System.Collections;
using Mitanor.MelnoRen.RegistryOps;

namespace Mitanor.MelnoRen.PaseoWrappers
{
	public class Wrapper
	{
		/// <summary>
		/// Variables
		/// </summary>
		private int code;
		private Assembly assembly;
		private Type wrapperType;
        /// <summary>
        /// Keyed by "scenarioID|treatmentName", e.g. "S1|T1"; every call that names the same pair
        /// shares the stored object.
        /// </summary>
        protected Hashtable instances;
		private Technology techno;
        /// <summary>
        /// Counter appended to Legacy report paths. It starts at 0 and grows by one on every Legacy
        /// SetParams call on this wrapper, whatever the treatment.
        /// </summary>
        private int lastLogID;

		/// <summary>
		/// Properties
		/// </summary>
		public Assembly LoadedAssembly
		{
			get { return assembly; }
			set { assembly = value; }
		}

		public Type WrapperType
		{
			get { return wrapperType; }
			set { wrapperType = value; }
		}

		public Technology Technology
		{
			get { return techno; }
			set { techno = value; }
		}


		/// <summary>
		/// Public Methods
		/// </summary>
		public Wrapper()
		{
			// Legacy stays the technology until Technology is set, so a wrapper built without
			// setting it uses the Legacy member names.
			techno = Technology.Legacy;
			instances = new Hashtable();
		}

		public Wrapper(Assembly dll, Type dllType) : this()
		{
			LoadedAssembly = dll;
			WrapperType = dllType;
		}

		/// <summary>
		/// Stores the wrapper's code for GetCode. DotNet asks GetCode, Legacy asks GetWrapperType,
		/// and Java or any other technology stores -1. Each call goes to a new object that is not
		/// cached.
		/// </summary>
		public void RetrieveCode()
		{
			#region Nullity check
			if (assembly == null || wrapperType == null)
			{
				throw new NullObjectException("Wrapper.GetID()");
			}
			#endregion

			switch (techno)
			{
				case Technology.DotNet :
					{
						this.code = Convert.ToInt32(wrapperType.InvokeMember("GetCode",
							BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
							null,
							GetInstance(),
							null));
						break;
					}
				case Technology.Java:
					{
						this.code = -1;
                        break;
					}
				case Technology.Legacy:
					{
                        this.code = Convert.ToInt32(wrapperType.InvokeMember("GetWrapperType",
							BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
							null,
							GetInstance(),
							null));
						break;
					}
				default:
					{
                        this.code = -1;
						break;
					}
			}
		}
		public object GetInstance(string scenarioID, string treatmentName)
		{
			#region Nullity check
			if (assembly == null || wrapperType == null)
			{
				throw new NullObjectException("Wrapper.GetInstance()");
			}
			#endregion

            // With either identifier null or empty, the object is created on each call and not
            // stored, so any state set on it is not seen by later calls.
            if (scenarioID == null || scenarioID == string.Empty ||
                treatmentName == null || treatmentName == string.Empty)
            {
                return assembly.CreateInstance(wrapperType.FullName);
            }

			string key = String.Format("{0}|{1}", scenarioID, treatmentName);
			if (!instances.ContainsKey(key))
			{
				// The type name is matched ignoring case, and the public parameterless constructor
				// is used.
				object instance = assembly.CreateInstance(wrapperType.FullName,
					true,
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.CreateInstance,
					null, null, null, null);
                instances.Add(key, instance);
			}
			return instances[key];
		}

        public object GetInstance()
        {
            return this.GetInstance(null, null);
        }

		/// <summary>
		/// Only drops the entry from the table, so a later GetInstance with the same pair creates a
		/// new object; unknown pairs are ignored.
		/// </summary>
		public void ReleaseInstance(string scenarioID, string treatmentName)
		{
			string key = String.Format("{0}|{1}", scenarioID, treatmentName);
            if (instances.ContainsKey(key))
            {
                instances.Remove(key);
            }
		}

		/// <summary>
		/// Only TargetInvocationException is caught and written to the console; other exceptions,
		/// such as MissingMethodException from InvokeMember, reach the caller. Java wrappers
		/// receive nothing.
		/// </summary>
		public void SetParams(PropertyCollection properties, string scenarioID, string treatmentName, int language)
		{
			RegistryManager manager = new RegistryManager();
			object[] parms = null;
			try
			{
				string logPath;
				switch (Technology)
				{
					case Technology.DotNet :
						{
							parms = new object[] {properties, scenarioID, treatmentName, language};
							wrapperType.InvokeMember("SetParams",
								BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
								null,
								GetInstance(scenarioID, treatmentName),
								parms);
							break;
						}
					case Technology.Legacy :
						{
							parms = new object[] { treatmentName, scenarioID, language};
							wrapperType.InvokeMember("InitializeProperties",
								BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
								null,
								GetInstance(scenarioID, treatmentName),
								parms);
                            // A property collection with exactly one entry puts Legacy wrappers
                            // into working mode 0 before the report path is set.
                            if (properties.Count == 1)
                            {
                                //Ceci est un task de type trigger...
                                //On s'adapte au comportement du RUN, puisque le type 0 (définition) est
                                //différent du type 1 (Exécution)...

                                parms = new object[] { 0 };
                                wrapperType.InvokeMember("SetWorkingMode",
                                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                                    null,
                                    GetInstance(scenarioID, treatmentName),
                                    parms);
                            }


                            // Report paths are numbered per wrapper: for treatment "T1" the first
                            // call gives "T1\Logs\Log0" and the next "T1\Logs\Log1".
                            logPath = treatmentName + "\\Logs\\Log" + lastLogID++;
                            parms = new object[] { logPath };
                            wrapperType.InvokeMember("SetReportFilePath",
                                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                                    null,
                                    GetInstance(scenarioID, treatmentName),
                                    parms);

                            // With more than one property, the treatment's registry entries are
                            // deleted and written again from the collection; with one property or
                            // none, the registry is left as it was.
                            if (properties.Count > 1)
                            {
                                manager.DeleteTreatment(scenarioID, treatmentName);
                                manager.WriteTreatmentToRegistry(scenarioID, treatmentName, properties);
                            }
                            break;
						}
				}
			}
			catch (System.Reflection.TargetInvocationException ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		/// <summary>
		/// Asks a new object that is not cached, so it does not see state set on the cached
		/// objects.
		/// </summary>
		public bool IsTrigger()
		{
			return Convert.ToBoolean(wrapperType.InvokeMember("IsTrigger",
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
				null,
				GetInstance(),
				null));
		}

		/// <summary>
		/// Returns 0 until RetrieveCode has run.
		/// </summary>
		public int GetCode()
		{
			return this.code;
		}
	}
}
