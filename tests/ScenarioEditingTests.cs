using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Janus.Windows.UI.CommandBars;
using Lassalle.Flow;
using Mitanor.Controls.AddFlow;
using Mitanor.Controls.Toolbox;
using Mitanor.Controls.PaseoUserControls;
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
    /// Editing a scenario in the designer (036): a sheet saved and opened again, a variable renamed in
    /// the variable manager, nodes deleted, a scenario copied in the scenario index. The sheets write
    /// their variables and treatments to the registry.
    /// </summary>
    [Collection("PaseoRegistry")]
    public class ScenarioEditingTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        [Fact]
        public void SavedScenario_OpensAgainAsTheSameDiagram()
        {
            string file = Path.Combine(Path.GetTempPath(), "editing-" + Guid.NewGuid().ToString("N") + ".xml");
            using (frmDesigner designer = NewDesigner())
            {
                frmScenarioView sheet = NewSheet(designer);
                MasterAddFlow master = sheet.MasterView;
                TreatmentNode t1 = master.AddTreatmentNode(new Treatment("T1"));
                TreatmentNode t2 = master.AddTreatmentNode(new Treatment("T2"));
                t2.Location = new PointF(200, 120);
                t1.Condition.Formula = "@count@ = 1";
                t1.Condition.Edited = true;
                LoopNode loop = master.AddLoopNode(new Loop { Name = "L" });
                master.AddNoteNode(t1, new Note("remember", NoteType.System, null));
                PaseoDefLink custom = new PaseoDefLink { Name = "mine", DrawColor = Color.Orange, PatternFormula = "@$PRV_TRT$.Status@ = Error" };
                master.AddLink(t1, t2, string.Empty, custom);
                master.AddLink(t2, loop, string.Empty, (PaseoDefLink)master.DefaultLinks.GetDefLink(LinkModelType.Success).Clone());
                sheet.ScenarioCommand.Scenario.Variables.Add(new Variable("count", "1", PaseoCustomType.Numeric, PaseoScope.Scenario));
                sheet.SaveScenarioSheet(file);

                typeof(frmDesigner).GetMethod("LoadScenarioSheet", Private).Invoke(designer, new object[] { file, SerializationTools.DeserializePaseoCommand(file) });
                MasterAddFlow opened = ActiveSheet(designer).MasterView;

                Assert.NotSame(master, opened);
                TreatmentNode o1 = (TreatmentNode)opened[t1.UniqueIdentifierString], o2 = (TreatmentNode)opened[t2.UniqueIdentifierString];
                Assert.Equal("T2", o2.Text);
                Assert.Equal(new PointF(200, 120), o2.Location);
                Assert.Equal("@count@ = 1", o1.Condition.Formula);
                Assert.Equal("@T1.Status@ = Error", o2.Condition.Formula);
                Assert.Equal("L", opened[loop.UniqueIdentifierString].Text);
                Assert.Equal("remember", opened.Nodes.OfType<NoteNode>().Single().Text);
                PaseoDefLink link = (PaseoDefLink)o1.Links.Cast<Link>().Single(l => l.Org == o1 && l.Dst == o2).Tag;
                Assert.Equal(new object[] { "mine", Color.Orange.ToArgb(), "@$PRV_TRT$.Status@ = Error" }, new object[] { link.Name, link.DrawColor.ToArgb(), link.PatternFormula });
                Assert.Equal(LinkModelType.Success, ((PaseoDefLink)o2.Links.Cast<Link>().Single(l => l.Org == o2).Tag).Type);
                Assert.NotNull(ActiveSheet(designer).ScenarioCommand.Scenario.Variables["count"]);
            }
            System.IO.File.Delete(file);
            System.IO.File.Delete(file + ".bak");
        }

        [Fact]
        public void VariableRenamedInTheManager_IsRenamedInTheConditions()
        {
            using (frmDesigner designer = NewDesigner())
            {
                frmScenarioView sheet = NewSheet(designer);
                TreatmentNode node = sheet.MasterView.AddTreatmentNode(new Treatment("T1"));
                node.Condition.Formula = "@count@ = 1 & @counter@ = 2";
                node.Condition.Edited = true;
                sheet.ScenarioCommand.Scenario.Variables.Add(new Variable("count", "1", PaseoCustomType.Numeric, PaseoScope.Scenario));
                designer.UpdateVariableManager(true);

                PaseoVariableManager manager = (PaseoVariableManager)typeof(frmDesigner).GetField("paseoVarMgr", Private).GetValue(designer);
                Variable variable = (Variable)manager.VariableList[0];
                Variable before = (Variable)variable.Clone();
                variable.Name = "total";
                typeof(frmDesigner).GetMethod("paseoVarMgr_HasChanged", Private).Invoke(designer, new object[] { manager, new VariableChangedEventArgs(before, variable) });

                Assert.Equal("@total@ = 1 & @counter@ = 2", node.Condition.Formula);
                Assert.Equal("total", ((Variable)sheet.ScenarioCommand.Scenario.Variables[0]).Name);
            }
        }

        [Fact]
        public void NodeVariables_FollowTheNodesThroughRenameAndDelete()
        {
            using (frmDesigner designer = NewDesigner())
            {
                frmScenarioView sheet = NewSheet(designer);
                MasterAddFlow master = sheet.MasterView;
                Scenario scenario = sheet.ScenarioCommand.Scenario;
                TreatmentNode a = master.AddTreatmentNode(new Treatment("A") { Status = PaseoStatus.Standby });
                TreatmentNode b = master.AddTreatmentNode(new Treatment("B") { Status = PaseoStatus.Standby });
                master.AddLink(a, b, string.Empty, (PaseoDefLink)master.DefaultLinks.GetDefLink(LinkModelType.Success).Clone());
                master.CompleteScenario(scenario);
                // B's condition made from the link computes, as the Node Properties dialog checks it
                Assert.Equal("False", new FormulaComputor(scenario.ID).Resolve(b.Condition.Formula));

                a.Text = "C";
                typeof(frmScenarioView).GetMethod("AfterEditNode", Private).Invoke(sheet, new object[] { a });
                Assert.Equal("@C.Status@ = Complete", b.Condition.Formula);
                Assert.Equal(new[] { "B.HasResult", "B.Status", "C.HasResult", "C.Status" }, scenario.Variables.Cast<Variable>().Select(v => v.Name).OrderBy(n => n));
                Assert.Equal("Standby", new RegistryManager().GetVariable(scenario.ID, "C.Status").Value);

                a.Selected = true;
                Command(sheet, "mnuDelete");
                Assert.Equal(new[] { "B.HasResult", "B.Status" }, scenario.Variables.Cast<Variable>().Select(v => v.Name).OrderBy(n => n));
                Assert.Null(new RegistryManager().GetVariable(scenario.ID, "C.Status"));
            }
        }

        [Fact]
        public void NodePropertiesAccepted_KeepsTheConditionTheUserWrote()
        {
            using (frmDesigner designer = NewDesigner())
            {
                frmScenarioView sheet = NewSheet(designer);
                MasterAddFlow master = sheet.MasterView;
                TreatmentNode a = master.AddTreatmentNode(new Treatment("A") { Status = PaseoStatus.Standby });
                TreatmentNode b = master.AddTreatmentNode(new Treatment("B") { Status = PaseoStatus.Standby });
                master.AddLink(a, b, string.Empty, (PaseoDefLink)master.DefaultLinks.GetDefLink(LinkModelType.Success).Clone());
                // what the dialog's OK writes into B before the sheet redraws B's links
                string formula = "(@A.Status@ = Complete) || (@A.Status@ = Error)";
                b.Condition.Formula = formula;
                b.Condition.Edited = true;

                typeof(frmScenarioView).GetMethod("AutoRedrawLinks", Private).Invoke(sheet, new object[] { b, formula });

                Assert.Equal(formula, b.Condition.Formula);
            }
        }

        [Fact]
        public void RightClickedNode_IsTheOneTheSheetMenuDeletes()
        {
            using (frmDesigner designer = NewDesigner())
            {
                frmScenarioView sheet = NewSheet(designer);
                MasterAddFlow master = sheet.MasterView;
                TreatmentNode t1 = master.AddTreatmentNode(new Treatment("T1"));
                TreatmentNode t2 = master.AddTreatmentNode(new Treatment("T2"));
                t2.Location = new PointF(200, 120);
                master.SelectedItem = t1;

                // A right click on T2 opens the sheet's menu; its Delete acts on the selection.
                Point inT2 = new Point((int)((t2.Location.X + t2.Size.Width / 2) * master.Zoom.X) + master.AutoScrollPosition.X,
                    (int)((t2.Location.Y + t2.Size.Height / 2) * master.Zoom.Y) + master.AutoScrollPosition.Y);
                typeof(Control).GetMethod("OnMouseDown", Private).Invoke(master, new object[] { new MouseEventArgs(MouseButtons.Right, 1, inT2.X, inT2.Y, 0) });
                Command(sheet, "mnuDelete");

                Assert.Equal(new[] { "T1" }, master.Nodes.Cast<Node>().Select(n => n.Text));
            }
        }

        [Fact]
        public void DeleteKey_OnTheSheet_RunsTheSheetsDeleteBeforeTheMainWindowsOne()
        {
            using (frmDesigner designer = NewDesigner())
            {
                frmScenarioView sheet = NewSheet(designer);
                MasterAddFlow master = sheet.MasterView;
                master.SelectedItem = master.AddTreatmentNode(new Treatment("T1"));

                // The key as the message loop hands it to the command managers' shortcut filter.
                IMessageFilter shortcuts = (IMessageFilter)Activator.CreateInstance(typeof(UICommandManager).GetNestedType("ShortcutFilter", BindingFlags.NonPublic));
                Message key = Message.Create(master.Handle, 0x100, (IntPtr)Keys.Delete, IntPtr.Zero);

                Assert.True(shortcuts.PreFilterMessage(ref key));
                Assert.Empty(master.Nodes.Cast<Node>());
            }
        }

        [Fact]
        public void DeletedNodes_LeaveTheNavigationTreeTheLoopTabsAndTheCount()
        {
            using (frmDesigner designer = NewDesigner())
            {
                frmScenarioView sheet = NewSheet(designer);
                MasterAddFlow master = sheet.MasterView;
                TreatmentNode t1 = master.AddTreatmentNode(new Treatment("T1"));
                master.AddTreatmentNode(new Treatment("T2"));
                LoopNode loop = master.AddLoopNode(new Loop { Name = "L" });
                sheet.ShowLoopDetails(loop);
                sheet.CurrentAddFlow = master;
                Assert.EndsWith("2", designer.uiSBar.Panels["treatmentsCount"].Text);

                t1.Selected = true;
                loop.Selected = true;
                Command(sheet, "mnuDelete");

                Mitanor.Controls.TreeView.NavigationTree tree = (Mitanor.Controls.TreeView.NavigationTree)typeof(frmScenarioView).GetField("tvNavigationTree", Private).GetValue(sheet);
                Assert.Null(tree.GetNodeByKey(t1.UniqueIdentifierString));
                Assert.Null(tree.GetNodeByKey(loop.UniqueIdentifierString));
                Janus.Windows.UI.Tab.UITab tabs = (Janus.Windows.UI.Tab.UITab)typeof(frmScenarioView).GetField("uiTabDetails", Private).GetValue(sheet);
                Assert.False(tabs.TabPages.Contains(loop.UniqueIdentifierString));
                Assert.EndsWith("1", designer.uiSBar.Panels["treatmentsCount"].Text);
            }
        }

        [Fact]
        public void DeletedNode_ModifiesTheSheetAndFreesItsName()
        {
            using (frmDesigner designer = NewDesigner())
            {
                frmScenarioView sheet = NewSheet(designer);
                MasterAddFlow master = sheet.MasterView;
                master.SelectedItem = master.AddTreatmentNode(new Treatment("Timer"));
                sheet.IsModified = false;

                Command(sheet, "mnuDelete");

                Assert.True(sheet.IsModified);
                Assert.Equal("Timer", master.AddTreatmentNode(new Treatment("Timer")).Text);
            }
        }

        [Fact]
        public void PastedNode_IsNamedLikeTheSheetsNodesAndItsVariablesGoWhenItIsCut()
        {
            using (frmDesigner designer = NewDesigner())
            {
                frmScenarioView sheet = NewSheet(designer);
                MasterAddFlow master = sheet.MasterView;
                Scenario scenario = sheet.ScenarioCommand.Scenario;
                master.SelectedItem = master.AddTreatmentNode(new Treatment("B"));
                Command(sheet, "mnuCopy");
                Command(sheet, "mnuPaste");

                Assert.Equal("B 1", ((Node)master.SelectedItem).Text);
                Assert.Equal(new[] { "B 1.HasResult", "B 1.Status", "B.HasResult", "B.Status" }, scenario.Variables.Cast<Variable>().Select(v => v.Name).OrderBy(n => n));

                Command(sheet, "mnuCut");
                Assert.Equal(new[] { "B.HasResult", "B.Status" }, scenario.Variables.Cast<Variable>().Select(v => v.Name).OrderBy(n => n));
            }
        }

        [Fact]
        public void CopiedScenario_KeepsItsExtension()
        {
            string dir = Path.Combine(Path.GetTempPath(), "copy-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "s1.xml");
            using (frmDesigner designer = NewDesigner())
            {
                NewSheet(designer).SaveScenarioSheet(file);
                using (frmOpenScenario dialog = new frmOpenScenario(designer.ScenarioList, Program.ConnectedProfile, Program.AllProfiles))
                {
                    dialog.Show();
                    ((System.Windows.Forms.ListView)typeof(frmOpenScenario).GetField("lvScenarioFiles", Private).GetValue(dialog)).Items[file].Selected = true;
                    typeof(frmOpenScenario).GetMethod("CopyScenario", Private).Invoke(dialog, null);
                }
            }
            Assert.True(System.IO.File.Exists(Path.Combine(dir, "s1 (1).xml")));
            Directory.Delete(dir, true);
        }

        /// <summary>The designer's shared state for a new administrator, then its main window.</summary>
        internal static frmDesigner NewDesigner()
        {
            // Forms of earlier tests are finalized first: libgdiplus/pango crash when the finalizer
            // frees fonts while a new form measures text.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            ProfileManager profiles = new ProfileManager(true);
            Profile profile = new Profile("editor-" + Guid.NewGuid().ToString("N"));
            profiles.AdministratorsGroup.AddProfile(profile);
            profiles.LinkProfilesToGroup();
            Preferences preferences = new Preferences(true);
            preferences.LocalPort = EngineFixture.FreePort();
            Program.AllProfiles = profiles;
            Program.ConnectedProfile = profile;
            Program.DesignerPreferences = preferences;
            Program.DesignerClipBoard = new PaseoClipboard();
            Program.WrappersManager = new DesignAssemblyManager();
            return new frmDesigner();
        }

        /// <summary>A new sheet, as the New command makes and shows it (the designer's active sheet).</summary>
        private static frmScenarioView NewSheet(frmDesigner designer)
        {
            typeof(frmDesigner).GetMethod("NewScenarioSheet", Private, null, new[] { typeof(bool), typeof(bool), typeof(bool) }, null)
                .Invoke(designer, new object[] { true, true, false });
            frmScenarioView sheet = ActiveSheet(designer);
            // What showing it does: the scenario's default properties (the diagram takes the scenario ID).
            typeof(frmScenarioView).GetMethod("frmScenarioView_Load", Private).Invoke(sheet, new object[] { sheet, EventArgs.Empty });
            return sheet;
        }

        private static void Command(frmScenarioView sheet, string key)
        {
            typeof(frmScenarioView).GetMethod("uiCommandMgr_CommandClick", Private).Invoke(sheet, new object[] { sheet, new CommandEventArgs(new UICommand(key)) });
        }

        private static frmScenarioView ActiveSheet(frmDesigner designer)
        {
            return (frmScenarioView)typeof(frmDesigner).GetField("activeScenarioSheet", Private).GetValue(designer);
        }
    }
}
