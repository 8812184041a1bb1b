/*
 * Loads a saved scenario command into the designer's diagram views and saves it back to XML with a
 * backup. It also handles renaming, link formulas, help, properties and status display for the
 * nodes. Loading runs in a fixed order: variables, loop pages and loop nodes, treatments, links,
 * then the navigation tree. That order matters because treatments and links are placed into the
 * loop views found by parent ID, and links look up their end nodes by ID. Progress and messages go
 * out through the ScenarioLoadingInformations event. Scenario data lives in scenarioCmd and is
 * mirrored into the registry through registryMgr, so renames and variable edits update both.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using Lassalle.Flow;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.Tab;
using Mitanor.Controls.AddFlow;
using Mitanor.Controls.CommonForms;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.PaseoWrappers;
using Mitanor.MelnoRen.RegistryOps;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.MelnoRen.SettingsObjects;
using File = System.IO.File;


namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
	public partial class frmScenarioView : System.Windows.Forms.Form
	{

		/// <summary>
		/// Rebuilds the form from cmd and records cmdFilePath as the save path. Progress is value
		/// divided by totalValue, the count of variables, loops, treatments and links. For example,
		/// 2 variables, 1 loop, 3 treatments and 4 links give 10, so each step adds 0.1. Only
		/// Design mode counts variables, and links with no view are not counted, so the final 1 is
		/// sent from the finally block whatever the count reached. Any exception stops the
		/// remaining sections and shows an error, but the form is still shown and marked
		/// unmodified.
		/// </summary>
		public void LoadScenario(string cmdFilePath, PaseoCommand cmd)
		{

			decimal value = 0;
			int totalValue = 0;
			DateTime startTime = DateTime.Now;
			ScenarioLoadingInfo(string.Format("---------- Chargement de '{0}' ----------", cmdFilePath), 0);
			// The divisions by totalValue happen only inside the loops below, so an empty scenario
			// never divides by zero.
			totalValue = (cmd.Scenario.Variables.Count + cmd.Scenario.Loops.Count) + cmd.Scenario.Treatments.Count + cmd.Scenario.Links.Count;

			PaseoAddFlow af = null;
			this.ScenarioSavePath = cmdFilePath;
			this.ScenarioCommand = cmd;
			this.ScenarioName = cmd.Scenario.Name;
			this.MasterView.ID = cmd.Scenario.ID;
			this.MasterView.DefaultLinks.LinkGraphicalType = cmd.Scenario.LinksStyle;
			jobID = cmd.Header.JobID;
			ScenarioLoadingInfo(string.Format("Scenario ID: '{0}'", this.masterView.ID));
			executionStatus = this.scenarioCmd.Scenario.Status;
			
			try
			{
				//Chargement des variables
                ScenarioLoadingInfo("Début Variables");
				// In Design mode variables are written to the registry; in other modes they are
				// only shown in the spy list.
				if (scenarioView == ScenarioViewMode.Design)
				{
					foreach (Variable v in cmd.Scenario.Variables)
					{
						this.registryMgr.WriteVariableToRegistry(cmd.Scenario.ID, v);
						ScenarioLoadingInfo(string.Format("Variable '{0}' ajoutée dans la base de registre.", v.Name), ++value / totalValue);
					}
				}
				else
				{
					this.lvVariablesSpy.VariableList = cmd.Scenario.Variables;
					Application.DoEvents();
					lvVariablesSpy.AutoArrangeColumns();
				}

				ScenarioLoadingInfo("Fin Variables");

				//Chargement des boucles
				ScenarioLoadingInfo("Début Boucles");
				LoopNode ln = null;
				PaseoAddFlow aflowBoucleDest = null;
				// All loop pages are created in this first pass, so the second pass can find the
				// page of a parent loop even when that loop comes later in the list.
				foreach (PaseoObjects.Loop lp in cmd.Scenario.Loops)
				{
					AddLoopPage(lp.Name, lp.ID);
					ScenarioLoadingInfo(string.Format("PaseoAddFlow '{0}' créé.", lp.Name), ++value / totalValue);
				}
				Application.DoEvents();
				foreach (PaseoObjects.Loop lp in cmd.Scenario.Loops)
				{
					// A parent ID that has no loop page sends the loop node to the master view.
					if (!masterView.LoopAddFlows.ContainsKey(lp.Parent))
					{
						aflowBoucleDest = this.MasterView;
					}
					else
					{
						if (lp.Parent == this.MasterView.ID)
						{
							aflowBoucleDest = this.MasterView;
						}
						else
						{
							aflowBoucleDest = (PaseoAddFlow) this.masterView.LoopAddFlows[lp.Parent];
						}
					}

					ScenarioLoadingInfo(string.Format("PaseoAddFlow identifié '{0}'", aflowBoucleDest.ID));

					if (aflowBoucleDest != null)
					{
						// The after-add handler is detached while loading so it does not run for
						// nodes that come from the file, and attached again so later additions
						// still raise it.
						aflowBoucleDest.AfterAddLoopNode -= new UniqueNodeEventHandler(genericAddFlow_AfterAddLoopNode);
						ln = aflowBoucleDest.AddLoopNode(lp);
						aflowBoucleDest.AfterAddLoopNode += new UniqueNodeEventHandler(genericAddFlow_AfterAddLoopNode);



						//Ajout Notes dans les boucles
						ScenarioLoadingInfo("Début Chargement des Notes de la boucle " + lp.Name);
						// Notes are matched to the new node by LinkedTo equal to its
						// UniqueIdentifierString. Every note is scanned for every loop, and notes
						// matching no node are never added.
						foreach (PaseoObjects.Note no in cmd.Scenario.Notes)
						{
							if (no.LinkedTo == ln.UniqueIdentifierString)
							{
								aflowBoucleDest.AddNoteNode(ln, no);
							}
						}
						ScenarioLoadingInfo("Fin Chargement des Notes de la boucle " + lp.Name);
					}
				}

                // Set once every loop page exists, so the master view and each loop view get the
                // same view mode.
                this.masterView.ScenarioView = scenarioView;
                foreach (PaseoAddFlow flow in this.masterView.LoopAddFlows.Values)
				{
					flow.ScenarioView = scenarioView;
				}

				ScenarioLoadingInfo("Fin Boucles");
				
				ScenarioLoadingInfo("Début Traitements");
				// A treatment's parent is either the master view ID or the key of a loop page
				// built above.
				foreach (PaseoObjects.Treatment pt in cmd.Scenario.Treatments)
				{
					if (pt.Parent == this.MasterView.ID)
					{
						af = this.MasterView;
					}
					else
					{
						af = (PaseoAddFlow) this.MasterView.LoopAddFlows[pt.Parent];

					}

					if (af != null)
					{
						// Detached and reattached around the add for the same reason as the loop
						// handler above.
						af.AfterAddTreatmentNode -= new UniqueNodeEventHandler(genericAddFlow_AfterAddTreatmentNode);
						TreatmentNode treatNode = af.AddTreatmentNode(pt);
						ScenarioLoadingInfo(string.Format("Traitement '{0}' ajouté.", pt.Name));

						if (this.scenarioView == ScenarioViewMode.Design)
						{
							// Only validated treatment nodes are written to the registry; the
							// others are placed on the diagram only.
							if (treatNode.Validated)
							{
								this.registryMgr.WriteTreatmentToRegistry(cmd.Scenario.ID, pt);
								ScenarioLoadingInfo(string.Format("Traitement '{0}' ajouté dans la base de registre.", pt.Name));
							}
						}

						af.AfterAddTreatmentNode += new UniqueNodeEventHandler(genericAddFlow_AfterAddTreatmentNode);

						//Ajout Notes dans les treatments
						foreach (PaseoObjects.Note no in cmd.Scenario.Notes)
						{
							if (no.LinkedTo == treatNode.UniqueIdentifierString)
							{
								af.AddNoteNode(treatNode, no);
							}
						}

					}
					// The treatment counts toward progress even when no view was found for it.
					ScenarioLoadingInfo(string.Format(""), ++value / totalValue);
				}
				
				int treatCount = cmd.Scenario.Treatments.Count;
				if (masterDesigner != null)
				{
					// The master designer's status bar is updated only when a master designer is
					// attached; this form's own bar is updated in the finally block.
					masterDesigner.uiSBar.Panels["treatmentsCount"].Text = string.Format(resMgr.GetRessource("ScenarioDesigner.Info.ProcessesNumber"),treatCount);
				}

				// The nodes' variables, for a scenario saved without them
				if (this.scenarioView == ScenarioViewMode.Design)
				{
					UpdateNodeVariables();
				}
				ScenarioLoadingInfo("Fin Traitements");
	
				
				
				Application.DoEvents();
				ScenarioLoadingInfo("Début Liens");
				foreach (GFXLink gl in cmd.Scenario.Links)
				{
					if (gl.Parent == this.masterView.ID)
					{
						af = this.masterView;
					}
					else
					{
						af = (PaseoAddFlow) this.masterView.LoopAddFlows[gl.Parent];

					}
					if (af != null)
					{
						// Each link gets its own clone of the default link model, so changes to
						// one link's model do not affect the shared default or other links.
						// A user (Custom) model is not among the default links: it is made again
						// from what the saved link kept of it.
						PaseoDefLink pdl = gl.Model == LinkModelType.Custom ? PaseoDefLink.FromDescription(gl.Description) : (PaseoDefLink) this.masterView.DefaultLinks.GetDefLink(gl.Model).Clone();
						// End nodes are looked up by ID in the same view as the link, so origin
						// and destination must share the link's parent.
						UniqueNode src = af[gl.Origin];
						UniqueNode dst = af[gl.Destination];
						
						Link link = af.AddLink(src as Item, dst as Item, string.Empty, pdl);
						ScenarioLoadingInfo(string.Format("Trace un lien '{0}' entre '{1}' et '{2}'", pdl.Type.ToString(), src.Text, dst.Text));
						LinkPointsCollection pcl = link.Points;
						
						// Only interior points, indexes 1 to Count - 2, are copied; the first and
						// last stay where AddLink placed them. When the new link has fewer points
						// than the saved one, they are added: a saved link with 4 points and a new
						// link with 2 gets points 1 and 2 added, giving 4.
						if (link.Points.Count < gl.Points.Count)
						{
							for (int i = 1; i < gl.Points.Count -1; i ++)
							{
								link.Points.Add(new PointF(((GFXLinkPoint)gl.Points[i]).X, ((GFXLinkPoint)gl.Points[i]).Y));
							}
						}
						else
						{
							for (int i = 1; i < gl.Points.Count -1; i ++)
							{
								// PointF is a struct, so changing pF alters only the copy; the new
								// value must be written back through pcl[i]. Empty points are left
								// as they are.
								PointF pF = link.Points[i];
		
								if (! pF.IsEmpty)
								{
									pF.X = ((GFXLinkPoint)gl.Points[i]).X;
									pF.Y = ((GFXLinkPoint)gl.Points[i]).Y;
									pcl[i] = new PointF(pF.X, pF.Y);
								}
							}
						}
						
						
						ScenarioLoadingInfo(string.Format(""), ++value / totalValue);
					}
				}
				ScenarioLoadingInfo("Fin Liens");
				Application.DoEvents();
				
				//Spécial navigation Tree
				if (scenarioCmd.Scenario.NavigationView == null || scenarioCmd.Scenario.NavigationView.Childs.Count == 0)
				{
					scenarioCmd.Scenario.NavigationView = NavigationView.GetDefaultNavigationView(scenarioCmd.Scenario);
				}

				this.tvNavigationTree.LoadNavigationView(scenarioCmd.Scenario.NavigationView);
				this.tvNavigationTree.RootNode.Name = cmd.Scenario.ID;
				this.uiPanelNavigationTree.AutoHide = scenarioCmd.Scenario.NavigationView.AutoHide;
				this.uiPanelNavigationTree.Closed = scenarioCmd.Scenario.NavigationView.Closed;
			
					
			}
			catch (Exception lexc)
			{
				// The failure goes to the console and to the user as a dialog naming the scenario.
				Console.WriteLine(lexc.Message);
				MessageBox.Show(string.Format(resMgr.GetRessource("ScenarioDesigner.Error.LoadScenario"), scenarioName), 
					System.Windows.Forms.Application.ProductName, 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
			}
			finally
			{
				this.uiStatusBarExecution.Panels["sbpTreatmentCount"].Text = string.Format(resMgr.GetRessource("ScenarioDesigner.Info.ProcessesNumber"), cmd.Scenario.Treatments.Count.ToString());
				ScenarioLoadingInfo("", 1);
				DateTime endTime = DateTime.Now;
				TimeSpan duration = endTime - startTime;
				ScenarioLoadingInfo(string.Format("Durée : {0} secondes", duration.TotalSeconds));
				ScenarioLoadingInfo("---------- Fin. ----------");
				this.Show();
                // Cleared after loading so a freshly loaded scenario starts unmodified.
                IsModified = false;
				ControlMenusStates();
                RefreshSmallFlow();
				
			}
		}

		/// <summary>
		/// Renames a treatment or loop node and everything keyed by its name: the navigation tree
		/// node, wrapper parameters, registry entries, variables and the names index. When
		/// updateNavigationTree is true, the tree entry is renamed and the node's own Text is left
		/// as it is; when false, the node's Text is set here. The names index is updated only if no
		/// exception was caught. Nodes of other kinds skip the middle part but still update the
		/// index.
		/// </summary>
		private void RenameUniqueNode(UniqueNode nodeToRename, string newName, bool updateNavigationTree)
		{
			if (updateNavigationTree)
			{
				TreeNode tn = this.tvNavigationTree.GetNodeByKey(nodeToRename.UniqueIdentifierString);
				if (tn != null)
				{
					NavigationNode nn = (NavigationNode) tn.Tag;
					nn.Name = newName;
					tn.Text = newName;
				}
			}

			bool renameOk = true;

			// Read before Text is set below, so oldName holds the previous name in both modes.
			string oldName = nodeToRename.Text;
			if (nodeToRename is TreatmentNode)
			{
				TreatmentNode trtNode = (TreatmentNode) nodeToRename;

				if (! updateNavigationTree)
				{
					trtNode.Text = newName;
				}

				try
				{
					// The wrapper is found by the treatment's code. Its parameters and the
					// registry entry are renamed only for a validated node with a wrapper, while
					// variables are renamed in every case.
					Wrapper wrapper = (Wrapper) Program.WrappersManager.Wrappers[trtNode.Code];
					if (wrapper != null && trtNode.Validated)
					{
						wrapper.SetParams(trtNode.Properties, masterView.ID, newName, (int)this.resMgr.SelectedLanguage);
                        registryMgr.RenameTreatment(scenarioCmd.Scenario.ID, oldName, newName);
					}
					UpdateVariableNames(oldName, newName);
				}
				catch (Exception exc)
				{
					Console.WriteLine(exc.Message);
					renameOk = false;
				}
			} 
			else if (nodeToRename is LoopNode)
			{
				LoopNode loopNode = (LoopNode) nodeToRename;

				if (! updateNavigationTree)
				{
					loopNode.Text = newName;
				}

				try
				{
					// The loop's detail tab is keyed by its unique identifier, so only its caption
					// changes.
					if (this.uiTabDetails.TabPages.Contains(loopNode.UniqueIdentifierString))
					{
						UITabPage tabPage = this.uiTabDetails.TabPages[loopNode.UniqueIdentifierString];
						if (tabPage != null)
						{
							tabPage.Text = newName;
						}
					}

					UpdateVariableNames(oldName, newName);
				}
				catch (Exception exc)
				{
					Console.WriteLine(exc.Message);
					renameOk = false;
				}
			}
	
			if (renameOk)
			{
				this.namesIndexor.RemoveFileName(oldName);
				this.namesIndexor.DeclareFileName(newName);
			}
		}

		/// <summary>
		/// Computes the link model's formula for parentName, stores the model in the link's Tag and
		/// pushes the formula to the destination node's condition. The link's text shows the
		/// formula only when the current view shows link formulas.
		/// </summary>
		private void RenewFormula(Link lnk, PaseoDefLink pdl, string parentName)
		{
			pdl.ComputeFormula(parentName);
			lnk.Tag = pdl;
			
			if (this.currentAddFlow.ShowLinkFormulas)
            {
				lnk.Text = pdl.Formula;
			}
			
			if (lnk.Dst != null && lnk.Dst != null)
			{
				if (lnk.Dst is UniqueNode)
				{
					UniqueNode un = (UniqueNode) lnk.Dst;
					if (un is LoopNode)
					{
						LoopNode destLoop = (LoopNode) un;
						// A loop destination always takes the link's formula as its trigger
						// condition, whatever the link type.
						destLoop.TriggerCondition.Formula = pdl.Formula;
					}
					else
					{
						TreatmentNode destTreat = (TreatmentNode) un;

						// For links of type None the formula shown on the link comes from the
						// destination's own condition. For other link types the link's formula
						// overwrites that condition.
						if (pdl.Type != LinkModelType.None)
						{
							destTreat.Condition.Formula = pdl.Formula;
						}
						else
						{
							lnk.Text = destTreat.Condition.Formula;
						}
					}
				}
			}
		}


		/// <summary>
		/// On OK the command is cloned and the master view takes the clone's scenario ID; the
		/// scenario is named after the chosen file and saved there, and registry entries are
		/// renamed from the old ID to the clone's ID. On cancel nothing changes and the current
		/// save path is returned, which is null for a scenario never saved.
		/// </summary>
		public string SaveScenarioSheetAs()
		{
			SaveFileDialog sfdFile = new SaveFileDialog();
			sfdFile.Title = resMgr.GetRessource("ScenarioDesigner.CommonDialog.SaveScenario");
			sfdFile.Filter = resMgr.GetRessource("ScenarioDesigner.Filter.XML");


			sfdFile.InitialDirectory = masterDesigner.LastAccessedDirectory;
			// Suggests "<scenario name>.xml" in the last directory used.
			sfdFile.FileName = string.Format("{0}.xml", scenarioCmd.Scenario.Name);
			sfdFile.OverwritePrompt = true;
			DialogResult result = sfdFile.ShowDialog();
			if (result == DialogResult.OK)
			{
				string oldID = scenarioCmd.Scenario.ID;
				this.scenarioCmd = (PaseoCommand) scenarioCmd.Clone();
				this.MasterView.ID = scenarioCmd.Scenario.ID;
				ScenarioName = Path.GetFileNameWithoutExtension(sfdFile.FileName);
				SaveScenarioSheet(sfdFile.FileName);
				masterDesigner.LastAccessedDirectory = Path.GetDirectoryName(sfdFile.FileName);
				this.registryMgr.RenameScenario(oldID, scenarioCmd.Scenario.ID);
				return sfdFile.FileName;
			}
			else
			{
				return this.scenarioSavePath;
			}

		}

		/// <summary>
		/// Saves to the known path, or asks for one first. The returned path is scenarioSavePath,
		/// which changes only when a save succeeds, so a cancelled dialog or a failed first save
		/// returns null.
		/// </summary>
		public string SaveScenarioSheet()
		{
			if (scenarioSavePath != null)
			{
				SaveScenarioSheet(scenarioSavePath);
			}
			else
			{
				SaveScenarioSheetAs();
			}
			return scenarioSavePath;
		}

		/// <summary>
		/// Writes the scenario to filePath after completing it from the master view, the navigation
		/// tree and the panel state. Errors only reach the console; saved then stays false, so the
		/// save path and IsModified are left as they were.
		/// </summary>
		public void SaveScenarioSheet(string filePath)
		{
			bool saved = false;
			try
			{
				masterView.CompleteScenario(scenarioCmd.Scenario);
				scenarioCmd.Scenario.NavigationView = this.tvNavigationTree.GetNavigationView();
				scenarioCmd.Scenario.NavigationView.AutoHide = this.uiPanelNavigationTree.AutoHide;
				scenarioCmd.Scenario.NavigationView.Closed = this.uiPanelNavigationTree.Closed;

				string undefinedFile = resMgr.GetRessource("ScenarioDesigner.Scenario.New");

				// A scenario still carrying the default new-scenario name from the resources takes
				// the file name, e.g. "Orders" for "Orders.xml".
				if (ScenarioName == null || ScenarioName == undefinedFile)
				{
					ScenarioName = Path.GetFileNameWithoutExtension(filePath);
				}

				if (File.Exists(filePath))
				{
					// Any existing file is first copied to the same path plus ".bak", e.g.
					// "Orders.xml" to "Orders.xml.bak", replacing an older backup.
					string backupFile = string.Format("{0}.{1}", filePath, "bak");
					if (File.Exists(backupFile))
					{
						File.Delete(backupFile);
					}
					File.Copy(filePath, backupFile, true);
				}

				
				SerializationTools.SerializePaseoCommand(scenarioCmd, filePath);
				// Marked saved as soon as the scenario file is written, so a failure while
				// updating the scenario list still counts as a successful save.
				saved = true;
				masterDesigner.ScenarioList.AddScenarioInfo(filePath);
				SerializationTools.SerializeScenarioInfoFile(masterDesigner.ScenarioList, ScenarioInfoFile.GetScenarioInfoFilePath());
			}
			catch (Exception lexc)
			{
				Console.WriteLine(lexc.Message);
			}
			finally
			{
				if (saved)
				{
					scenarioSavePath = filePath;
					IsModified = false; 
				}
			}
		}

		/// <summary>
		/// Raises ScenarioLoadingInformations with a message only; nothing happens when no handler
		/// is attached.
		/// </summary>
		private void ScenarioLoadingInfo(string message)
		{
			if (ScenarioLoadingInformations != null)
			{
				ScenarioLoadingInformations(this, new ScenarioLoadingEventArgs(message));
			}
		}

		/// <summary>
		/// Same, with a progress value; the loader sends values from 0 to 1.
		/// </summary>
		private void ScenarioLoadingInfo(string message, decimal progressValue)
		{
			if (ScenarioLoadingInformations != null)
			{
				ScenarioLoadingInformations(this, new ScenarioLoadingEventArgs(message, progressValue));
			}
		}

		/// <summary>
		/// Stamps a new scenario with the master view's ID, the preferred link style and the
		/// connected profile as owner and group.
		/// </summary>
		private void SetDefaultScenarioProperties()
		{
			this.MasterView.ID = scenarioCmd.Scenario.ID;
			scenarioCmd.Scenario.LinksStyle = Program.DesignerPreferences.LinkGraphicalType;
			scenarioCmd.Scenario.Owner = Program.ConnectedProfile.ID;
			scenarioCmd.Scenario.Group = Program.ConnectedProfile.Group.ID;		
		}

		/// <summary>
		/// Builds the window title: just the scenario name in Design and any unlisted mode, and
		/// company, execution monitor label and name joined by " - " in ExecutionMonitor mode.
		/// </summary>
		private string SetFormText()
		{
			switch (this.scenarioView)
			{
				case ScenarioViewMode.Design:
					return scenarioName;
				case ScenarioViewMode.ExecutionMonitor:
					return string.Format("{0} - {1} - {2}", Application.CompanyName, resMgr.GetRessource("ScenarioDesigner.ExecutionMonitor"), scenarioName);
				default:
					return scenarioName;

			}
		}


		/// <summary>
		/// Opens the detail tab of a loop, keyed by its unique identifier. If the lookup throws or
		/// returns null, a new page is added in the finally block; then the tab is shown and the
		/// details panel is opened and pinned.
		/// </summary>
		public void ShowLoopDetails(LoopNode lnSource)
		{
			UITabPage tabPage = null;
			string key = lnSource.UniqueIdentifierString;
			string name = lnSource.Text;

			try
			{
				tabPage = this.uiTabDetails.TabPages[key];
			}
			catch (Exception lexc)
			{
				Console.WriteLine(lexc.Message);
			}
			finally
			{
				if (tabPage == null)
				{
					tabPage = AddLoopPage(name, key);
				}

				MakeTabPageVisible(key);
				this.uiPanelDetails.Closed = false;
				this.uiPanelDetails.AutoHide = false;
			}
		}

        /// <summary>
        /// Toggles what the command's Tag refers to. A panel is closed or opened opposite to the
        /// command's checked state, which then flips; a command bar's visibility flips and the
        /// check mark follows it. Commands with other tags or none do nothing.
        /// </summary>
        private void ShowCommandClicked(UICommand commandClicked)
        {
            if (commandClicked.Tag != null)
            {
                if (commandClicked.Tag is UIPanelBase)
                {
                    if (commandClicked.IsChecked)
                    {
                        ((UIPanelBase)commandClicked.Tag).Closed = true;
                        commandClicked.IsChecked = false;
                    }
                    else
                    {
                        ((UIPanelBase)commandClicked.Tag).Closed = false;
                        commandClicked.IsChecked = true;
                    }
                }
                else if (commandClicked.Tag is UICommandBar)
                {
                    UICommandBar lBar = (UICommandBar)commandClicked.Tag;
                    lBar.Visible = !lBar.Visible;
                    commandClicked.IsChecked = lBar.Visible;
                }
            }
        }

        private void ShowNodeProperties()
        {
            if (this.currentAddFlow.SelectedItem is UniqueNode)
            {
                UniqueNode un = (UniqueNode)this.currentAddFlow.SelectedItem;
                frmNodeProperties frm = new frmNodeProperties(scenarioCmd.Scenario.ID, un);
                DialogResult result = frm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // The node's formula from before the edit is read before the dialog is closed,
                    // and passed on so links can be redrawn against the old one.
                    string oldFormula = frm.FirstFormula;
                    frm.Close();
                    AutoRedrawLinks(un, oldFormula);
                }
            }
        }

        private void UpdateStatusVariable(string baseName, PaseoStatus newStatus)
        {
            // Status variables are named "<baseName>.Status", e.g. "Import.Status" for baseName
            // "Import". A missing one is skipped; otherwise it is set to the status name and
            // written to the registry.
            Variable statusVariable = scenarioCmd.Scenario.Variables[string.Format("{0}.Status", baseName)];
            if (statusVariable != null)
            {
                statusVariable.Value = newStatus.ToString();
                registryMgr.WriteVariableToRegistry(scenarioCmd.Scenario.ID, statusVariable);
            }
        }

        private void ShowWrapperHelp()
        {
            if (this.currentAddFlow.SelectedItem is TreatmentNode)
            {
                TreatmentNode tn = (TreatmentNode)this.currentAddFlow.SelectedItem;
                string helpFolder = this.registryMgr.GetStringValue(string.Empty, "HelpFolder", PaseoKeys.Configuration);
                // Languages other than French and English fall back to "US".
                string locale = "US";
                switch (this.resMgr.SelectedLanguage)
                {
                    case PaseoLanguage.French:
                        locale = "FR";
                        break;
                    case PaseoLanguage.English:
                        locale = "US";
                        break;
                }

                string helpFile = string.Format("paHelp{0}.chm", locale);
                // The topic path pads the wrapper code to three digits, so code 7 in French gives
                // "HTML/Wrapper_007.FR.htm" inside "paHelpFR.chm" from the registry's help folder.
                string helpFilePart = string.Format(@"HTML/Wrapper_{0:000}.{1}.htm", tn.Code, locale);
                Help.ShowHelp(this, Path.Combine(helpFolder, helpFile), helpFilePart);
            }
        }

		private void UpdateVariablesInRegistry()
		{
			// The scenario's whole variables key is deleted before rewriting, so variables removed
			// from the scenario do not stay in the registry.
			this.registryMgr.DeleteSubKey(PaseoKeys.Variables, scenarioCmd.Scenario.ID, true);

			foreach (Variable v in scenarioCmd.Scenario.Variables)
			{
				registryMgr.WriteVariableToRegistry(scenarioCmd.Scenario.ID, v);
			}
		}

		/// <summary>
		/// For a validated treatment, reloads its properties from the registry after editing.
		/// Unless the user turned the warning off, the first property value with forbidden
		/// characters shows one warning. The box's result is stored as the preference that stops
		/// later warnings.
		/// </summary>
		private void UpdateWrapperPropertiesAfterEdit(TreatmentNode selectedTreatment)
		{
			if (selectedTreatment.Validated)
			{
				PropertyCollection pl = registryMgr.CollectTreatmentProperties(this.masterView.ID ,selectedTreatment.Text, true);
				if (pl != null)
				{
					selectedTreatment.Properties = pl;

					//Détection de caractères interdits dans les properties
					if (! Program.DesignerPreferences.StopForbiddenCharactersMessage)
					{
						foreach (Property p in pl)
						{
							if (RegExpTools.HasForbiddenCharacters(ExpressionValidation.Value, p.Value))
							{
								string message = resMgr.GetRessource("ScenarioDesigner.Messages.ForbiddenCharactersInLegacyFields");
								Program.DesignerPreferences.StopForbiddenCharactersMessage = CustomMessageBox.Show(message, Application.ProductName, CustomMessageBoxIcon.Warning);
								break;
							}
						}
					}
				}
			}
		}

		private void UpdateVariableNames(string oldName, string newName)
		{
            // Renames in the scenario first, then rewrites the registry from the renamed list,
            // refreshes the variable manager and applies the new name in the master view.
            this.scenarioCmd.Scenario.Variables.RenameAll(oldName, newName);
			UpdateVariablesInRegistry();
			this.masterDesigner.UpdateVariableManager(true);
			this.masterView.ApplyVariableNewName(oldName, newName);
		}


		/// <summary>
		/// Clears the properties display. Design mode raises BeforeCleanProperties with null
		/// arguments for its handlers, while the execution monitor blanks both browsers and
		/// disables report printing.
		/// </summary>
		private void CleanNodeProperties()
		{
			switch (scenarioView)
			{
				case ScenarioViewMode.Design:
					if (this.BeforeCleanProperties != null)
					{
						BeforeCleanProperties(this, null);
					}
					break;
				case ScenarioViewMode.ExecutionMonitor:
					this.webLogViewer.Navigate("about:blank");
					mnuPrintReport.Enabled = InheritableBoolean.False;
					this.webProperties.Navigate("about:blank");
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Converts the node to a Treatment or Loop and has PropertiesGenerator build the page with
		/// an empty title in the selected language; other node kinds give null.
		/// </summary>
		private string CreatePropertiesPage(UniqueNode un)
		{
			object item = null;
			string title = string.Empty;

			if (un is TreatmentNode)
			{
				TreatmentNode tn = (TreatmentNode) un;
				PaseoObjects.Treatment newTrt = tn.ToTreatment();
				item = newTrt;
			}
			else if (un is LoopNode)
			{
				LoopNode lp = (LoopNode) un;
				item = lp.ToLoop();
			}

			if (item != null)
			{
				return PropertiesGenerator.CreatePropertiesPage(item, title, this.resMgr.SelectedLanguage);
			}
			else
			{
				return null;
			}
		}

		private void DisplayExecutionInfo(string message)
		{
			// Shows the message in bold in the window text color on the execution status bar, and
			// also writes it to the console.
			this.uiStatusBarExecution.Panels["sbpInfo"].FormatStyle.ForeColor = SystemColors.WindowText;
			this.uiStatusBarExecution.Panels["sbpInfo"].FormatStyle.FontBold = TriState.True;
			this.uiStatusBarExecution.Panels["sbpInfo"].Text = message;
			Console.WriteLine(message);
		}
	}
}
