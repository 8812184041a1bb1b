/*
 * Base for the application's exceptions: each instance gets its own resource manager, a generic
 * error number and a localized generic text, which subclass constructors overwrite after this
 * constructor has run. Message is overridden to return the localized text, so callers see whatever
 * the most derived constructor last stored.
 */
using System;
using Mitanor.MelnoRen.Ressources;

namespace Mitanor.MelnoRen.Exceptions
{
	public class PaseoException: ApplicationException
	{
		/// <summary>
		/// Error numbers group by hundreds: 1xx general, 2xx invalid entries, 3xx missing parts,
		/// 4xx network, 5xx type mismatches, 6xx format, 7xx syntax; the tens pick the case within
		/// a group.
		/// </summary>
		protected const int ERROR_GENERIC				= 100;
		protected const int ERROR_NULL_REFERENCE		= 110;
		protected const int ERROR_MULTIPLE_LINK			= 120;
		protected const int ERROR_INVALID_ENTRY 		= 200;
		protected const int ERROR_INVALID_IP			= 210;
		protected const int ERROR_INVALID_NAME			= 220;
		protected const int ERROR_INVALID_VALUE			= 230;
		protected const int ERROR_INVALID_TYPE			= 240;
		protected const int ERROR_INVALID_OPERATOR		= 250;
		protected const int ERROR_INVALID_EXPRESSION	= 260;
		protected const int ERROR_INVALID_FUNCTION		= 270;
		protected const int ERROR_INVALID_RESULT		= 280;
		protected const int ERROR_MISSING_ENTRY			= 300;	
		protected const int ERROR_MISSING_PARAMETER		= 310;	
		protected const int ERROR_MISSING_BODY			= 320;
		protected const int ERROR_MISSING_HEADER		= 330;
		protected const int ERROR_MISSING_FOOTER		= 340;
		protected const int ERROR_MISSING_VARIABLE		= 350;
		protected const int ERROR_NETWORK				= 400;
		protected const int ERROR_DOMAIN_NOT_FOUND		= 410;
		protected const int ERROR_TYPE_MISMATCH			= 500;
		protected const int ERROR_VARIABLE_TYPE_MISMATCH= 510;
		protected const int ERROR_BAD_FORMAT				= 600;
		protected const int ERROR_XMLV6_BAD_FORMAT		= 610;
		protected const int ERROR_SYNTAX_INVALID		= 700;
		protected const int ERROR_NUMBER_BRACKETS		= 710;

		// Implementation Code : Error Image Location
		protected const int IMG_INFO=0;
		protected const int IMG_WARNING=1;
		protected const int IMG_ERROR=2;

		private int paseoErrorNumber;
		private string	localizedMessage;
		private string  detailedMessage;
		private int level;

		/// <summary>
		/// Created in the constructor below; subclasses use it to look up their own message keys.
		/// </summary>
		protected PaseoRessourcesManager RessMgr;

		/// <summary>
		/// Returns the Paseo error number
		/// </summary>
		public int PaseoErrorNumber
		{
			get { return paseoErrorNumber; }
			set { paseoErrorNumber = value; }
		}

		/// <summary>
		/// Returns the localized message
		/// </summary>
		public string	LocalizedMessage
		{
			get{ return localizedMessage; }
			set { localizedMessage = value; }
		}

		/// <summary>
		/// Returns the detailed message
		/// </summary>
		public string DetailedMessage
		{
			get{ return detailedMessage; }
			set { detailedMessage = value; }
		}

		/// <summary>
		/// Returns the error level
		/// </summary>
		public int Level
		{
			get { return level; }
			set { level = value; }
		}

		/// <summary>
		/// Returns only the localized text; the base ApplicationException message is never used.
		/// </summary>
		public override string Message
		{
			get { return this.localizedMessage; }
		}
		

		public PaseoException()
		{
			RessMgr = new PaseoRessourcesManager();

			paseoErrorNumber = PaseoException.ERROR_GENERIC;
			// Level stays 0 unless a caller sets it.
			level = 0;
			
			if (RessMgr != null) 
			{
				localizedMessage = RessMgr.GetRessource("Exceptions.Generic");
			}
		}
	}
}
