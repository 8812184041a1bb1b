/*
 * Static entry point for working with a PaseoCommand. It loads and saves scenarios through
 * SerializationTools, reads statuses, results and variables, fills in the header, edits the
 * footer's put and get file lists, and sends the command as XML through NetworkTools. A usual
 * order is LoadScenario, then the variable and footer edits, then SetHeader, then SendScenario;
 * the four-argument SendScenario calls SetHeader itself. The getters throw NullObjectException for
 * a null command, and the treatment, loop and variable lookups also throw it when nothing matches.
 * The footer methods do not check the command for null.
 */
using System;
using System.Collections;
using System.Net;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.MelnoRen.Exceptions;
using Mitanor.MelnoRen.PaseoCommunication;

namespace Mitanor.SDK
{
	/// <summary>
	/// Point d'entrée statique pour manipuler, enregistrer et envoyer des scénarios.
	/// </summary>
	public sealed class PaseoSDK
	{
		/// <summary>
		/// With a private constructor the class cannot be created, so it is used only through its
		/// static members.
		/// </summary>
		private PaseoSDK()
		{
		}

		/// <summary>
		/// Charge un scénario depuis un fichier et lui attribue un nouvel identifiant de job.
		/// </summary>
		public static PaseoCommand LoadScenario(string scenarioFilePath)
		{
			// The resource manager is needed only for the message of the missing-file exception.
			PaseoRessourcesManager resMgr = new PaseoRessourcesManager();
			if (!System.IO.File.Exists(scenarioFilePath))
				throw new System.IO.FileNotFoundException(resMgr.GetRessource("Common.Messages.InvalidFilePath"), scenarioFilePath);
			PaseoCommand command = SerializationTools.DeserializePaseoCommand(scenarioFilePath);
			// A fresh GUID replaces the job ID stored in the file, so loading the same file twice
			// gives two distinct jobs.
			command.Header.JobID = Guid.NewGuid().ToString();
			return command;
		}

		/// <summary>
		/// Enregistre un scénario dans un fichier.
		/// </summary>
		public static void SaveScenario(PaseoCommand commandToSave, string destinationFilePath)
		{
			SerializationTools.SerializePaseoCommand(commandToSave, destinationFilePath);
		}

		public static string GetJobID(PaseoCommand command)
		{
			if (command != null)
				return command.Header.JobID;
			// Only a null command is checked; a command without a header fails with a
			// NullReferenceException instead.
			throw new NullObjectException("GetJobID(PaseoCommand command)");
		}

		public static PaseoStatus GetScenarioStatus(PaseoCommand command)
		{
			if (command != null)
				return command.Scenario.Status;
			throw new NullObjectException("GetScenarioStatus(PaseoCommand command)");
		}

		public static PaseoStatus GetTreatmentStatus(PaseoCommand command, string treatmentName)
		{
			if (command != null)
			{
				// The lookup here is by treatment name; the overload below uses the Guid indexer
				// of the same collection.
				Treatment treatment = command.Scenario.Treatments.GetTreatmentByName(treatmentName);
				if (treatment == null)
					throw new NullObjectException("GetTreatmentStatus(PaseoCommand command, string treatmentName)");
				return treatment.Status;
			}
			throw new NullObjectException("GetTreatmentStatus(PaseoCommand command, string treatmentName)");
		}

		public static PaseoStatus GetTreatmentStatus(PaseoCommand command, Guid treatmentID)
		{
			if (command != null)
			{
				Treatment treatment = command.Scenario.Treatments[treatmentID];
				if (treatment == null)
					throw new NullObjectException("GetTreatmentStatus(PaseoCommand command, Guid treatmentID)");
				return treatment.Status;
			}
			throw new NullObjectException("GetTreatmentStatus(PaseoCommand command, Guid treatmentID)");
		}

		public static TreatmentResult GetTreatmentResult(PaseoCommand command, string treatmentName)
		{
			if (command != null)
			{
				Treatment treatment = command.Scenario.Treatments.GetTreatmentByName(treatmentName);
				if (treatment == null)
					throw new NullObjectException("GetTreatmentResult(PaseoCommand command, string treatmentName)");
				return treatment.Result;
			}
			throw new NullObjectException("GetTreatmentResult(PaseoCommand command, string treatmentName)");
		}

