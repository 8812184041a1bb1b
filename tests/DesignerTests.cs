using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Janus.Windows.UI.CommandBars;
using Mitanor.Controls.Toolbox;
using Mitanor.MelnoRen.CALLENIAScenarioDesigner;
using Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms;
using Mitanor.MelnoRen.PaseoWrappers;
using Mitanor.MelnoRen.RegistryOps;
using Mitanor.MelnoRen.SettingsObjects;
using Mitanor.MelnoRen.ToolBox;
using Xunit;

namespace Paseo.Tests
{
    /// <summary>
    /// The scenario designer (036): login, the preferences dialog, the main window's commands.
    /// Modal dialogs are answered by a timer that acts on the first open form of the awaited type.
    /// </summary>
    [Collection("PaseoRegistry")]
    public class DesignerTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        [Fact]
        public void Login_AcceptsOnlyTheProfilePassword()
        {
            Profile user = new Profile("tester");
            user.CryptPassword("secret");
            ProfileManager profiles = new ProfileManager(true);
            profiles.UsersGroup.AddProfile(user);
            string file = Path.Combine(Path.GetTempPath(), "designer-profiles-" + Guid.NewGuid().ToString("N") + ".xml");
            SerializationTools.SerializeProfileManager(profiles, file);
            RegistryManager registry = new RegistryManager();
            object previous = registry.GetValue(string.Empty, ProfileManager.PROFILEMANAGER_REGISTRY_VALUE_NAME, PaseoKeys.Configuration);
            registry.SetValue(PaseoKeys.Configuration, string.Empty, ProfileManager.PROFILEMANAGER_REGISTRY_VALUE_NAME, file);
            try
            {
                using (frmLoading login = new frmLoading())
                {
                    Login(login, "tester", "wrong");
                    Assert.Null(login.ConnectedProfile);
                    Assert.Equal(DialogResult.None, login.DialogResult);

                    Login(login, "tester", "secret");
                    Assert.Equal(user.ID, login.ConnectedProfile.ID);
                    Assert.Equal(DialogResult.OK, login.DialogResult);
                }
            }
            finally
            {
                registry.SetValue(PaseoKeys.Configuration, string.Empty, ProfileManager.PROFILEMANAGER_REGISTRY_VALUE_NAME, previous == null ? string.Empty : previous.ToString());
                File.Delete(file);
            }
        }

        [Fact]
        public void PreferencesCommand_SavesTheChangedPreferenceToTheProfileFile()
        {
            using (frmDesigner designer = ScenarioEditingTests.NewDesigner())
            {
                // What the window's Load does: menus, layout, texts, the categories of the wrappers bar.
                typeof(frmDesigner).GetMethod("frmDesigner_Load", Private).Invoke(designer, new object[] { designer, EventArgs.Empty });
                using (WhenOpen<frmPreferences>(dialog =>
                {
                    ((Janus.Windows.EditControls.UIComboBox)typeof(frmPreferences).GetField("cbZoomLevels", Private).GetValue(dialog)).SelectedValue = 150;
                    dialog.btnAccept_Click(dialog, EventArgs.Empty);
                }))
                {
                    Command(designer, "mnuPreferences");
                }

                Assert.Equal(150, Program.ConnectedProfile.GetPreferences().ZoomLevel);
            }
            File.Delete(Program.ConnectedProfile.GetPreferencesFilePath());
        }

        [Fact]
        public void AboutAndParametersCommands_OpenTheirDialogs()
        {
            using (frmDesigner designer = ScenarioEditingTests.NewDesigner())
            {
                foreach (string command in new[] { "mnuAbout", "mnuParameters" })
                {
                    Form opened = null;
                    using (WhenOpen<Form>(dialog => { opened = dialog; dialog.Close(); }))
                    {
                        Command(designer, command);
                    }
                    Assert.IsType(command == "mnuAbout" ? typeof(frmAbout) : typeof(frmParameters), opened);
                }
            }
        }

