/*
 * Collects wrapper objects from DLL files in one folder and indexes them by code. Load lists the
 * files matching a fixed interop pattern and a caller-given pattern, and asks the subclass's
 * GenerateWrapper to build a wrapper for each. It then stores the wrapper, bumps a counter and
 * raises OnDllLoaded with the catalog title for that code. AssemblyPath must be set before Load,
 * and IsWrapperAvailable then checks the stored wrappers against the catalog's edition.
 */
using System;
using System.Collections;
using System.IO;
using Mitanor.MelnoRen.Catalog;
using Mitanor.MelnoRen.Events;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.PaseoWrappers
{	
	public abstract class AssemblyManager : ICloneable
	{
		#region Delegates
		public delegate void DllLoaded(object sender, DllLoadedEventArgs e);
		#endregion 

		#region Attributes
		/// <summary>
		/// Load always scans for this pattern as well as for the caller's mask.
		/// </summary>
		public const string INTEROP_MASK  = "interop.*.dll";		
		private DllLoaded dllLoaded;
		/// <summary>
		/// Keyed by each wrapper's GetCode() result, and the same code indexes CatalogManager.
		/// </summary>
		private Hashtable wrappers;
		private System.Collections.ArrayList loadErrors;
		private CatalogManager catalogs;
		/// <summary>
		/// Load adds one per file and never resets it, so repeated loads keep counting unless the
		/// setter resets it.
		/// </summary>
		private int loadedWrappers;
		private string assemblyPath;
		#endregion

		#region Properties
		public Hashtable Wrappers 
		{
			get	
			{
				return wrappers;
			}		
		}

		public System.Collections.ArrayList Errors 
		{
			get	
			{
				return loadErrors;
			}		
		}

		public CatalogManager CatalogManager 
		{
			get	
			{
				return catalogs;
			}		
		}

		public int LoadedWrappers 
		{
			get	
			{
				return loadedWrappers;
			}
			set
			{
				loadedWrappers = value;
			}
		}

		public string AssemblyPath 
		{
			get	
			{
				return assemblyPath;
			}
			set
			{
				assemblyPath = value;
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// The synchronized accessors lock on this instance while handlers are added or removed.
		/// </summary>
		public event DllLoaded OnDllLoaded
		{
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add{dllLoaded+=value;}
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove{dllLoaded-=value;}
		}
		#endregion

		#region Builder
		public AssemblyManager()
		{
			wrappers = new Hashtable();
			loadErrors = new ArrayList();			
			catalogs = new CatalogManager();
		}
		#endregion

		#region Public_methods
		
		public virtual void Load(string mask)
		{
			DirectoryInfo updatePath	= new DirectoryInfo(AssemblyPath);
			FileInfo[] fileProvider		= updatePath.GetFiles(INTEROP_MASK);
			FileInfo[] filePlugins		= updatePath.GetFiles(mask);
			FileInfo[] fileInfos		= GenericTools.MergeFileInfoArrays(fileProvider, filePlugins);
			foreach (FileInfo f in fileInfos) 
			{				
				Wrapper wrapper = GenerateWrapper(f.FullName);				
				// Hashtable.Add throws ArgumentException if two files yield the same code. That
				// stops the loop, and the wrappers stored before it stay stored and counted.
				Wrappers.Add(wrapper.GetCode(), wrapper);
				loadedWrappers++;
				
				// The event carries the running count, for example 3 after the third file, so a
				// listener can show progress.
				if (dllLoaded != null)
					dllLoaded.Invoke(this, new DllLoadedEventArgs(CatalogManager[wrapper.GetCode()].GetLocalizedTitle(), LoadedWrappers));
			}			
		}		
		
		public bool IsWrapperAvailable(int code, PaseoEditions edition) 
		{
			if (wrappers.ContainsKey(code)) 
			{		
				// This compares enum values. A wrapper is available only when the requested
				// edition is at or above the edition the catalog lists for this code, and unknown
				// codes give false.
				if (edition >= CatalogManager[code].Edition)
					return true;
				else
					return false;
			}
			else 
				return false;
		}
		#endregion	
		
		
		/// <summary>
		/// Implement this method to return the correct Wrapper according to the given dll File Name
		/// </summary>
		protected abstract Wrapper GenerateWrapper(string dllFilePath);

		public abstract object Clone();
	}
}