		public static PaseoStatus GetLoopStatus(PaseoCommand command, string loopName)
		{
			if (command != null)
			{
				Loop loop = command.Scenario.Loops.GetLoopByName(loopName);
				if (loop == null)
					throw new NullObjectException("GetLoopStatus(PaseoCommand command, string loopName)");
				return loop.Status;
			}
			throw new NullObjectException("GetLoopStatus(PaseoCommand command, string loopName)");
		}

		public static Variable GetVariable(PaseoCommand command, string variableName)
		{
			if (command != null)
			{
				// Variables are indexed by name, and a missing name gives null, which is turned
				// into NullObjectException.
				Variable variable = command.Scenario.Variables[variableName];
				if (variable == null)
					throw new NullObjectException("GetVariable(PaseoCommand command, string variableName)");
				return variable;
			}
			throw new NullObjectException("GetVariable(PaseoCommand command, string variableName)");
		}

		/// <summary>
		/// Ajoute la variable au scénario si aucune variable de même nom n'existe.
		/// </summary>
		public static void SetVariable(ref PaseoCommand command, Variable v)
		{
			if (command != null && v != null)
			{
				Variable existing = command.Scenario.Variables[v.Name];
				// An existing variable with the same name is kept and v is dropped; this method
				// never replaces or updates a value.
				if (existing == null)
					command.Scenario.Variables.Add(v);
				return;
			}
			throw new NullObjectException("SetVariable(ref PaseoCommand command, Variable v)");
		}

		/// <summary>
		/// Renseigne l'émetteur et le moteur d'exécution cible dans l'entête de la commande.
		/// </summary>
		public static void SetHeader(ref PaseoCommand command, int localPort, string targetIPAdress, int targetPort)
		{
			if (command != null)
			{
				// A new emitter is created on each call, so values from an earlier call are not
				// kept.
				command.Header.ScenarioEmitter = new ScenarioEmitter();
				ArrayList addresses = NetworkTools.GetIPAdressList();
				// With one local address the first one is used; with two or more, the second (for
				// example, from [a, b, c] the emitter gets b). With none, the IP is left unset.
				if (addresses.Count == 1)
					command.Header.ScenarioEmitter.IP = addresses[0].ToString();
				else if (addresses.Count > 1)
					command.Header.ScenarioEmitter.IP = addresses[1].ToString();
				command.Header.ScenarioEmitter.Port = localPort;
				command.Header.ExecutionEngine = new ExecutionEngine(targetIPAdress, targetPort);
				// The task type is always forced to Execution, whatever the command held before.
				command.Header.TaskType = PaseoTaskType.Execution;
				return;
			}
			throw new NullObjectException("SetHeader(ref PaseoCommand command, string targetIPAdress, int targetPort)");
		}

		public static void FooterAddFileToPutList(ref PaseoCommand command, string ID, string sourcePath, string targetPath, PaseoFileType type)
		{
			string fileID;
			// A null or empty ID gives the entry a new GUID, so callers that pass no ID cannot
			// remove or reload it later unless they read the ID back.
			if (ID != string.Empty && ID != null)
				fileID = ID;
			else
				fileID = Guid.NewGuid().ToString();
			File file = new File(fileID, sourcePath, targetPath, type, ":", false);
			// The source file is read now, at add time; later changes to it are not sent unless
			// FooterLoadFileToPutList is called. A Text file travels as its text, which the engine
			// writes as it is; a Binary file as its bytes.
			file.Data = ReadPutData(file, file.SourcePath);
			command.Footer.FileExchangeList.PutList.Add(file);
		}

		public static void FooterRemoveFileFromPutList(ref PaseoCommand command, string ID)
		{
			File file = command.Footer.FileExchangeList.PutList[ID];
			if (file == null)
				throw new NullObjectException("FooterRemoveFileFromPutList(ref PaseoCommand command, string ID)");
			command.Footer.FileExchangeList.PutList.Remove(file);
		}

