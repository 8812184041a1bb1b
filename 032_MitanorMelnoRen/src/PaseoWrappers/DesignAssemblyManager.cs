using System;

namespace Mitanor.MelnoRen.PaseoWrappers
{
	/// <summary>
	/// DesignAssemblyManager gère l'importation des assembly de type Design
	/// </summary>
	public class DesignAssemblyManager : AssemblyManager
	{
		#region Constants

		private const string DOTNET_MASK = "Mitanor.Wrappers.Design.*.dll";

		#endregion

		#region Constructor

		public DesignAssemblyManager()
		{
		}

		#endregion

		#region Assembly Manager implementations

		protected override Wrapper GenerateWrapper(string  dllFilePath)
		{
			DesignWrapper dw = new DesignWrapper();
			// Loads from the given path, so dependencies are resolved against the plugin's own
			// folder.
			dw.LoadedAssembly = System.Reflection.Assembly.LoadFrom( dllFilePath );

			System.Type[] types = dw.LoadedAssembly.GetTypes();
			// Every matching type overwrites WrapperType, so the last match in the assembly wins.
			foreach (System.Type type in types)
			{
				// A COM class only counts as a legacy wrapper when it exposes
				// InitializeProperties; others are ignored.
				if( type.IsClass && type.IsCOMObject )
				{
					if( type.GetMethod("InitializeProperties" ) != null )
					{
						dw.WrapperType =type;
						dw.Technology = PaseoObjects.Technology.Legacy;
						dw.RetrieveCode();
					}
					
				}
				else if( type.IsClass && type.GetInterface("Mitanor.MelnoRen.Interfaces.IDesignWrapper", true)!=null )
				{
					dw.WrapperType = type;
					dw.Technology = PaseoObjects.Technology.DotNet;
					dw.RetrieveCode();
				}
			}

			// Returned even when no type matched, with WrapperType left unset.
			return dw;
		}

		/// <summary>
		/// Load : méthode gérant le chargement des dll depuis le répertoire des plugins
		/// </summary>
		public override void Load(string mask)
		{
			base.Load(mask);
		}

		public void Load()
		{
			// Uses the fixed mask, so only files named like Mitanor.Wrappers.Design.*.dll are
			// loaded.
			base.Load(DOTNET_MASK);
		}

        public override object Clone()
        {
            // Rebuilds the manager by reloading from the same path instead of copying the loaded
            // wrappers.
            DesignAssemblyManager assecOut = new DesignAssemblyManager();
            assecOut.AssemblyPath = this.AssemblyPath;
            assecOut.Load();
            return assecOut;
        }

		#endregion
	}
}
