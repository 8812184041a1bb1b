using System;
using System.IO;
using File = System.IO.File;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Mitanor.Controls.AddFlow;
using Mitanor.Controls.EditBox.Network;
using Mitanor.MelnoRen.CALLENIAScenarioDesigner;
using Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.PaseoWrappers;
using Mitanor.MelnoRen.RegistryOps;
using Mitanor.MelnoRen.SettingsObjects;
using Mitanor.MelnoRen.ToolBox;
using Xunit;

namespace Paseo.Tests
{
	/// <summary>
	/// The scenario sheet of the designer (036): validation, and a run on the engine with its
	/// results shown in the execution monitor.
	/// </summary>
	[Collection("PaseoRegistry")]
	public class ScenarioRunTests
	{
		private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
		private readonly EngineFixture fixture;
		public ScenarioRunTests(EngineFixture fixture) { this.fixture = fixture; }

		private static Treatment Timer(string name, string condition)
		{
			Treatment t = new Treatment(name);
			t.Code = 87;
			t.Status = PaseoStatus.Standby;
			t.Validated = true;
			t.Condition.Formula = condition;
			// A condition typed by the user, not made from links
			t.Condition.Edited = condition != string.Empty;
			t.Properties.Add(new Property("interval", "0.2", PaseoCustomType.Numeric));
			t.Properties.Add(new Property("unit", "Seconds", PaseoCustomType.Text));
			// "type" as the timer's plug-ins write it; the documentation reads "Type"
			t.Properties.Add(new Property("type", "87", PaseoCustomType.PInteger));
			return t;
		}

		/// <summary>The designer's shared state; the engine's results come back to listenPort.</summary>
		private static void Designer(int listenPort)
		{
			ProfileManager profiles = new ProfileManager(true);
			Program.ConnectedProfile = new Profile("run-" + Guid.NewGuid().ToString("N"));
			profiles.AdministratorsGroup.AddProfile(Program.ConnectedProfile);
			profiles.LinkProfilesToGroup();
			Program.DesignerPreferences = new Preferences(true);
			Program.DesignerPreferences.LocalIP = "127.0.0.1";
			Program.DesignerPreferences.LocalPort = listenPort;
			Program.DesignerClipBoard = new Mitanor.Controls.Toolbox.PaseoClipboard();
			Program.WrappersManager = new DesignAssemblyManager();
		}

		[Fact]
		public void ValidationReportsMissingPlugInEmptyAndInvalidConditions()
		{
			Designer(EngineFixture.FreePort());
			using (frmScenarioView sheet = new frmScenarioView(null, false, ScenarioViewMode.Design))
			{
				sheet.MasterView.AddTreatmentNode(Timer("T1", ""));
				sheet.MasterView.AddTreatmentNode(Timer("T2", "@T1.Status@ = Complete"));
				sheet.MasterView.AddTreatmentNode(Timer("T3", "@T1.Status@ ="));
				// A condition on a node that is not in the scenario
				sheet.MasterView.AddTreatmentNode(Timer("T4", "@Gone.Status@ = Complete"));
				sheet.ScenarioCommand.Scenario.LifeTime = new ScenarioLifeTime(1, TimeUnit.Minutes);
				DebugResults results = null;
				sheet.ScenarioValidationResults += delegate (object sender, DebugResults r) { results = r; };

				Assert.False((bool)typeof(frmScenarioView).GetMethod("ValidateScenario", Private).Invoke(sheet, new object[] { true }));
				string[] items = results.Cast<DebugItem>().Select(i => i.Type + " " + i.Text).ToArray();
				Assert.Contains("Error T1: Cannot load the wrapper 87.", items);
				Assert.Contains("Error T2: Cannot load the wrapper 87.", items);
				Assert.Contains("Warning The treatment 'T1' has no condition: it starts with the scenario.", items);
				Assert.Contains("Error T3: Syntax error in the formula '@T1.Status@ ='.", items);
				Assert.Contains("Error T4: Syntax error in the formula '@Gone.Status@ = Complete'.", items);
				// T2's reference to T1's status is a valid condition
				Assert.Equal(7, items.Length);
			}
		}

