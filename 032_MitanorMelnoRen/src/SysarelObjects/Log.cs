/*
 * Records one execution: its start and end times plus separate lists of errors, warnings and
 * information items, all written to XML. The constructor creates the three lists empty, callers
 * set both times, and UpdateExecutionTime then appends a localized information entry giving the
 * elapsed seconds.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using Mitanor.MelnoRen.Ressources;

namespace Mitanor.MelnoRen.PaseoObjects
{
	[Serializable()]
	public class Log
	{
		/// <summary>
		/// Attribut
		/// </summary>
		private DateTime beginExecution;
		private DateTime endExecution;
		private ArrayList errors;
		private ArrayList warnings;
		private ArrayList informations;
		/// <summary>
		/// Propriété
		/// </summary>
		[XmlElement("BeginExecution")]
		public DateTime BeginExecution
		{
			get
			{
				return this.beginExecution;
			}
			set
			{
				this.beginExecution = value;
			}
		}

		[XmlElement("EndExecution")]
		public DateTime EndExecution
		{
			get
			{
				return this.endExecution;
			}
			set
			{
				this.endExecution = value;
			}
		}
		/// <summary>
		/// ArrayList is untyped, so the item attribute tells XmlSerializer which element name and
		/// class to use when writing and reading entries.
		/// </summary>
		[XmlArray("Errors")]
		[XmlArrayItem("Error", typeof(Error))]
		public ArrayList Errors
		{
			get
			{
				return this.errors;
			}
			set
			{
				this.errors = value;
			}
		}
		[XmlArray("Warnings")]
		[XmlArrayItem("Warning", typeof(Warning))]
		public ArrayList Warnings
		{
			get
			{
				return this.warnings;
			}
			set
			{
				this.warnings = value;
			}
		}
		[XmlArray("Informations")]
		[XmlArrayItem("Information", typeof(Information))]
		public ArrayList Informations
		{
			get
			{
				return this.informations;
			}
			set
			{
				this.informations = value;
			}
		}
		/// <summary>
		/// Constructeur de la classe Log
		/// </summary>
		public Log()
		{
			// Initialisation de la liste
			errors = new ArrayList();
			informations = new ArrayList();
			warnings = new ArrayList();
		}

		/// <summary>
		/// Adds an information giving the execution time from the two attributes 
		/// endExecution and beginExecution
		/// </summary>
		public void UpdateExecutionTime()
		{
			// Both times must be set first; a time left at its default is measured from
			// DateTime.MinValue. Each call appends a new entry, so calling twice gives two
			// duration messages.
			TimeSpan tVal = this.endExecution - this.beginExecution;

			PaseoRessourcesManager ressmgr = new PaseoRessourcesManager();
			// The seconds are rounded to two places before formatting, so a span of 3.456 seconds
			// is written as 3.46.
			string infoMessage = String.Format(ressmgr.GetRessource("Execution.Info.ExecutionTime"), Math.Round(tVal.TotalSeconds, 2));
			this.Informations.Add(new Information(infoMessage));
		}
	}
}
