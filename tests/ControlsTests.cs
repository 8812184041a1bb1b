using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mitanor.Controls.EditBox.Advanced;
using Mitanor.Controls.ListView;
using Mitanor.Controls.PaseoUserControls;
using Mitanor.Controls.TreeView;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.RegistryOps;
using Xunit;

namespace Paseo.Tests
{
    public class ControlsTests
    {
        [Fact]
        public void VariableManager_AddsRenamesAndRemovesAVariable()
        {
            PaseoVariableManager manager = new PaseoVariableManager();
            VariableChangedEventArgs lastChange = null;
            manager.HasChanged += delegate(object sender, VariableChangedEventArgs e) { lastChange = e; };
            PaseoAdvancedListView list = (PaseoAdvancedListView)typeof(PaseoVariableManager)
                .GetField("lvVariables", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);

            manager.CreateNewVariable(PaseoCustomType.Text);
            Assert.Single(manager.VariableList);
            Assert.NotNull(lastChange);
            string firstName = manager.VariableList[0].Name;

            list.Items[0].Selected = true;
            manager.StartVariableRenaming();
            ((PaseoColumnHeader)list.Columns[0]).EditingControl.Text = "Renamed";
            list.EndEditing(true);
            Assert.Equal("Renamed", manager.VariableList[0].Name);
            Assert.Equal(firstName, lastChange.OldVariable.Name);
            Assert.Equal("Renamed", lastChange.NewVariable.Name);

            list.Items[0].Selected = true;
            manager.CopySelectedVariables(true);
            Assert.Empty(manager.VariableList);
            Assert.Equal("Renamed", manager.VariablesCopied[0].Name);
        }

        [Fact]
        public void NavigationTree_GivesBackTheLoadedView()
        {
            NavigationView view = new NavigationView();
            view.Childs = new NavigationNodeCollection();
            NavigationNode folder = new NavigationNode("Folder", PaseoObjectType.UserFolder, "f1");
            folder.Expanded = true;
            folder.Childs = new NavigationNodeCollection();
            folder.Childs.Add("Treatment1", PaseoObjectType.Treatment, "t1");
            view.Childs.Add(folder);
            view.Childs.Add("Loop1", PaseoObjectType.Loop, "l1");

            NavigationTree tree = new NavigationTree();
            tree.LoadNavigationView(view);
            NavigationView back = tree.GetNavigationView();

            Assert.Equal(2, back.Childs.Count);
            Assert.Equal("f1", back.Childs[0].ID);
            Assert.Equal("Folder", back.Childs[0].Name);
            Assert.True(back.Childs[0].Expanded);
            Assert.Single(back.Childs[0].Childs);
            Assert.Equal("t1", back.Childs[0].Childs[0].ID);
            Assert.Equal(PaseoObjectType.Treatment, back.Childs[0].Childs[0].Type);
            Assert.Equal("l1", back.Childs[1].ID);
            Assert.Equal(PaseoObjectType.Loop, back.Childs[1].Type);
            Assert.NotNull(tree.GetNodeByKey("t1"));
        }

        [Fact]
        public void FormulaEditBox_RefusesAnInvalidFormula()
        {
            const string scenario = "ControlsTestsScenario";
            RegistryManager registry = new RegistryManager();
            registry.WriteVariableToRegistry(scenario, new Variable("Counter", "5", PaseoCustomType.Numeric, PaseoScope.Scenario));
            SysarelAdvancedEditBox box = new SysarelAdvancedEditBox();
            box.ScenarioName = scenario;
            box.Text = "@Counter@ >";
            // The refusal shows a modal exception box
            Timer close = new Timer();
            close.Tick += delegate { Form shown = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Modal); if (shown != null) shown.Close(); };
            close.Start();
            bool valid = box.ValidExpression();
            close.Dispose();
            registry.DeleteSubKey(PaseoKeys.Variables, scenario, true);
            Assert.False(valid);
        }
    }
}
