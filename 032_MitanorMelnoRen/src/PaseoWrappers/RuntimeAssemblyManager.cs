/*
 * Builds runtime wrappers from assemblies matched by a file mask. Each assembly is loaded and its
 * wrapper class is picked by reflection, with the technology set to Legacy or DotNet. Clone copies
 * the assembly path and loads again with the default mask.
 */
using System;
using System.Xml.Serialization;
using System.Reflection;
using Mitanor.MelnoRen.PaseoObjects;

using Mitanor.MelnoRen.Interfaces;

namespace Mitanor.MelnoRen.PaseoWrappers
{
    /// <summary>
    /// Description résumée de RuntimeAssemblyManager.
    /// </summary>
    public class RuntimeAssemblyManager : AssemblyManager
    {
        private const string DOTNET_MASK = "Mitanor.Wrappers.Runtime.*.dll";
		public RuntimeAssemblyManager()
		{
		}

		protected override Wrapper GenerateWrapper(string dllFilePath)
		{
			RuntimeWrapper wrapper= new RuntimeWrapper();
			// Load the assembly
			wrapper.LoadedAssembly=System.Reflection.Assembly.LoadFrom(dllFilePath);
			// Load Types
			Type[] allTypes = wrapper.LoadedAssembly.GetTypes();
			// Every type is scanned with no break. If several types qualify, the last match sets
			// the wrapper type and technology. If none qualify, the wrapper is returned without a
			// type assigned here.
			foreach(Type type in allTypes) 
			{
				// A COM class counts as a legacy wrapper only if it exposes InitializeProperties.
				// Other COM classes are skipped and never reach the interface test below.
				if (type.IsClass && (type.IsCOMObject))
				{
					if (type.GetMethod("InitializeProperties")!=null)
					{
						wrapper.WrapperType=type;
						wrapper.Technology=Technology.Legacy;
						wrapper.RetrieveCode();
					}
				}
				else if (type.IsClass && (type.GetInterface("Mitanor.MelnoRen.Interfaces.IRuntimeWrapper", true)!=null))
				{
					wrapper.WrapperType=type;
					wrapper.Technology=Technology.DotNet;
					wrapper.RetrieveCode();
				}
			}
			return wrapper;
		}
		#region Public Methods

        public override void Load(string mask)
        {
            base.Load(mask);
        }

        public void Load()
        {
            base.Load(DOTNET_MASK);
        }
        
		#endregion

		#region ICloneable Members

		public override object Clone()
		{
			RuntimeAssemblyManager clone=new RuntimeAssemblyManager();
			clone.AssemblyPath=this.AssemblyPath;
			// Loads again with the default mask instead of copying the loaded wrappers, so the
			// clone loads its assemblies afresh from AssemblyPath.
			clone.Load();
			return clone;
		}

		#endregion
	}
}