		public static void FooterAddFileToGetList(ref PaseoCommand command, string ID, string sourcePath, string targetPath, PaseoFileType type, bool deleteAfterGet)
		{
			string fileID;
			if (ID != string.Empty && ID != null)
				fileID = ID;
			else
				fileID = Guid.NewGuid().ToString();
			// Unlike a put entry, no file content is read here; only the paths, type and delete
			// flag are stored.
			File file = new File(fileID, sourcePath, targetPath, type, ":", deleteAfterGet);
			command.Footer.FileExchangeList.GetList.Add(file);
		}

		public static void FooterRemoveFileFromGetList(ref PaseoCommand command, string ID)
		{
			File file = command.Footer.FileExchangeList.GetList[ID];
			if (file == null)
				throw new NullObjectException("FooterRemoveFileFromGetList(ref PaseoCommand command, string ID)");
			command.Footer.FileExchangeList.GetList.Remove(file);
		}

		public static void FooterSaveFileFromGetList(ref PaseoCommand command, string ID)
		{
			File file = command.Footer.FileExchangeList.GetList[ID];
			if (file == null)
				throw new NullObjectException("FooterSaveFileFromGetList(ref PaseoCommand command, string ID)");
			// The entry's data is written to its SourcePath, while FooterLoadFileToGetList writes
			// it to a path chosen by the caller.
			GenericTools.BytesToBinaryFile(file.Data, file.SourcePath, new char[] { ':' });
		}

		public static void FooterLoadFileToPutList(ref PaseoCommand command, string sourceFilePath, string ID)
		{
			// An unknown ID gives a null file and a NullReferenceException; when reading yields
			// null the put entry is left untouched.
			File file = command.Footer.FileExchangeList.PutList[ID];
			string data = ReadPutData(file, sourceFilePath);
			if (data != null)
			{
				file.Data = data;
			}
		}

		/// <summary>
		/// For a Text entry, a missing file gives null, so FooterAddFileToPutList stores null data
		/// while FooterLoadFileToPutList keeps the old data. Every other type is read through
		/// BinaryFileToBytes with ":" as the separator.
		/// </summary>
		private static string ReadPutData(File file, string sourceFilePath)
		{
			if (file.Type == PaseoFileType.Text)
				return System.IO.File.Exists(sourceFilePath) ? GenericTools.ReadTextFile(sourceFilePath) : null;
			return GenericTools.BinaryFileToBytes(sourceFilePath, ":");
		}

		/// <summary>
		/// An unknown ID gives a null entry and a NullReferenceException; otherwise the result of
		/// BytesToBinaryFile is returned.
		/// </summary>
		public static bool FooterLoadFileToGetList(ref PaseoCommand command, string outputFilePath, string ID)
		{
			File file = command.Footer.FileExchangeList.GetList[ID];
			return GenericTools.BytesToBinaryFile(file.Data, outputFilePath, new char[] { ':' });
		}

		public static IPListener OpenListener(int localPort)
		{
			return new IPListener(localPort);
		}

		/// <summary>
		/// Envoie le scénario au moteur d'exécution indiqué dans l'entête.
		/// </summary>
		public static bool SendScenario(PaseoCommand command)
		{
			// The header's ExecutionEngine must already be set, for example by SetHeader.
			// IPAddress.Parse throws a FormatException when its IP is not a valid address.
			if (command != null)
				return NetworkTools.Send(IPAddress.Parse(command.Header.ExecutionEngine.IP), command.Header.ExecutionEngine.Port, SerializationTools.ObjectToXml(command));
			throw new NullObjectException("SendScenario(PaseoCommand command)");
		}

		/// <summary>
		/// Renseigne l'entête puis envoie le scénario au moteur d'exécution.
		/// </summary>
		public static bool SendScenario(ref PaseoCommand command, int localPort, string targetIPAdress, int targetPort)
		{
			if (command != null)
			{
				// The header is filled first, so the target comes from the arguments and not from
				// any earlier header.
				SetHeader(ref command, localPort, targetIPAdress, targetPort);
				return NetworkTools.Send(IPAddress.Parse(command.Header.ExecutionEngine.IP), command.Header.ExecutionEngine.Port, SerializationTools.ObjectToXml(command));
			}
			throw new NullObjectException("SendScenario(PaseoCommand command)");
		}
	}
}
