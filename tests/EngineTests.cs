using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Win32;
using Mitanor.MelnoRen.PaseoExecutionEngine;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.PaseoWrappers;
using Mitanor.MelnoRen.ToolBox;
using Xunit;

namespace Paseo.Tests
{
	/// <summary>
	/// A temporary PaseoHome (bin with the timer plug-in, catalogs, parameters XML) and the registry
	/// values that point at it; the previous values are put back at the end.
	/// </summary>
	public class EngineFixture : IDisposable
	{
		public readonly string Home = Path.Combine(Path.GetTempPath(), "paseo-tests-" + Guid.NewGuid().ToString("N"));
		public readonly int ListenPort = FreePort();
		private readonly object oldHome, oldParams;

		public EngineFixture()
		{
			Directory.CreateDirectory(Path.Combine(Home, "catalogs"));
			Directory.CreateDirectory(Path.Combine(Home, "bin"));
			string timer = typeof(Mitanor.Wrappers.Runtime.TaskTimer).Assembly.Location;
			System.IO.File.Copy(timer, Path.Combine(Home, "bin", Path.GetFileName(timer)));
			string parameters = Path.Combine(Home, "PaseoParams.xml");
			System.IO.File.WriteAllText(parameters, "<PaseoCommonParams>" + EngineGroups(ListenPort) + "</PaseoCommonParams>");
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\PASEO\Configuration"))
			{
				oldHome = key.GetValue("PaseoHome");
				oldParams = key.GetValue("PaseoParamsFilePath");
				key.SetValue("PaseoHome", Home);
				key.SetValue("PaseoParamsFilePath", parameters);
			}
		}

		/// <summary>The parameters groups that the engine reads, listening on the given port.</summary>
		internal static string EngineGroups(int listenPort)
		{
			return "<Group id='Common' resourceKey='Common' type='Application'><Parameter key='VerboseMode' value='false'/><Parameter key='Language' value='English'/></Group>"
				+ "<Group id='PaseoExecutionEngine' resourceKey='PaseoExecutionEngine' type='Service'><Parameter key='CycleInterval' value='50'/>"
				+ "<Parameter key='ListenPort' value='" + listenPort + "'/><Parameter key='JavaPort' value='1'/></Group>"
				+ "<Group id='EventLogging' resourceKey='EventLogging' type='Application'><Parameter key='ExecutionEngineSource' value='PaseoTests'/><Parameter key='Log' value='Application'/></Group>";
		}

		/// <summary>
		/// The engine names the thread that builds it, as its service host does once: each test
		/// builds its engine on a thread of its own.
		/// </summary>
		public Mitanor.MelnoRen.PaseoExecutionEngine.PaseoExecutionEngine NewEngine()
		{
			Mitanor.MelnoRen.PaseoExecutionEngine.PaseoExecutionEngine engine = null;
			System.Threading.Thread thread = new System.Threading.Thread(() => engine = new Mitanor.MelnoRen.PaseoExecutionEngine.PaseoExecutionEngine());
			thread.Start();
			thread.Join();
			return engine;
		}

		public static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		public void Dispose()
		{
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\PASEO\Configuration"))
			{
				if (oldHome != null) key.SetValue("PaseoHome", oldHome); else key.DeleteValue("PaseoHome", false);
				if (oldParams != null) key.SetValue("PaseoParamsFilePath", oldParams); else key.DeleteValue("PaseoParamsFilePath", false);
			}
			Directory.Delete(Home, true);
		}
	}

	[CollectionDefinition("PaseoRegistry")]
	public class PaseoRegistryCollection : ICollectionFixture<EngineFixture> { }

	[Collection("PaseoRegistry")]
	public class EngineTests
	{
		private readonly EngineFixture fixture;
		public EngineTests(EngineFixture fixture) { this.fixture = fixture; }

		internal static Treatment Timer(string name, string condition, string seconds = "1")
		{
			Treatment t = new Treatment(name);
			t.Code = 87;
			t.Status = PaseoStatus.Standby;
			t.Condition.Formula = condition;
			// A time-out, so that a treatment that never ends cannot hang the test run
			t.TimeOut.DelayValue = 10;
			t.Properties.Add(new Property("interval", seconds, PaseoCustomType.Numeric));
			t.Properties.Add(new Property("unit", "Seconds", PaseoCustomType.Text));
			return t;
		}

		private ScenarioInstance Instance(PaseoCommand command)
		{
			RuntimeAssemblyManager wrappers = new RuntimeAssemblyManager();
			wrappers.AssemblyPath = Path.Combine(fixture.Home, "bin");
			wrappers.Load();
			ScenarioInstance instance = new ScenarioInstance(command, "PaseoTests", "Application", false);
			instance.WrappersManager = wrappers;
			instance.CycleInterval = 50;
			return instance;
		}

		private static PaseoCommand Command(params Treatment[] treatments)
		{
			PaseoCommand command = new PaseoCommand();
			command.Scenario.Name = "EngineTest";
			command.Scenario.Treatments.AddRange(treatments);
			return command;
		}

