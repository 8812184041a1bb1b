using System;
using System.IO;
using System.Resources;
using System.Text.RegularExpressions;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.ToolBox;

namespace Mitanor.MelnoRen.ToolBox
{
    /// <summary>
    /// The Log class permit to open a log file and retreive it's information.
    /// </summary>
    class LegacyLogManager
    {
        #region Constants
        /// <summary>
        /// The pattern matches only div tags with class i0 to i3 that wrap a bold message. Messages
        /// holding characters outside the allowed set are skipped without any error.
        /// </summary>
        public const string PATTERN_HTML_LOG = @"\<[Dd][Ii][Vv]\sclass=""(?<Class>i[0123])""\>\<b\>(?<Message>[@""'\>\d/:\s\w\.\\-]+)\</b\>\</[Dd][Ii][Vv]\>";
        #endregion

        private LegacyLogManager() { }

        #region Methods
        /// <summary>
        /// Return a log object filled with the content of an html log.
        /// </summary>
        /// <param name="htmlContent">Html content of the log.</param>
        /// <param name="trt">Treatment the log belongs to.</param>
        /// <returns>Return a log object filled with the content of an html log.</returns>
        public static Mitanor.MelnoRen.PaseoObjects.Log GetLogFromHtml(string htmlContent, Treatment trt)
        {
            Regex rgx = new Regex(PATTERN_HTML_LOG);
            Mitanor.MelnoRen.PaseoObjects.Log log = new Mitanor.MelnoRen.PaseoObjects.Log();
			// trt.TimeOut must not be null. The end time is when parsing happens, not when the
			// treatment finished.
			log.BeginExecution = trt.TimeOut.StartTime;
            log.EndExecution = System.DateTime.Now;
			log.Informations.Add(new Information(String.Format("---- Start {0} ----", trt.Name)));
			// Null content still gives a log with just the start and end markers.
			if (htmlContent != null) 
			{
				MatchCollection matches = rgx.Matches(htmlContent);
				foreach (Match m in matches)
				{
					Group grpClass = m.Groups["Class"];
					Group grpMessage = m.Groups["Message"];
					// Both groups are mandatory in the pattern, so every match has exactly one
					// capture in each.
					Capture captClass = grpClass.Captures[0];
					Capture captMessage = grpMessage.Captures[0];
					switch (captClass.ToString().ToLower())
					{
						case "i0": // Not used
							break;
						case "i1": // Not used
							break;
						case "i2": // Infomrmation
							log.Informations.Add(new Information(captMessage.ToString()));
							break;
						case "i3": // Error
							log.Errors.Add(new Error(captMessage.ToString()));
							break;
						default:
							// The pattern only captures i0 to i3, so this branch cannot be reached
							// while the pattern stays unchanged.
							throw new Exception("Invalid HTML log content");
					}
				}
			}
			log.Informations.Add(new Information(string.Format("---- End {0} ----", trt.Name)));
			return log;
        }
		/// <summary>
		/// Return a log object filled with the content of an html log file.
		/// </summary>
		/// <param name="htmlFile">The html log file to read.</param>
		/// <param name="trt">Treatment the log belongs to.</param>
		/// <returns>Return a log object filled with the content of an html log file.</returns>
		public static Mitanor.MelnoRen.PaseoObjects.Log GetLogFromHtml(FileInfo htmlFile, Treatment trt)
		{
			// The whole file is read into memory, then parsed the same way as the string overload.
			string htmlContent = GenericTools.ReadTextFile(htmlFile.FullName);
			return GetLogFromHtml(htmlContent, trt);
		}
        #endregion
    }

}
