using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.SettingsObjects;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.SDK;
using Xunit;
using File = System.IO.File;

namespace Paseo.Tests
{
	/// <summary>
	/// A temporary PaseoHome whose bin holds PaseoScenarioListener.exe, a parameters XML with the
	/// PaseoScenarioExecutor group, a profile file with login "alice" / "secret", and the registry
	/// values that point at them (put back at the end). Paths are given with '\' as the API's
	/// switches require (MONO_IOMAP=all).
	/// </summary>
	public class ApiFixture : IDisposable
	{
		private static readonly string[] Values = { "PaseoHome", "PaseoParamsFilePath", ProfileManager.PROFILEMANAGER_REGISTRY_VALUE_NAME };
		public readonly string Home = Path.Combine(Path.GetTempPath(), "paseo-api-" + Guid.NewGuid().ToString("N"));
		public readonly int ListenerPort = EngineFixture.FreePort();
		public readonly int EnginePort = EngineFixture.FreePort();
		private readonly object[] old = new object[Values.Length];

		public ApiFixture()
		{
			string bin = Path.Combine(Home, "bin");
			Directory.CreateDirectory(bin);
			Directory.CreateDirectory(Path.Combine(Home, "work"));
			Directory.CreateDirectory(Path.Combine(Home, "catalogs"));
			foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
				if (file.EndsWith(".dll") || file.EndsWith("PaseoScenarioListener.exe"))
					File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
			string parameters = Path.Combine(Home, "PaseoParams.xml");
			File.WriteAllText(parameters, "<PaseoCommonParams><Group id='PaseoScenarioExecutor' resourceKey='PaseoScenarioExecutor' type='Application'>"
				+ "<Parameter key='WorkingDirectory' value='" + Path.Combine(Home, "work") + "'/><Parameter key='ListenPort' value='" + ListenerPort + "'/></Group>"
				+ EngineFixture.EngineGroups(EnginePort) + "</PaseoCommonParams>");
			ProfileManager pm = new ProfileManager(true);
			Profile alice = new Profile("alice");
			alice.CryptPassword("secret");
			pm.UsersGroup.AddProfile(alice);
			string profiles = Path.Combine(Home, "ProfileManager.xml");
			SerializationTools.SerializeProfileManager(pm, profiles);
			string[] set = { Home, parameters, profiles };
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\PASEO\Configuration"))
				for (int i = 0; i < Values.Length; i++)
				{
					old[i] = key.GetValue(Values[i]);
					key.SetValue(Values[i], set[i]);
				}
		}

		public string WinPath(string name)
		{
			return Path.Combine(Home, name).Replace('/', '\\');
		}

		public void Dispose()
		{
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\PASEO\Configuration"))
				for (int i = 0; i < Values.Length; i++)
					if (old[i] != null) key.SetValue(Values[i], old[i]); else key.DeleteValue(Values[i], false);
			// The listeners the API started run from this Home (Mono names them all mono-sgen).
			foreach (Process p in Process.GetProcesses())
				try
				{
					if (File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains(Path.GetFileName(Home)))
						p.Kill();
				}
				catch (Exception) { }
			Directory.Delete(Home, true);
		}
	}

	[Collection("PaseoRegistry")]
	public class ApiTests : IClassFixture<ApiFixture>
	{
		private readonly ApiFixture fixture;
		private readonly EngineFixture engines;
		private readonly string scenario;

		public ApiTests(ApiFixture fixture, EngineFixture engines)
		{
			this.fixture = fixture;
			this.engines = engines;
			scenario = fixture.WinPath("scenario.xml");
			PaseoCommand command = new PaseoCommand();
			command.Scenario.Name = "ApiTest";
			SerializationTools.SerializePaseoCommand(command, scenario);
		}

