using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using Mitanor.MelnoRen.SettingsObjects;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.Exceptions;
using Mitanor.MelnoRen.Catalog;

namespace Mitanor.MelnoRen.ToolBox
{
	/// <summary>
	/// Static XML load and save helpers. The private constructor blocks instantiation. Most calls
	/// print errors to the console and return null instead of throwing.
	/// </summary>
	public sealed class SerializationTools
	{
		private SerializationTools()
		{
		}

		#region Serializer builder
		/// <summary>
		/// Generates a specifical serializer for the specified PaseoObjectType
        /// </summary>
        /// <param name="type">object type to serialize</param>
        /// <returns>XmlSerializer corresponding to type</returns>
		private static XmlSerializer GetPaseoSerializer(PaseoObjectType type)
		{
			XmlSerializer s = null;
			switch(type)
			{
				case PaseoObjectType.Header:
					s = new XmlSerializer(typeof(Header));
					break;
				case PaseoObjectType.Scenario:
					s = new XmlSerializer(typeof(Scenario));
					break;
				case PaseoObjectType.Treatment:
					s = new XmlSerializer(typeof(Treatment));
					break;
				case PaseoObjectType.Loop:
					s = new XmlSerializer(typeof(Loop));
					break;
				case PaseoObjectType.Note:
					s = new XmlSerializer(typeof(Note));
					break;
				case PaseoObjectType.Footer:
					s = new XmlSerializer(typeof(Footer));
					break;
				case PaseoObjectType.PaseoCommand:
					s = new XmlSerializer(typeof(PaseoCommand));
					break;
				case PaseoObjectType.Preferences:
					s = new XmlSerializer(typeof(Preferences));
					break;
				case PaseoObjectType.ProfileManager:
					s = new XmlSerializer(typeof(ProfileManager));
					break;
				case PaseoObjectType.ScenarioInfoFile:
					s = new XmlSerializer(typeof(ScenarioInfoFile));
					break;
				case PaseoObjectType.CatalogEntry:
					s = new XmlSerializer(typeof(CatalogEntry));
					break;
				default:
					throw new InvalidTypeException();
			}
			return s;
		}
		
		/// <summary>
		/// Chooses a serializer from the runtime type. Unlike the enum overload, this one also
		/// handles Variable. Any other type throws InvalidTypeException.
		/// </summary>
		private static XmlSerializer GetPaseoSerializer(Object sourceObject)
		{
			XmlSerializer s = null;
			if (sourceObject is Header)
			{
				s = new XmlSerializer(typeof(Header));
			}
			else if (sourceObject is Scenario)
			{
				s = new XmlSerializer(typeof(Scenario));
			}						
			else if (sourceObject is Treatment)
			{
				s = new XmlSerializer(typeof(Treatment));
			}						
			else if (sourceObject is Variable)
			{
				s = new XmlSerializer(typeof(Variable));
			}						
			else if (sourceObject is Loop)
			{
				s = new XmlSerializer(typeof(Loop));
			}						
			else if (sourceObject is Note)
			{
				s = new XmlSerializer(typeof(Note));
			}						
			else if (sourceObject is Footer)
			{
				s = new XmlSerializer(typeof(Footer));
			}						
			else if (sourceObject is PaseoCommand)
			{
				s = new XmlSerializer(typeof(PaseoCommand));
			}						
			else if (sourceObject is Preferences)
			{
				s = new XmlSerializer(typeof(Preferences));
			}						
			else if (sourceObject is ProfileManager)
			{
				s = new XmlSerializer(typeof(ProfileManager));
			}						
			else if (sourceObject is ScenarioInfoFile)
			{
				s = new XmlSerializer(typeof(ScenarioInfoFile));
			}
			else if (sourceObject is CatalogEntry)
			{
				s = new XmlSerializer(typeof(CatalogEntry));
			}
			else
			{
				throw new InvalidTypeException();
			}
			return s;
		}
		#endregion

		#region API

