using System;

namespace Mitanor.MelnoRen.Events
{
    /// <summary>
    /// Summary description for DllLoadedEventArgs.
    /// </summary>
    public class DllLoadedEventArgs:EventArgs
	{
		#region Attributes
		private string dllName;
		/// <summary>
		/// This is the position of the DLL in the loading list when the event is raised, for
		/// progress reporting.
		/// </summary>
		private int currentIndex;
		#endregion
        #region Accesseurs Modifieurs
		/// <summary>
		/// Contient le nom de la DLL qui vient d'être chargée 
		/// </summary>
		public string DllName
		{
			get 
			{
				return this.dllName;
			}
		}
		/// <summary>
		/// Contient l'indice dans la liste lors du chargement de la DLL 
		/// </summary>
		public int CurrentIndex
		{
			get 
			{
				return this.currentIndex;
			}
		}
        #endregion Accesseurs Modifieurs
        #region Constructors
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="DllLoadedEventArgs"/>.
		/// </summary>
		/// <param name="dllName">Nom de la DLL</param>
		/// <param name="Index">indice courant</param>
		public DllLoadedEventArgs(string dllName, int Index)
		{
			this.dllName = dllName;
			this.currentIndex = Index;
		}
        #endregion Constructors

    }
}
