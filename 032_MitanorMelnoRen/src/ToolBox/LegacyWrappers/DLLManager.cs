/*
 * Finds wrapper assemblies in two folders, one for legacy COM interop DLLs and one for .NET DLLs,
 * and keeps the loaded Wrapper objects in a table keyed by their Code. LoadDLL drives the scan and
 * hands each file to the matching loader. The loader picks the wrapper's main class by reflection
 * and raises OnDllLoaded. Legacy load failures are kept as messages in Errors. isWrapperAvailable
 * combines the loaded table with catalog editions.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel.Design;
using System.Reflection;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.Catalog;
using Mitanor.MelnoRen.Events;
namespace Mitanor.MelnoRen.ToolBox.LegacyWrappers
{
	/// <summary>
	/// Summary description for DLLManager.
	/// </summary>
	public class DLLManager : ICloneable
	{
		/// <summary>
		/// Raised once for each wrapper whose main class is found, carrying the wrapper title and
		/// the running file index from LoadDLL.
		/// </summary>
		public delegate void DllLoaded(object sender, DllLoadedEventArgs e);
		public event DllLoaded OnDllLoaded;
		public const int LANGUAGE_FR = 0x00;
		public const int LANGUAGE_EN = 0x2710;

        private string interopDllPath;
        public string InteropDllPath
        {
            get
            {
                return this.interopDllPath;
            }
            set
            {
                this.interopDllPath = value;
            }
        }

        private string dotnetDllPath;
        public string DotNetDllPath
        {
            get
            {
                return this.dotnetDllPath;
            }
            set
            {
                this.dotnetDllPath = value;
            }
        }

		// HashTable contenant les wrappers chargés
		Hashtable wrappers;

		public Hashtable Wrappers
		{
			get{return this.wrappers;}
		}

		ArrayList errors;
		public ArrayList Errors 
		{
			get{return this.errors;}
		}

		CatalogManager catalogs;
		public CatalogManager CatalogManager
		{
			get{return this.catalogs;}
		}

        /// <summary>
        /// Either path may be null, and LoadDLL then treats that folder as empty.
        /// </summary>
        public DLLManager(string interopDllPath, string dotnetDllPath)
		{
			this.interopDllPath = interopDllPath;
            this.dotnetDllPath = dotnetDllPath;
            wrappers = new Hashtable();
			errors = new ArrayList();
			catalogs = new CatalogManager();
		}

		/// <summary>
		/// The first COM class in the assembly decides the outcome. If it has InitializeProperties,
		/// it becomes DllType and the search stops. Otherwise an ApplicationException is thrown and
		/// caught below, its message is added to Errors, and null is returned. If the assembly has
		/// no COM class at all, the wrapper is still returned, with no DllType set.
		/// </summary>
		private Wrapper LoadLegacyDll(string dllPath, ref int cpt)
		{
			/*
			 * Chargement d'un wrapper Legacy d'après le chemin "dllPath"
			 */

			PaseoRessourcesManager prm = new PaseoRessourcesManager();
			Wrapper retour = new Wrapper(Technology.Legacy);
			
			try
			{
				retour.AssemblyContent = Assembly.LoadFrom(dllPath);
				retour.DllPath = dllPath;

				Type[] types = retour.AssemblyContent.GetTypes();

				// Recherche de la classe principale de la dll
				// pour récupérer des infos utiles
				foreach (Type type in types)
				{
					// vb
                    if (type.IsClass && type.IsCOMObject)
                    {
                        Console.WriteLine("Exploration de {0}", type.FullName);
                        if (type.GetMethod("InitializeProperties") != null)
                            Console.WriteLine("\tContient 'InitializeProperties()', Wrapper VB trouvé");
                    }
					else if (type.IsClass && (type.GetInterface("Mitanor.MelnoRen.Interfaces.IDesignWrapper", true) != null))
                        Console.WriteLine("\tContient 'IDesignWrapper', Wrapper DESIGN .NET trouvé");
                    else if (type.IsClass && (type.GetInterface("Mitanor.MelnoRen.Interfaces.IRuntimeWrapper", true) != null))
                        Console.WriteLine("\tContient 'IRuntimeWrapper', Wrapper RUNTIME .NET trouvé");

                    if (type.IsClass && type.IsCOMObject)
					{
						MethodInfo mi = type.GetMethod("InitializeProperties");
						
						if (mi != null)
						{
							retour.DllType = type;

							if (OnDllLoaded != null)
							{
								OnDllLoaded(this, new DllLoadedEventArgs(retour.Title,cpt));
							}
							break;
						}
						else
						{
							throw new ApplicationException(
								String.Format(prm.GetRessource("ScenarioDesigner.Messages.CantLoadWrapper"), dllPath ));	
						}
					}

				}
				
				return retour;
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.ToString());
				errors.Add(ex.Message);
				return null;
			}
		}

		/// <summary>
		/// A .NET wrapper is accepted only if some class implements the named interface, matched
		/// ignoring case. Without one, or on any exception, null is returned and nothing is added
		/// to Errors.
		/// </summary>
		private Wrapper LoadDotNetDll(string dllPath, ref int cpt)
		{
			/*
			 * Chargement d'un wrapper .NET d'après le chemin "dllPath"
			 */
			Wrapper retour = new Wrapper(Technology.DotNet);
			
			try
			{
				retour.DllType = null;

				retour.AssemblyContent = Assembly.LoadFrom(dllPath);
				retour.DllPath = dllPath;

				Type[] types = retour.AssemblyContent.GetTypes();

				// Recherche de la classe principale de la dll
				// pour récupérer des infos utiles
				foreach (Type type in types)
				{
					if (type.IsClass && (type.GetInterface("MitaNor.Sysarel2005.Interfaces.ISysarelWrappersIHM", true) != null))
					{
						retour.DllType = type;

						if (OnDllLoaded != null)
						{
							OnDllLoaded(this, new DllLoadedEventArgs(retour.Title,cpt));
						}
						break;
					}
				}
				if (retour.DllType != null)
					return retour;
				else
					return null;
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.ToString());
				return null;
			}
		}

		/// <summary>
		/// cpt counts files across both folders and is passed by ref so the loaders can report it.
		/// With 3 interop files and 2 .NET files, the .NET wrappers are announced with 4 and 5.
		/// Hashtable.Add throws ArgumentException when two wrappers share a Code, and that
		/// exception is not caught here.
		/// </summary>
		public void LoadDLL(string interopMask, string dotnetMask, PaseoLanguage systemCulture)
		{
			/*
			 * Chargement des wrappers Legacy et .NET
			 */
			int cpt = 0;
			DirectoryInfo dirInterop = null;
			DirectoryInfo dirDotNet = null;
			if (interopDllPath != null)
				dirInterop = new DirectoryInfo(interopDllPath);
			if (dotnetDllPath != null)
                dirDotNet = new DirectoryInfo(dotnetDllPath);

            FileInfo[] fileInterop = dirInterop != null ? dirInterop.GetFiles(interopMask) : new FileInfo[0];
            Console.WriteLine("Found " + fileInterop.Length + " interop files");

            FileInfo[] fileDotNet = dirDotNet != null ? dirDotNet.GetFiles(dotnetMask) : new FileInfo[0];

            foreach (FileInfo fi in fileInterop)
			{
				cpt++;
				Wrapper w = LoadLegacyDll(fi.FullName, ref cpt);
				if (w != null)
				{
					// Only legacy wrappers get the system language, passed as the integer value of
					// the PaseoLanguage.
					w.SetLanguage((int)systemCulture);
					Wrappers.Add(w.Code,w);
				}

			}
            foreach (FileInfo fi in fileDotNet)
			{
				cpt++;
				Wrapper w = LoadDotNetDll(fi.FullName, ref cpt);
				if (w != null)
				{
					Wrappers.Add(w.Code,w);
				}
			}
		}
		/// <summary>
		/// Points the wrapper at HKEY_LOCAL_MACHINE. For scenario "Daily" the subkey is
		/// SOFTWARE\SYSAREL\Scenarios\Daily\Taches. A null treatment name leaves the wrapper's name
		/// untouched.
		/// </summary>
		public void SetupWrapperProperties(Wrapper w, string scenarioName, string treatmentName)
		{
			w.SetRegistryRoot( Microsoft.Win32.RegistryHive.LocalMachine );
			w.SetRegistrySubKey("SOFTWARE\\SYSAREL\\Scenarios\\" + scenarioName 
									+ "\\Taches");
			w.SetScenario(scenarioName);
			if (treatmentName != null)
				w.SetName(treatmentName);
		}
		/// <summary>
		/// True only when the code was loaded and the given edition is at or above the edition the
		/// catalog records for that code, comparing enum values in order.
		/// </summary>
		public bool isWrapperAvailable(int code, PaseoEditions edition)
		{
			if (wrappers.ContainsKey(code))
			{
				if (edition >= catalogs[code].Edition)
					return true;
				return false;
			}
			return false;
		}

		#region ICloneable Members

		/// <summary>
		/// The copy keeps both folder paths and holds clones of every loaded wrapper under the same
		/// codes, while its errors list and catalogs are the fresh ones from the constructor.
		/// </summary>
		public object Clone()
		{
            DLLManager res = new DLLManager(this.InteropDllPath, this.DotNetDllPath);

			res.wrappers = new Hashtable();
			foreach (Wrapper w in Wrappers.Values )
			{
				res.Wrappers.Add(w.Code,(Wrapper)w.Clone() );
			}
			return res;
		}

		#endregion
	}
}