		[Fact]
		public void SecondTimerRunsAfterFirstCompletes()
		{
			PaseoCommand command = Command(Timer("T1", ""), Timer("T2", "@T1.Status@ = Complete"));
			PaseoCommand finished = null;
			ScenarioInstance instance = Instance(command);
			instance.OnExecutionFinished += delegate (PaseoCommand c) { finished = c; };
			instance.Execute();

			Treatment t1 = finished.Scenario.Treatments.GetTreatmentByName("T1");
			Treatment t2 = finished.Scenario.Treatments.GetTreatmentByName("T2");
			Assert.Equal(PaseoStatus.Complete, t1.Status);
			Assert.Equal(PaseoStatus.Complete, t2.Status);
			Assert.True(t2.TimeOut.StartTime >= t1.TimeOut.FinishTime);
			Assert.Equal(PaseoStatus.Complete, finished.Scenario.Status);
		}

		[Fact]
		public void TreatmentWhoseConditionNeverHoldsDoesNotRun()
		{
			PaseoCommand command = Command(Timer("T1", ""), Timer("T2", "@T1.Status@ = Error"));
			Instance(command).Execute();

			Assert.Equal(PaseoStatus.Complete, command.Scenario.Treatments.GetTreatmentByName("T1").Status);
			Assert.Equal(PaseoStatus.Standby, command.Scenario.Treatments.GetTreatmentByName("T2").Status);
			Assert.Equal(0, command.Scenario.Treatments.GetTreatmentByName("T2").TreatmentLogs.Count);
		}

		[Fact]
		public void CriticalTreatmentInTimeOutEndsJob()
		{
			Treatment t1 = Timer("T1", "");
			t1.TimeOut.DelayValue = 0.2;
			t1.Critical = true;
			PaseoCommand command = Command(t1, Timer("T2", "@T1.Status@ = Error", "0.1"));
			Instance(command).Execute();

			Assert.Equal(PaseoStatus.Error, t1.Status);
			Assert.Equal(PaseoStatus.Standby, command.Scenario.Treatments.GetTreatmentByName("T2").Status);
			Assert.Equal(PaseoStatus.Error, command.Scenario.Status);
		}

		[Fact]
		public void LoopRepeatsItsTargetsWhileRepeatConditionHolds()
		{
			Treatment t1 = Timer("T1", "", "0.1");
			t1.Status = PaseoStatus.Waiting;
			PaseoCommand command = Command(t1);
			Loop loop = new Loop();
			loop.Name = loop.ID = "L1";
			loop.Status = PaseoStatus.Standby;
			loop.RepeatCondition.Formula = "@L1.Iteration@ < 1";
			loop.Targets.Add(new LoopTarget(t1.ID, PaseoObjectType.Treatment));
			command.Scenario.Loops.Add(loop);
			Instance(command).Execute();

			Assert.Equal(2, t1.TreatmentLogs.Count);
			Assert.Equal(1, loop.Iteration);
			Assert.Equal(PaseoStatus.Complete, loop.Status);
		}

		[Fact]
		public void StopAbortsRunningJob()
		{
			PaseoCommand command = Command(Timer("T1", ""), Timer("T2", "@T1.Status@ = Complete"));
			ScenarioInstance instance = Instance(command);
			Thread job = new Thread(instance.Execute);
			job.Start();
			Thread.Sleep(300);
			instance.StopExecution();

			Assert.True(job.Join(800));
			Assert.Equal(PaseoStatus.Error, command.Scenario.Treatments.GetTreatmentByName("T1").Status);
			Assert.Equal(PaseoStatus.Standby, command.Scenario.Treatments.GetTreatmentByName("T2").Status);
			Assert.Equal(PaseoStatus.Error, command.Scenario.Status);
		}

		[Fact]
		public void CommandSentOverTcpComesBackToEmitter()
		{
			TcpListener emitter = new TcpListener(IPAddress.Loopback, 0);
			emitter.Start();
			PaseoCommand command = Command(Timer("T1", ""));
			// The engine refuses a command whose lifetime has elapsed when it arrives
			command.Scenario.LifeTime.DelayValue = 60;
			command.Header.ScenarioEmitter = new ScenarioEmitter("127.0.0.1", ((IPEndPoint)emitter.LocalEndpoint).Port);
			var engine = fixture.NewEngine();
			engine.Start();
			try
			{
				Assert.True(NetworkTools.Send(IPAddress.Loopback, fixture.ListenPort, SerializationTools.ObjectToXml(command)));
				var accept = emitter.AcceptTcpClientAsync();
				Assert.True(accept.Wait(10000));
				string xml = new StreamReader(accept.Result.GetStream()).ReadToEnd();
				PaseoCommand back = (PaseoCommand)SerializationTools.XmlToObject(xml);

				Assert.Equal(command.Header.JobID, back.Header.JobID);
				Assert.Equal(PaseoStatus.Complete, back.Scenario.Treatments.GetTreatmentByName("T1").Status);
				Assert.Equal(PaseoStatus.Complete, back.Scenario.Status);
			}
			finally
			{
				engine.Stop();
				emitter.Stop();
			}
		}
	}
}
