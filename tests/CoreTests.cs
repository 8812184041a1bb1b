using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Threading;
using File = System.IO.File;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.RegistryOps;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.MelnoRen.XML;
using Mitanor.SDK;
using Xunit;

// The tests share the machine registry (HKLM\SOFTWARE\PASEO), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Paseo.Tests
{
	public class CoreTests
	{
		[Fact]
		public void ScenarioCommandSurvivesSaveAndLoad()
		{
			PaseoCommand command = new PaseoCommand();
			Treatment treatment = new Treatment("Wait");
			treatment.Code = 87;
			treatment.Condition.Formula = "@count@ > 1";
			command.Scenario.Treatments.Add(treatment);
			command.Scenario.Variables.Add(new Variable("count", "3", PaseoCustomType.Numeric, PaseoScope.Scenario));
			Loop loop = new Loop();
			loop.Name = "Again";
			loop.RepeatCondition.Formula = "@count@ < 10";
			command.Scenario.Loops.Add(loop);
			command.Scenario.Notes.Add(new Note("remember", NoteType.Information, treatment.ID));

			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			PaseoSDK.SaveScenario(command, path);
			PaseoCommand loaded = PaseoSDK.LoadScenario(path);
			File.Delete(path);

			Treatment back = (Treatment)loaded.Scenario.Treatments[0];
			Assert.Equal("Wait", back.Name);
			Assert.Equal(87, back.Code);
			Assert.Equal("@count@ > 1", back.Condition.Formula);
			Assert.Equal("3", PaseoSDK.GetVariable(loaded, "count").GetStringValue());
			Assert.Equal("@count@ < 10", ((Loop)loaded.Scenario.Loops[0]).RepeatCondition.Formula);
			Assert.Equal("remember", ((Note)loaded.Scenario.Notes[0]).Label);
		}

		[Fact]
		public void ConditionWithVariablesAndFunctionsIsEvaluated()
		{
			string scenario = "CoreTests" + Guid.NewGuid().ToString("N");
			RegistryManager registry = new RegistryManager();
			registry.WriteVariableToRegistry(scenario, new Variable("count", "3", PaseoCustomType.Numeric, PaseoScope.Scenario));
			registry.WriteVariableToRegistry(scenario, new Variable("name", "abc", PaseoCustomType.Text, PaseoScope.Scenario));
			try
			{
				FormulaComputor computor = new FormulaComputor(scenario);
				Assert.Equal("true", computor.Resolve("$length(@name@) + @count@ * 2 > 8 && $ucase(@name@) = \"ABC\"").ToLower());
				Assert.Equal("false", computor.Resolve("$max(@count@; 2) > 5").ToLower());
				// A computed pair is replaced where it stands, not inside a longer operand, and
				// removing an empty text leaves the text as it is.
				Assert.Equal("true", computor.Resolve("2 * 3 + 12 * 3 = 42").ToLower());
				Assert.Equal("true", computor.Resolve("@name@ - \"\" = \"abc\"").ToLower());
				Assert.Throws<Mitanor.MelnoRen.Exceptions.MissingVariableException>(() => computor.Resolve("@unknown@ > 1"));
				Assert.Throws<Mitanor.MelnoRen.Exceptions.InvalidResultException>(() => computor.Resolve("7 / 0 > 1"));
				// A numeric variable given text is not stored, and the function says so.
				Assert.Equal("false", computor.Resolve("$setvariable(total;Numeric;abc)").ToLower());
			}
			finally
			{
				registry.DeleteSubKey(PaseoKeys.Variables, scenario, true);
			}
		}

		[Fact]
		public void ClonedScenarioKeepsItsSettingsAndRenamesWholeReferences()
		{
			PaseoCommand command = new PaseoCommand();
			command.Scenario.Description = "nightly";
			command.Scenario.Technology = Technology.Java;
			command.Scenario.SelectedExecutionMode = ExecutionMode.StepByStep;
			command.Scenario.LinksStyle = LinkGraphicalType.Line;
			Treatment treatment = new Treatment("T");
			treatment.Condition.Formula = "@a.Status@ = Error & @data.Status@ = Ended";
			command.Scenario.Treatments.Add(treatment);
			command.Scenario.Variables.Add(new Variable("a.Status", "Error", PaseoCustomType.Text, PaseoScope.Treatment));

			// Save as and copy work on a clone.
			Scenario copy = ((PaseoCommand)command.Clone()).Scenario;
			Assert.Equal(new object[] { "nightly", Technology.Java, ExecutionMode.StepByStep, LinkGraphicalType.Line },
				new object[] { copy.Description, copy.Technology, copy.SelectedExecutionMode, copy.LinksStyle });
			copy.Variables.RenameAll("a", "b");
			Assert.Equal("@b.Status@ = Error & @data.Status@ = Ended", ((Treatment)copy.Treatments[0]).Condition.Formula);
		}

		[Fact]
		public void TypedValuesReadBackUnchangedUnderADotGroupingCulture()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				Assert.Equal("1.5", new Variable("n", "1,5", PaseoCustomType.Numeric, PaseoScope.Scenario).Value);
				string noon = new DateTime(2024, 1, 15, 12, 0, 0).ToOADate().ToString(CultureInfo.InvariantCulture);
				Assert.Equal(noon, new Variable("d", "15.01.2024 12:00:00", PaseoCustomType.Date, PaseoScope.Scenario).Value);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void ParameterIsReadFromParametersFile()
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			File.WriteAllText(path,
				"<PaseoCommonParams><Group id=\"PaseoExecutionEngine\" resourceKey=\"k\" type=\"Service\">" +
				"<Parameter key=\"CycleInterval\" value=\"250\" min=\"10\" max=\"1000\" />" +
				"<Parameter key=\"Name\" value=\"engine\" textLength=\"12\" /></Group></PaseoCommonParams>");
			try
			{
				Hashtable groups = new ParamManager(path).GetParameters("PaseoExecutionEngine", "Missing");
				XmlGroup group = (XmlGroup)groups["PaseoExecutionEngine"];
				Assert.Single(groups);
				Assert.Equal("250", group["CycleInterval"].Value);
				Assert.Equal(1000, group["CycleInterval"].Max);
				Assert.Equal(12, group["Name"].TextLength);
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}