        [Fact]
        public void ExecutionsDelete_AfterTheExecutionsTab_DeletesTheSelectedExecutionFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "designer-execution-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<PaseoCommand/>");
            using (frmDesigner designer = ScenarioEditingTests.NewDesigner())
            {
                designer.Show();
                Application.DoEvents();
                typeof(frmDesigner).GetMethod("AddExecutionItem", Private).Invoke(designer, new object[] { new FileInfo(file) });
                ListView executions = (ListView)typeof(frmDesigner).GetField("lvExecutions", Private).GetValue(designer);
                ListViewItem item = executions.Items.Cast<ListViewItem>().Single(i => (string)i.Tag == file);
                item.Selected = true;

                // What a click on the panel's tab does, then the Delete of the executions' menu.
                ((Janus.Windows.UI.Dock.UIPanel)typeof(frmDesigner).GetField("uiPanelExecutions", Private).GetValue(designer)).Activate();
                Command(designer, "mnuTaskDelete");

                Assert.False(File.Exists(file));
                Assert.DoesNotContain(item, executions.Items.Cast<ListViewItem>());
            }
            File.Delete(file);
        }

        [Fact]
        public void ShowNavigationCommand_OpensTheNavigationPanel()
        {
            using (frmDesigner designer = ScenarioEditingTests.NewDesigner())
            {
                typeof(frmDesigner).GetMethod("frmDesigner_Load", Private).Invoke(designer, new object[] { designer, EventArgs.Empty });
                designer.Show();
                Application.DoEvents();
                Janus.Windows.UI.Dock.UIPanel navigation = (Janus.Windows.UI.Dock.UIPanel)typeof(frmDesigner).GetField("uiPanelNavigation", Private).GetValue(designer);
                Assert.True(navigation.Closed);

                UICommand show = (UICommand)typeof(frmDesigner).GetField("mnuShowNavigation", Private).GetValue(designer);
                typeof(frmDesigner).GetMethod("uiCommandMgr_CommandClick", Private).Invoke(designer, new object[] { designer, new CommandEventArgs(show) });
                Application.DoEvents();

                Assert.False(navigation.Closed);
                Assert.True(show.IsChecked);
            }
        }

        [Fact]
        public void FileExchangeDialog_AcceptedWithoutTheLastPutRow_DropsItsFile()
        {
            Mitanor.MelnoRen.PaseoObjects.FileExchangeList list = new Mitanor.MelnoRen.PaseoObjects.FileExchangeList();
            foreach (string id in new[] { "0", "1" })
            {
                Mitanor.MelnoRen.PaseoObjects.File file = new Mitanor.MelnoRen.PaseoObjects.File(id, Path.Combine(Path.GetTempPath(), id + ".in"), Path.Combine(Path.GetTempPath(), id + ".out"), Mitanor.MelnoRen.PaseoObjects.PaseoFileType.Binary, ":", false);
                file.Data = "data" + id;
                list.PutList.Add(file);
            }
            using (frmFileExchange dialog = new frmFileExchange(FileExchangeMode.Put, Guid.NewGuid().ToString(), list))
            {
                ((ListView)typeof(frmFileExchange).GetField("lvFilesToPut", Private).GetValue(dialog)).Items.RemoveAt(1);
                dialog.btnAccept_Click(dialog, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
            Assert.Equal(1, list.PutList.Count);
            Assert.Equal("data0", list.PutList[0].Data);
        }

        /// <summary>Fills the login form and presses its OK button; a refusal message is closed.</summary>
        private static void Login(frmLoading login, string name, string password)
        {
            ((Control)typeof(frmLoading).GetField("cbLogin", Private).GetValue(login)).Text = name;
            ((Control)typeof(frmLoading).GetField("txtPassword", Private).GetValue(login)).Text = password;
            using (WhenOpen<Form>(message => message.Close()))
            {
                typeof(frmLoading).GetMethod("btnOk_Click", Private).Invoke(login, new object[] { login, EventArgs.Empty });
            }
        }

        /// <summary>Runs the main window's command handler for the command with this key.</summary>
        private static void Command(frmDesigner designer, string key)
        {
            typeof(frmDesigner).GetMethod("uiCommandMgr_CommandClick", Private)
                .Invoke(designer, new object[] { designer, new CommandEventArgs(new UICommand(key)) });
        }

        /// <summary>Once a modal form of type T is shown, acts on it (until the timer is disposed).</summary>
        private static Timer WhenOpen<T>(Action<T> act) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !(f is frmDesigner) && f.Modal);
                if (form != null)
                {
                    timer.Stop();
                    act(form);
                }
            };
            timer.Start();
            return timer;
        }
    }
}
