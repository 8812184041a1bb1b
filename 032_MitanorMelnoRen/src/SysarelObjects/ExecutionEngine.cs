using System;
using System.Xml.Serialization;
using Mitanor.MelnoRen.RegistryOps;

namespace Mitanor.MelnoRen.PaseoObjects
{
	/// <summary>
	/// La classe ExecutionEngine correspond a un moteur d'exécution distant sur lequel le client est connecté
	/// </summary>
	public class ExecutionEngine : Computer, ICloneable
	{
		#region Constructeurs
		/// <summary>
		/// Constructeur standard ne prenant pas de paramètres
		/// </summary>
		public ExecutionEngine()
		{
		}

		/// <summary>
		/// Constructeur spécifique permetant d'instancier les propriétés d'un moteur d'exécution
		/// </summary>
		/// <param name="IP">L'IP du moteur d'exécution désiré</param>
		/// <param name="Port">Le port sur lequel se connecter sur le moteur distant</param>
		public ExecutionEngine(string IP, int Port)
		{
			// The address and port are stored through the inherited Computer properties. The
			// default constructor leaves them unset.
			this.IP = IP;
			this.Port = Port;
		}
		#endregion
	}
}