		private static int Run(params string[] args)
		{
			Console.SetIn(new StringReader(""));
			Environment.ExitCode = 0;
			typeof(Mitanor.MelnoRen.API.Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
			int code = Environment.ExitCode;
			Environment.ExitCode = 0;
			return code;
		}

		[Fact]
		public void ScenarioIsSentToEngineAndResultWrittenToResponseFile()
		{
			TcpListener engine = new TcpListener(IPAddress.Loopback, 0);
			engine.Start();
			string response = fixture.WinPath("response.xml");
			try
			{
				Assert.Equal(0, Run("/S:" + scenario, "/D:" + response, "/L:alice", "/P:secret", "/T:127.0.0.1," + ((IPEndPoint)engine.LocalEndpoint).Port));
				var accept = engine.AcceptTcpClientAsync();
				Assert.True(accept.Wait(5000));
				PaseoCommand sent = (PaseoCommand)SerializationTools.XmlToObject(new StreamReader(accept.Result.GetStream()).ReadToEnd());
				Assert.Equal("ApiTest", sent.Scenario.Name);
				Assert.Equal(fixture.ListenerPort, sent.Header.ScenarioEmitter.Port);

				// As the engine does when the job ends: the command goes back to the listener.
				sent.Scenario.Status = PaseoStatus.Complete;
				for (int i = 0; i < 100 && !NetworkTools.Send(IPAddress.Loopback, fixture.ListenerPort, SerializationTools.ObjectToXml(sent)); i++)
					Thread.Sleep(200);
				PaseoCommand written = null;
				for (int i = 0; i < 50 && written == null; i++)
				{
					Thread.Sleep(200);
					written = SerializationTools.DeserializePaseoCommand(response);
				}
				Assert.Equal(sent.Header.JobID, written.Header.JobID);
				Assert.Equal(PaseoStatus.Complete, written.Scenario.Status);
			}
			finally
			{
				engine.Stop();
			}
		}

		[Fact]
		public void EngineWritesPutFileAndResponseCarriesGetFile()
		{
			string put = Path.Combine(fixture.Home, "put.bin"), target = Path.Combine(fixture.Home, "target.bin");
			string get = Path.Combine(fixture.Home, "get.bin"), back = Path.Combine(fixture.Home, "back.bin");
			File.WriteAllBytes(put, new byte[] { 0, 58, 255 });
			File.WriteAllBytes(get, new byte[] { 7, 200, 13, 10 });
			string putText = Path.Combine(fixture.Home, "put.txt"), targetText = Path.Combine(fixture.Home, "target.txt");
			File.WriteAllText(putText, "put line one\nput line two\n");
			PaseoCommand command = new PaseoCommand();
			command.Scenario.Name = "FilesTest";
			command.Scenario.LifeTime.DelayValue = 60;
			// The job lasts while the listener that the API starts comes up
			command.Scenario.Treatments.Add(EngineTests.Timer("T1", "", "2"));
			PaseoSDK.FooterAddFileToPutList(ref command, "P", put, target, PaseoFileType.Binary);
			PaseoSDK.FooterAddFileToPutList(ref command, "PT", putText, targetText, PaseoFileType.Text);
			PaseoSDK.FooterAddFileToGetList(ref command, "G", get, get, PaseoFileType.Binary, true);
			string sent = fixture.WinPath("files.xml"), response = fixture.WinPath("files-response.xml");
			SerializationTools.SerializePaseoCommand(command, sent);
			var engine = engines.NewEngine();
			engine.Start();
			try
			{
				Assert.Equal(0, Run("/S:" + sent, "/D:" + response, "/L:alice", "/P:secret", "/T:127.0.0.1," + fixture.EnginePort));
				PaseoCommand written = null;
				for (int i = 0; i < 50 && written == null; i++)
				{
					Thread.Sleep(200);
					written = SerializationTools.DeserializePaseoCommand(response);
				}
				Assert.Equal(new byte[] { 0, 58, 255 }, File.ReadAllBytes(target));
				Assert.Equal("put line one\nput line two\n", File.ReadAllText(targetText));
				Assert.True(PaseoSDK.FooterLoadFileToGetList(ref written, back, "G"));
				Assert.Equal(new byte[] { 7, 200, 13, 10 }, File.ReadAllBytes(back));
				Assert.False(File.Exists(get));
			}
			finally
			{
				engine.Stop();
			}
		}

		[Fact]
		public void WrongNumberOfArgumentsExitsWithMinusOne()
		{
			Assert.Equal(-1, Run("/S:" + scenario));
		}

		[Fact]
		public void MissingTargetExitsWithMinusEight()
		{
			Assert.Equal(-8, Run("/S:" + scenario, "/D:" + fixture.WinPath("r.xml"), "/L:alice", "/P:secret"));
		}

		[Fact]
		public void WrongPasswordExitsWithMinusSeven()
		{
			Assert.Equal(-7, Run("/S:" + scenario, "/D:" + fixture.WinPath("r.xml"), "/L:alice", "/P:wrong", "/T:127.0.0.1,1"));
		}
	}
}