		/// <summary>
		/// Serializes an object to an xml string
		/// </summary>
		/// <param name="target">object to serialize</param>
		/// <returns>An xml string representation of the object to serialize</returns>
		public static string ObjectToXml(object target)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				StringWriter w = new StringWriter(sb);
				XmlSerializer s = SerializationTools.GetPaseoSerializer(target);
				// A StringWriter is UTF-16, so the declaration is rewritten below. Only the text
				// label changes, not the string itself.
				s.Serialize(w, target);
				// Changement de l'encodage du fichier
				return sb.ToString().Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", "<?xml version=\"1.0\" encoding=\"Windows-1252\"?>");
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Deserializes a Xml string to a PaseoCommand object
		/// </summary>
		/// <param name="xmlCommand">PaseoCommand in xml string representation to deserialize</param>
		/// <returns>A PaseoCommand object built from the xml string passed as parameter</returns>
		public static Object XmlToObject(string xmlCommand)
		{
			try
			{
				StringReader w = new StringReader(xmlCommand);
				// Always reads the XML as a PaseoCommand, whatever the root element is.
				XmlSerializer s = SerializationTools.GetPaseoSerializer(PaseoObjectType.PaseoCommand);
				return s.Deserialize(w);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Deserialize a xml file to a PaseoCommand object
		/// </summary>
		/// <param name="fileName">full filepath of the paseocommand's file</param>
		/// <returns>A new PaseoCommand instance</returns>
		public static PaseoCommand DeserializePaseoCommand(string fileName)
		{
			try
			{
				return (PaseoCommand)SerializationTools.Deserialize(fileName, PaseoObjectType.PaseoCommand);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
                return null;
			}
		}

		/// <summary>
		/// Serializes any Paseo element as a xml file to an specified file path
		/// </summary>
		/// <param name="paseoElement">Element to serialize (Header, Scenario, Treatment, Loop, Note, Footer, PaseoCommand)</param>
		/// <param name="outputFilePath">File path to generate</param>
		public static void Serialize(object paseoElement, string outputFilePath)
		{
			Stream fs = null;

			try
			{
				XmlSerializer s = SerializationTools.GetPaseoSerializer(paseoElement);

				fs = new FileStream(outputFilePath, FileMode.Create);
				XmlTextWriter w = new XmlTextWriter(fs, Encoding.Default);
				w.Formatting = Formatting.Indented;
				s.Serialize(w, paseoElement);
				// The writer is closed before the stream so buffered output is flushed.
				w.Close();
				fs.Close();
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
				try
				{
					// The stream is null if the failure happened before it was opened. The empty
					// catch absorbs that case.
					fs.Close();
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Deserialize a xml file to an specified object
		/// </summary>
		/// <param name="fileName">File to deserialize</param>
		/// <param name="outputType">Output object type</param>
		/// <returns>Object corresponding to the outputType setting</returns>
		public static Object  Deserialize(string fileName, PaseoObjectType outputType)
		{
			try
			{
				FileInfo f = new FileInfo(fileName);

				if (f.Exists)
				{
					XmlSerializer s = SerializationTools.GetPaseoSerializer(outputType);
					// Reads with Encoding.Default to match how Serialize writes.
					StreamReader r = new StreamReader(fileName, Encoding.Default);
					object paseoObject = s.Deserialize(r);
					r.Close();
					// Each cast checks that the root element matched the requested type. A
					// mismatch throws and ends in null.
					switch (outputType)
					{
						case PaseoObjectType.CatalogEntry:
							return (CatalogEntry)paseoObject;
						case PaseoObjectType.Footer:
							return (Footer)paseoObject;
						case PaseoObjectType.Header:
							return (Header)paseoObject;
						case PaseoObjectType.Loop:
							return (Loop)paseoObject;
						case PaseoObjectType.Note:
							return (Note)paseoObject;
						case PaseoObjectType.PaseoCommand:
							return (PaseoCommand)paseoObject;
						case PaseoObjectType.Preferences:
							return (Preferences)paseoObject;
						case PaseoObjectType.ProfileManager:
							return (ProfileManager)paseoObject;
						case PaseoObjectType.Scenario:
							return (Scenario)paseoObject;
						case PaseoObjectType.ScenarioInfoFile:
							return (ScenarioInfoFile)paseoObject;
						case PaseoObjectType.Treatment:
							return (Treatment)paseoObject;
						default:
							throw new InvalidTypeException();
					}
				}
				return null;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return null;
			}
		}

        /// <summary>
        /// Shortcut to Serialize (help build the state machine)
        /// </summary>
        /// <param name="pc">Paseo command to serialize</param>
        /// <param name="outputFilePath">File path to generate</param>
        public static void SerializePaseoCommand(PaseoCommand pc, string outputFilePath)
        {
            SerializationTools.Serialize(pc, outputFilePath);
        }

		/// <summary>
		/// Convert a Preferences object to the corresponding xml file
		/// </summary>
		/// <param name="p">Preferences object to serialize</param>
		public static void SerializePreferences(Preferences p, string outputFilePath)
		{
            SerializationTools.Serialize(p, outputFilePath);
		}

		/// <summary>
		/// Convert a xml file to the corresponding Preferences object
		/// </summary>
		/// <param name="fileName">File path to deserialize</param>
		/// <returns>Paseo Preferences object</returns>
		public static Preferences DeserializePreferences(string fileName)
		{
			try
			{
				return (Preferences)SerializationTools.Deserialize(fileName, PaseoObjectType.Preferences);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
                return null;
			}
		}


        /// <summary>
        /// Convert a Profile manager to the corresponding xml file
        /// </summary>
        /// <param name="p">ProfileManager object to serialize</param>
        public static void SerializeProfileManager(ProfileManager p, string outputFilePath)
		{
            FileInfo f = new FileInfo(outputFilePath);
            if (!Directory.Exists(f.DirectoryName))
            {
                Directory.CreateDirectory(f.DirectoryName);
            }
            SerializationTools.Serialize(p, outputFilePath);
		}

		
        /// <summary>
        /// Convert a xml file to the corresponding ProfileManager object
        /// </summary>
        /// <param name="fileName">Xml file path</param>
        /// <returns>Paseo ProfileManager</returns>
        public static ProfileManager DeserializeProfileManager(string fileName)
        {
            try
            {
                ProfileManager pm = (ProfileManager)SerializationTools.Deserialize(fileName, PaseoObjectType.ProfileManager);
                if (pm != null)
                {
                    // Profile-to-group links are rebuilt after loading. This is skipped when
                    // loading returned null.
                    pm.LinkProfilesToGroup();
                }
                return pm;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
		}


        /// <summary>
        /// Convert a ScenarioInfoFile object to the corresponding xml file
        /// </summary>
        /// <param name="sif">ScenarioInfoFile object to serialize</param>
        /// <param name="outputFilePath">File path to generate</param>
        public static void SerializeScenarioInfoFile(ScenarioInfoFile sif, string outputFilePath)
        {
            FileInfo f = new FileInfo(outputFilePath);
            if (!Directory.Exists(f.DirectoryName))
            {
                Directory.CreateDirectory(f.DirectoryName);
            }
            SerializationTools.Serialize(sif, outputFilePath);
        }


        /// <summary>
        /// Convert a xml file to the corresponding ScenarioInfoFile object
        /// </summary>
        /// <param name="fileName">Xml file path</param>
        /// <returns>Paseo ScenarioInfoFile</returns>
        public static ScenarioInfoFile DeserializeScenarioInfoFile(string fileName)
        {
            try
            {
                return (ScenarioInfoFile)SerializationTools.Deserialize(fileName, PaseoObjectType.ScenarioInfoFile);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Convert a CatalogEntry object to the corresponding xml file
        /// </summary>
        /// <param name="catalog">CatalogEntry object to serialize</param>
        /// <param name="outputFilePath">File path to generate</param>
        public static void SerializeCatalogEntry(CatalogEntry catalog, string outputFilePath)
        {
            FileInfo f = new FileInfo(outputFilePath);
            if (!Directory.Exists(f.DirectoryName))
            {
                Directory.CreateDirectory(f.DirectoryName);
            }
            SerializationTools.Serialize(catalog, outputFilePath);
        }


        /// <summary>
        /// Convert a xml file to the corresponding CatalogEntry object
        /// </summary>
        /// <param name="fileName">Xml file path</param>
        /// <returns>Paseo CatalogEntry</returns>
        public static CatalogEntry DeserializeCatalogEntry(string fileName)
        {
            try
            {
                return (CatalogEntry)SerializationTools.Deserialize(fileName, PaseoObjectType.CatalogEntry);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

		/// <summary>
		/// Backup layout is &lt;execution backup path&gt;/&lt;scenario name&gt;/&lt;JobID&gt;.xml.
		/// The folder is created if needed.
		/// </summary>
		public static string GetBackupExecutionFilePath(PaseoCommand execution)
		{
			string path = Path.Combine(Preferences.GetExecutionBackupPath(), execution.Scenario.Name);
			// CreateDirectory does nothing if the folder already exists.
			Directory.CreateDirectory(path);
			string fileName = string.Format("{0}.xml", execution.Header.JobID);
			return Path.Combine(path, fileName);
		}
		
		/// <summary>
		/// Saving again with the same scenario name and JobID overwrites the earlier backup. Write
		/// errors are only printed to the console.
		/// </summary>
		public static void BackupExecution(PaseoCommand execution)
		{
			string pathFile = GetBackupExecutionFilePath(execution);
			SerializePaseoCommand(execution, pathFile);
		}

		#endregion
	}
}
