using System;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.Events
{
	/// <summary>
	/// Summary description for DisplayInformationEventArgs.
	/// </summary>
	public class DisplayInformationEventArgs : System.EventArgs
	{
		/// <summary>
		/// The one-argument constructor defaults to NoteType.Information and, through the chain, to
		/// Console as the only target.
		/// </summary>
		private string message;
		private NoteType type;
		private DateTime date;
		private Mitanor.MelnoRen.PaseoObjects.LogMedia[] targets;

		/// <summary>
		/// Message
		/// </summary>
		public string Message
		{
			get{return this.message;}
			set{this.message = value;}

		}//Message

		/// <summary>
		/// Type d'evenement
		/// </summary>
		public NoteType Type
		{
			get{return this.type;}
			set{this.type = value;}

		}//Type

		/// <summary>
		/// Date de l'evenement
		/// </summary>
		public DateTime Date
		{
			get{return this.date;}
			set{this.date = value;}

		}//Date

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="message">Message</param>
		public DisplayInformationEventArgs(string message)
			:this(message,NoteType.Information)
		{
		}

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="message"></param>
		/// <param name="type"></param>
		public DisplayInformationEventArgs(string message, NoteType type)
			:this(message, type, new Mitanor.MelnoRen.PaseoObjects.LogMedia[]{PaseoObjects.LogMedia.Console})
		{
			this.message = message;
			this.type = type;
		}//DisplayInformationEventArgs()

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="message">message</param>
		/// <param name="type">type</param>
		/// <param name="targets">Cibles</param>
		public DisplayInformationEventArgs(string message, NoteType type, params PaseoObjects.LogMedia[] targets)
		{
			// The date is stamped when the arguments are built, so it records when the event was
			// raised, not when a handler reads it.
			this.date = System.DateTime.Now;
			this.message = message;
			this.type = type;
			// A params array passed by the caller is stored as is, not copied.
			this.targets = targets;
		}//DisplayInformationEventArgs()

	}//DisplayInformationEventArgs
}//namespace