		[Fact]
		public void ScenarioRunFromTheMonitorComesBackComplete()
		{
			TcpListener designer = new TcpListener(IPAddress.Loopback, 0);
			designer.Start();
			Designer(((IPEndPoint)designer.LocalEndpoint).Port);
			PaseoCommand command = new PaseoCommand();
			command.Scenario.Name = "RunTest" + Guid.NewGuid().ToString("N");
			command.Scenario.Treatments.Add(Timer("T1", ""));
			command.Scenario.Treatments.Add(Timer("T2", "@T1.Status@ = Complete"));
			foreach (Treatment t in command.Scenario.Treatments)
				t.Parent = command.Scenario.ID;
			// The engine refuses a command whose lifetime has elapsed when it arrives
			command.Scenario.LifeTime = new ScenarioLifeTime(1, TimeUnit.Minutes);
			// The variables that a design sheet of this machine wrote stay after the run
			Variable total = new Variable("total", "1", PaseoCustomType.Numeric, PaseoScope.Scenario);
			command.Scenario.Variables.Add(total);
			new RegistryManager().WriteVariableToRegistry(command.Scenario.ID, total);
			// The timer's catalog entry, with the small image the documentation shows
			Mitanor.MelnoRen.Catalog.CatalogEntry entry = new Mitanor.MelnoRen.Catalog.CatalogEntry(87);
			entry.SmallImageData = IconsToolbox.ConvertBitmapToString(new System.Drawing.Bitmap(16, 16));
			SerializationTools.SerializeCatalogEntry(entry, Path.Combine(fixture.Home, "catalogs", "87.xml"));
			var engine = fixture.NewEngine();
			engine.Start();
			using (frmScenarioView monitor = new frmScenarioView(null, false, ScenarioViewMode.ExecutionMonitor))
			try
			{
				monitor.LoadScenario(null, command);
				((PaseoIPAdress)typeof(frmScenarioView).GetField("piaScenarioTarget", Private).GetValue(monitor)).Text = "127.0.0.1";
				((Janus.Windows.GridEX.EditControls.NumericEditBox)typeof(frmScenarioView).GetField("txtPort", Private).GetValue(monitor)).Value = fixture.ListenPort;
				typeof(frmScenarioView).GetMethod("StartExecution", Private).Invoke(monitor, new object[] { ExecutionMode.Drived });

				var accept = designer.AcceptTcpClientAsync();
				Assert.True(accept.Wait(10000));
				PaseoCommand back = (PaseoCommand)SerializationTools.XmlToObject(new StreamReader(accept.Result.GetStream()).ReadToEnd());
				Assert.True(monitor.RefreshExecution(back));

				TreatmentNode[] nodes = ((Lassalle.Flow.AddFlow)monitor.MasterView).Nodes.OfType<TreatmentNode>().ToArray();
				Assert.Equal(2, nodes.Length);
				Assert.All(nodes, n => Assert.Equal(PaseoStatus.Complete, n.Status));
				Assert.Single(monitor.ScenarioCommand.Scenario.Treatments[nodes[1].UniqueIdentifierString].TreatmentLogs);
				Assert.True(File.Exists(SerializationTools.GetBackupExecutionFilePath(monitor.ScenarioCommand)), "backup");

				// The run's report: HTML site and PDF
				string index = monitor.GenerateScenarioDocumentation(DocumentationType.Execution, fixture.Home);
				Assert.True(File.Exists(index), index);
				Assert.True(File.Exists(Path.Combine(fixture.Home, command.Scenario.Name + ".pdf")), "pdf");
				Assert.NotNull(new RegistryManager().GetVariable(command.Scenario.ID, "total"));
			}
			finally
			{
				engine.Stop();
				designer.Stop();
				new RegistryManager().DeleteSubKey(PaseoKeys.Variables, command.Scenario.ID, true);
				Directory.Delete(Path.GetDirectoryName(SerializationTools.GetBackupExecutionFilePath(command)), true);
			}
		}
	}
}
