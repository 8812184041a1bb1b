/*
 * Holds the helper methods of the main scenario designer window. They build its side panels: the
 * wrapper bar, the special node and link model bars, the variable manager, the category panels and
 * the toolbar menus. They also keep the execution backup list and the information log, switch menu
 * states by open scenarios and profile rights, and start the command listener. InitializeObjects
 * has to run before the methods that use its fields, such as resMgr, registryMgr,
 * ilWrappersSmallImages and wrappersButtonBar. Every log message passes through
 * AddInformation(DebugItem), which drops Debug items before they reach the list.
 */
namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Data;
	using System.IO;
	using System.Security.Policy;
	using System.Security.Permissions;
	using System.Diagnostics;
	using System.Windows.Forms;
	using Janus.Windows.ButtonBar;
	using Janus.Windows.GridEX;
	using Janus.Windows.UI.CommandBars;
	using Janus.Windows.UI.Dock;
	using Janus.Windows.UI.StatusBar;
	using Lassalle.Flow;
	using Mitanor.Controls.AddFlow;
	using Mitanor.Controls.CommonForms;
	using Mitanor.Controls.PaseoUserControls;
	using Mitanor.MelnoRen.Catalog;
	using Mitanor.MelnoRen.Ressources;
	using Mitanor.MelnoRen.RegistryOps;
    using Mitanor.MelnoRen.SettingsObjects;
    using Mitanor.MelnoRen.PaseoObjects;
    using Mitanor.MelnoRen.PaseoWrappers;
	using Mitanor.MelnoRen.PaseoCommunication;
	using Mitanor.MelnoRen.XML;
    using File = System.IO.File;
    using BorderStyle = System.Windows.Forms.BorderStyle;
    using CommandType = Janus.Windows.UI.CommandBars.CommandType;
    using Mitanor.MelnoRen.Exceptions;
    using Mitanor.Controls.Picture;

	/// <summary>
	/// Fenêtre principale du concepteur de scénarios.
	/// </summary>
	public partial class frmDesigner : System.Windows.Forms.Form {
		#region Methodes
		/// <summary>
		/// Ajoute un élément d'éxécution (fichier) à la liste des exécutions
		/// </summary>
		/// <param name="fi">Fichier source</param>
		private void AddExecutionItem(FileInfo fi) {
			// Groups are switched on so that each backup directory shows as its own block of
			// items.
			lvExecutions.ShowGroups = true;

			// The group's key is the directory's short name, so a group is made only once per
			// name, and files from two directories with the same name share one group.
			ListViewGroup grp = lvExecutions.Groups[fi.Directory.Name];
			if (grp == null) {
				grp = new ListViewGroup(fi.Directory.Name, fi.Directory.Name);
				lvExecutions.Groups.Add(grp);
			}
			// The item's text is the directory name, not the file name; the full path kept in Tag
			// is what the pruning below and DeleteExecutionItems use to find the file.
			ListViewItem lvi = new ListViewItem(grp.Header, grp);
			lvi.UseItemStyleForSubItems = true;
			lvi.ImageKey = "Execution";
			lvi.SubItems.Add(fi.LastWriteTime.ToString());
			lvi.Tag = fi.FullName;
			lvExecutions.Items.Add(lvi);

			lvi.EnsureVisible();
			try {
				// Keeps at most ExecutionBackupFileNumber items per group, counted in the order
				// they were added: with a limit of 5 and 7 items, the loop takes indexes 0 and 1,
				// the two earliest added.
				if (grp.Items.Count > Program.DesignerPreferences.ExecutionBackupFileNumber) {
					// The items to remove are copied into a separate list first, because removing
					// them while indexing grp.Items would shift the remaining indexes.
					ArrayList aListItems = new ArrayList();
					for (int i = 0; i < grp.Items.Count - Program.DesignerPreferences.ExecutionBackupFileNumber; i++) {
						ListViewItem itm = grp.Items[i];
						aListItems.Add(itm);
					}
					
					//Suppression des fichiers d'exécution les plus anciens
					foreach (ListViewItem itm in aListItems) {
						// The file is deleted before its item is removed; if Delete throws, the
						// catch ends the whole loop, so that item and any later ones stay in the
						// list.
						File.Delete(itm.Tag.ToString());
						DebugInformation(string.Format("Fichier d'exécution '{0}' supprimé.", itm.Tag.ToString()));
						// The item is taken out of both the group and the ListView; removing it
						// from the group alone would leave it in lvExecutions.Items.
						grp.Items.Remove(itm);
						itm.Remove();
					}
				}
			} catch(Exception e) {
				// Failures only go to the console; nothing is shown in the information list.
				Console.WriteLine(e.Message);
			}
		}

	    /// <summary>
		/// Ajoute une information à la liste des informations
		/// </summary>
		/// <param name="message">Message</param>
		private void AddInformation(string message) {
			// The default type is Information, which is always displayed.
			AddInformation(message, DebugItemType.Information);
	    }

		/// <summary>
		/// Ajoute une information à la liste des informations
		/// </summary>
		/// <param name="message">Message</param>
		/// <param name="type">Type de l'information</param>
		private void AddInformation(string message, DebugItemType type) {
			DebugItem itm = new DebugItem(type, message);	
			AddInformation(itm);
		}

		/// <summary>
		/// Ajoute un item d'information à la liste des informations
		/// </summary>
		/// <param name="itm">Item d'information</param>
		private void AddInformation(DebugItem itm) {
			
			// Only Debug items are filtered out; every other type is added to the list.
			bool bShow;
			// Locking on the Items collection makes concurrent callers take turns, since
			// cross-thread control calls are allowed by InitializeObjects.
			lock(lvInfos.Items) {
				try {
					//Détermine si l'on doit afficher ou non le message en fonction de son type
					bShow = false;
					if (itm.Type != DebugItemType.Debug) {
						bShow = true;
					}

					//Affichage du message
					if (bShow) {
						lvInfos.Items.Add(itm);
						itm.EnsureVisible();
					}
				} catch (Exception ex) {
					Console.WriteLine("AddInformation(DebugItem itm) : {0}", ex.Message);
				}
			}
			// Pumps pending window messages so the list repaints during long operations; this runs
			// outside the lock and also for filtered Debug messages.
			Application.DoEvents();
		}

		/// <summary>
		/// Messages sent here get the Debug type, which AddInformation drops, so they never reach
		/// lvInfos.
		/// </summary>
		internal void DebugInformation(string message) {
				AddInformation(message, DebugItemType.Debug);
		}

		/// <summary>
		/// Ajoute les wrappers de la liste à la ButtonBar des wrappers
		/// </summary>
		/// <param name="wrappersToAdd">Liste des wrappers à ajouter</param>
		/// <returns>Nombre de wrappers ajoutés</returns>
		private int AddWrappersToButtonBar(ArrayList wrappersToAdd) {
			// The bar is rebuilt from scratch on each call, holding a single group.
			if (wrappersButtonBar.Groups.Count > 0) {
				wrappersButtonBar.Groups.Clear();
			}

			ButtonBarGroup wrappersGroup = new ButtonBarGroup();
			wrappersGroup.Key = "wrappersGroup";
			// Collects unavailable wrappers so they can be added after the available ones, sorted
			// by title followed by ID; the ID in the key keeps two equal titles apart, since
			// SortedList rejects duplicate keys (title "Export" with ID 12 gives "Export12").
			SortedList otherWrappers = new SortedList();
			// The ArrayList elements are unboxed to int by the foreach itself, outside the try, so
			// a non-int element throws and is not caught here.
			foreach (int wrapperID in wrappersToAdd) {
				try {
					CatalogEntry ce = Program.WrappersManager.CatalogManager[wrapperID];
					string wrapperTitle = ce.GetLocalizedTitle();
					ButtonBarItem itm = new ButtonBarItem(wrapperTitle);
					// Affichage de l'image de la feuille correpondant au wrapper dans la boite à wrappers
					string imageKey = string.Format("32x32.{0}", wrapperID.ToString("000"));
					itm.Image = ilWrappersSmallImages.Images[imageKey];
					itm.Key = wrapperID.ToString();
					itm.ToolTipText = ce.GetLocalizedSummary();
					// Availability depends on the product edition read by the registry manager.
					itm.Enabled = Program.WrappersManager.IsWrapperAvailable(wrapperID, registryMgr.ProductEdition);
					if (itm.Enabled) {
						DesignWrapper dw = (DesignWrapper)Program.WrappersManager.Wrappers[wrapperID];
						// Only available items get a Tag, holding whether the wrapper is a
						// trigger.
						itm.Tag = dw.IsTrigger();
						wrappersGroup.Items.Add(itm);
					} else {
						otherWrappers.Add(itm.Text + itm.Key, itm);
					}
					
				} catch (Exception e) {
					Console.WriteLine(e.Message);
					AddInformation(
						string.Format(
						resMgr.GetRessource("ScenarioDesigner.Error.CannotLoadWrapper"), wrapperID.ToString()
						)
					);
				}
			}
			// Available wrappers keep the order of wrappersToAdd; disabled ones follow in key
			// order.
			for (int i = 0; i < otherWrappers.Count; i++) {
				wrappersGroup.Items.Add((ButtonBarItem)otherWrappers.GetByIndex(i));
			}
			wrappersGroup.View = (ButtonBarView)Program.DesignerPreferences.WrappersBarView;
			// The count in the header includes disabled wrappers.
			wrappersGroup.Text = string.Format(resMgr.GetRessource("ScenarioDesigner.Info.Wrappers"), wrappersGroup.Items.Count);

			wrappersButtonBar.Groups.Add(wrappersGroup);
			
			//Assure la visibilité de la ButtonBar des wrappers
			wrappersButtonBar.BringToFront();
			wrappersButtonBar.Show();
			// The returned count also includes disabled wrappers.
			return wrappersGroup.Items.Count;
		}

		/// <summary>
		/// Retourne l'index en fonction de l'ordre alphabétique
		/// </summary>
		/// <param name="group">Groupe de la ButtonBar à parcourir</param>
		/// <param name="label">Nom du bouton à comparer</param>
		/// <returns>Index d'insertion du bouton dans le groupe</returns>
		private int AlphabeticSortIndexButtonBar(ButtonBarGroup group, string label) {
			// Returns the index of the first item whose text sorts at or after label, which
			// assumes the group is already sorted: with items "A", "C" and label "B",
			// "C".CompareTo("B") > 0 gives index 1. If no item qualifies, the index is Count, so
			// the button goes at the end; an empty group gives 0.
			foreach (ButtonBarItem itm in group.Items) {
				int c = itm.Text.CompareTo(label);
				if (c == 0 || c > 0) {
					return itm.Index;
				}
			}
			return group.Items.Count;
		}

	    /// <summary>
        /// Applique les droits
        /// </summary>
        private void ApplyRights() {
            // The user accounts menu is hidden on every call, whatever the profile.
            mnuUserAccounts.Visible = Janus.Windows.UI.InheritableBoolean.False;
        }

		/// <summary>
		/// After closing the active sheet, the first remaining MDI child is taken as the new active
		/// sheet.
		/// </summary>
		private void CloseActiveScenarioSheet() {
			if (activeScenarioSheet != null) {
				activeScenarioSheet.Close();
				if (MdiChildren.Length > 0) {
					activeScenarioSheet = (frmScenarioView)MdiChildren[0];
				}
			}
		}

		private void CloseAllScenarioSheet(bool exceptActiveSheet) {

			// The active sheet is read once before the loop; MdiChildren returns an array, so
			// closing forms inside the loop does not change what is iterated.
			Form activeChild = activeScenarioSheet;
			foreach (Form frm in MdiChildren) {
				if (exceptActiveSheet) {
					if (frm != activeChild) {
						frm.Close();
					}
				} else {
					frm.Close();
				}
			}
		}
		/// <summary>
		/// Gestion de l'activation des menus
		/// </summary>
		private void ControlMenuStates() {
			try {

				// Désactivation/activation des menus en fonction de l'état d'ouverture des scénarios
				if (MdiChildren.Length == 0) {
					SetMenuEnabledValue(Janus.Windows.UI.InheritableBoolean.False);
				} else {
					SetMenuEnabledValue(Janus.Windows.UI.InheritableBoolean.True);
				}

				// Désactivation/activation du menu "ouvrir le dossier..."
				if (activeScenarioSheet != null && activeScenarioSheet.ScenarioSavePath == null) {
					mnuOpenContainingFolder.Enabled = Janus.Windows.UI.InheritableBoolean.False;
				} else {
					mnuOpenContainingFolder.Enabled = Janus.Windows.UI.InheritableBoolean.True;
				}
			} catch(Exception ex) {
				Console.WriteLine(ex.Message);
			}
		}

		/// <summary>
		/// Création de la disposition initial de la fenêtre
		/// </summary>
		private void CreateDefaultLayout() {
			// The current panel arrangement is stored in Layouts under the key
			// "defaultDesignerLayout".
			UIPanelLayout uiPanelLayout = uiPanelMgr.GetLayout();
			uiPanelLayout.Key = "defaultDesignerLayout";
			uiPanelMgr.Layouts.Add(uiPanelLayout);
		}

	    /// <summary>
        /// Supprime les items sélectionnés des exécutions
        /// </summary>
        /// <param name="all">Supprime toutes les exécutions</param>
		private void DeleteExecutionItems(bool all) {
			this.Cursor = Cursors.WaitCursor;

			foreach (ListViewItem lvItem in lvExecutions.Items) {
				// With all set, every item is processed whether it is selected or not.
				if (lvItem.Selected || all) {
					// Items without a Tag are removed from the list without touching any file.
					if (lvItem.Tag != null) {
						string sFile = lvItem.Tag.ToString();
						if (File.Exists(sFile)) {
							try {
								// Only IOException is caught here; any other exception leaves the
								// method.
								File.Delete(sFile);
							} catch (IOException exIO) {
								Console.WriteLine(exIO.Message);
							}
						}
					}
					lvItem.Remove();
				}
			}

			if (all) {
				try {
					// Deletes the whole backup directory recursively, including files that were
					// not listed.
					Directory.Delete(Preferences.GetExecutionBackupPath(), true);
				} catch (IOException exIO) {
					Console.WriteLine(exIO.Message);
				}
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Clears the preview image, hides the selection rectangle by drawing it in the background
		/// color, and disables the control.
		/// </summary>
		private void DisableSmallFlow() {
			paseoSmallFlow1.Image = null;
			paseoSmallFlow1.SelectionRectangleColor = paseoSmallFlow1.BackColor;
			paseoSmallFlow1.Enabled = false;
		}

		private void DisplayHeadband() {
			
			productHeadband = new PictureBox();
			// The image name comes from the product sub-edition, as "<subedition>.Headband.Large";
			// when no image is found, the PictureBox is created but never added to the rebar.
			productHeadband.Image = Mitanor.MelnoRen.ToolBox.IconsToolbox.LoadImageFromGallery(string.Format("{0}.Headband.Large", registryMgr.ProductSubEdition.ToString()));
			if (productHeadband.Image != null) {
				ParamManager pm = new ParamManager();
                Hashtable htParam = pm.GetParameters(new string[] { "PaseoScenarioDesigner" });
                XmlGroup pDesigner = (XmlGroup)htParam["PaseoScenarioDesigner"];
				// The tooltip text is a value read from the designer's parameter group.
				toolTipDesigner.SetToolTip(productHeadband, pDesigner["MitaNorWebSiteAddress"].Value);
				productHeadband.SizeMode = PictureBoxSizeMode.Normal;
				productHeadband.Size = new Size(productHeadband.Image.Size.Width, productHeadband.Image.Size.Height);
				productHeadband.BorderStyle = BorderStyle.None;
				productHeadband.BackColor = Color.Transparent;
				TopRebar1.Controls.Add(productHeadband);

				// Places the image 5 pixels from the rebar's top and right edges: a rebar 800 wide
				// and an image 200 wide give x = 595; the top-right anchor keeps it there on
				// resize.
				int x = TopRebar1.Width - productHeadband.Width - 5;
				int y = 5;
				productHeadband.Location = new Point(x, y);
				productHeadband.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				productHeadband.Cursor= Cursors.Hand;
				productHeadband.Click += new EventHandler(productHeadband_Click);
				productHeadband.BringToFront();
			}
		}

		internal void DisplayScenarioInformations() {
			if (activeScenarioSheet != null) {
				// With no active sheet, the status panel keeps its previous text.
				int nbrTreatments = activeScenarioSheet.ScenarioCommand.Scenario.Treatments.Count;
				uiSBar.Panels["treatmentsCount"].Text = string.Format(resMgr.GetRessource("ScenarioDesigner.Info.ProcessesNumber"), nbrTreatments);
			}
		}
		
        /// <summary>
        /// Change la valeur de la propriété enabled de tous les menus
        /// </summary>
        /// <param name="iBool">Valeur d'activation à appliquer</param>
        public void SetMenuEnabledValue(Janus.Windows.UI.InheritableBoolean iBool) {
            mnuClose.Enabled = iBool;
            mnuCloseAll.Enabled = iBool;
            mnuCloseAllExceptThis.Enabled = iBool;
            mnuPrint.Enabled = iBool;
            mnuProperties.Enabled = iBool;
            mnuSaveAs.Enabled = iBool;
            mnuGenerateDoc.Enabled = iBool;

            // Without write rights, rename, new, save and save-all are forced off whatever iBool
            // says. With rights, mnuNew is not set at all and keeps its current state.
            if (!Rights.CanWrite(Program.ConnectedProfile.ProfileRights)) {
                mnuRename.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                mnuNew.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                mnuSaveAll.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                mnuSave.Enabled = Janus.Windows.UI.InheritableBoolean.False;
            } else {
                mnuRename.Enabled = iBool;
                mnuSave.Enabled = iBool;
                mnuSaveAll.Enabled = iBool;
            }
        }

		/// <summary>
		/// Formatte l'affichage des colones de la liste des exécutions
		/// </summary>
		private void FormatExecutionListView() {
			// Columns are rebuilt in the order AddExecutionItem fills them: the item text (300
			// pixels), then the date sub-item (150 pixels).
			lvExecutions.Columns.Clear();
			chName = lvExecutions.Columns.Add(resMgr.GetRessource("ScenarioDesigner.ExecutionListView.Description"), 300, HorizontalAlignment.Left);
			chDate = lvExecutions.Columns.Add(resMgr.GetRessource("ScenarioDesigner.ExecutionListView.Date"), 150, HorizontalAlignment.Left);
		}

        /// <summary>
        /// Génération des boutons des noeuds spéciaux
        /// </summary>
        private void CreateSpecialNodesButtons() {

            // One button is made per NoteType value; its resource key and image name both come
            // from the enum name, as "ScenarioDesigner.NoteType.<name>" and "NoteType.<name>".
            NoteType[] lstNoteType = (NoteType[])Enum.GetValues(typeof(NoteType));

            // Ajout des notes de scénario
            ButtonBarGroup noteTypeGroup = new ButtonBarGroup(resMgr.GetRessource("ScenarioDesigner.NoteType"));
            foreach (NoteType type in lstNoteType) {
                // TagString holds the drag item type name, so all note buttons share the NoteNode
                // type and differ only by their Tag.
                noteTypeGroup.Items.Add(CreateButtonBarItem(resMgr.GetRessource(string.Format("{0}.{1}", "ScenarioDesigner.NoteType", type.ToString())), Mitanor.MelnoRen.ToolBox.IconsToolbox.LoadImageFromGallery(string.Format("NoteType.{0}", type.ToString())), type, PaseoDragItemType.NoteNode.ToString()));
            }

            // Ajout du noeud de boucle
            ButtonBarGroup loopNodeGroup = new ButtonBarGroup(resMgr.GetRessource("ScenarioDesigner.LoopNode"));
            // The loop group has a single button whose Tag is a new LoopNode instance and whose
            // Key is that instance's ToString().
            loopNodeGroup.Items.Add(CreateButtonBarItem(resMgr.GetRessource("ScenarioDesigner.LoopNode"), Mitanor.MelnoRen.ToolBox.IconsToolbox.LoadImageFromGallery("LoopNode.Default"), new LoopNode(), PaseoDragItemType.LoopNode.ToString()));

            // The loop node group is placed before the note group.
            btbSpecialNodes.Groups.AddRange(new ButtonBarGroup[] { loopNodeGroup, noteTypeGroup });
            btbSpecialNodes.SetButtonBarStyle(ButtonBarStyle.OutlookBar);
            btbSpecialNodes.DragMode = DragMode.WhenImmediate;
            btbSpecialNodes.HeaderGroupVisible = true;
            btbSpecialNodes.ItemAppearance = ItemAppearance.LargeIcon;
            btbSpecialNodes.KeepSelection = false;
            btbSpecialNodes.SelectionArea = SelectionArea.Item;
            btbSpecialNodes.ShadowOnHover = true;
        }

        /// <summary>
        /// Génération des boutons de modèles de liens
        /// </summary>
        private void CreateLinkModelsButtons() {
            defaultLinksGroup = new ButtonBarGroup(resMgr.GetRessource("ScenarioDesigner.SystemSequences"));
            LinkModelType[] lstLinkModel = (LinkModelType[])Enum.GetValues(typeof(LinkModelType));
            foreach (LinkModelType type in lstLinkModel) {
                // The two Compensate link model types get no button.
                if (type != LinkModelType.Compensate && type != LinkModelType.CompensatelIndent) {
                    defaultLinksGroup.Items.Add(CreateButtonBarItem(resMgr.GetRessource(string.Format("{0}.{1}", "ScenarioDesigner.LinkModelType", type.ToString())), Mitanor.MelnoRen.ToolBox.IconsToolbox.LoadImageFromGallery(string.Format("LinkModelType.{0}", type.ToString())), type, string.Empty));
                }
            }
            // None is selected by default. This relies on CreateButtonBarItem using the enum
            // name as the item Key.
            btbSequences.SelectedItem = defaultLinksGroup.Items[LinkModelType.None.ToString()];

            // The custom sequences group starts empty.
            customLinksGroup = new ButtonBarGroup(resMgr.GetRessource("ScenarioDesigner.CustomSequences"));
            customLinksGroup.View = ButtonBarView.LargeIcon;

            btbSequences.Groups.AddRange(new ButtonBarGroup[] { defaultLinksGroup, customLinksGroup });
            btbSequences.DragMode = DragMode.When_Click_MouseMove;
            btbSequences.SetButtonBarStyle(ButtonBarStyle.OutlookBar);
            btbSequences.HeaderGroupVisible = false;
            btbSequences.ItemAppearance = ItemAppearance.LargeIcon;
            // Unlike the other bars, this one keeps its selection, so the chosen link model stays
            // highlighted after a click.
            btbSequences.KeepSelection = true;
            btbSequences.SelectionArea = SelectionArea.Item;
            btbSequences.ShadowOnHover = true;
        }

        private void CreateVariableManager() {
            // The variable manager is created in code and docked in the variables panel; it starts
            // disabled.
            paseoVarMgr = new PaseoVariableManager();
            uiPanelVariables.InnerContainer.Controls.Add(paseoVarMgr);
            paseoVarMgr.ShowMenuCommandBar = false;
            paseoVarMgr.AllowContextMenu = true;
            paseoVarMgr.AllowSuppressVariables = true;
            paseoVarMgr.Dock = DockStyle.Fill;
            paseoVarMgr.BeforePasteVariable += new VariableCopiedEventHandler(paseoVarMgr_BeforePasteVariable);
            paseoVarMgr.OnVariableCopied += new VariableCopiedEventHandler(paseoVarMgr_OnVariableCopied);
            paseoVarMgr.HasChanged += new VariableChangedEventHandler(paseoVarMgr_HasChanged);
            paseoVarMgr.Enter += new EventHandler(paseoVarMgr_Enter);
            paseoVarMgr.Leave += new EventHandler(paseoVarMgr_Leave);
            paseoVarMgr.Enabled = false;
        }

		/// <summary>
		/// Crée un objet de type ButtonBarItem à partir des paramètres donnés
		/// </summary>
		/// <param name="text">Texte de l'élément à afficher</param>
		/// <param name="buttonImage">Image de l'élément à afficher (ImageList)</param>
		/// <param name="tag">Valeur Tag</param>
		/// <param name="tagString">Valeur String Tag</param>
		/// <returns>ButtonBarItem</returns>
		private ButtonBarItem CreateButtonBarItem(string text, Image buttonImage, object tag, string tagString) {
			ButtonBarItem buttonBarItem = new ButtonBarItem(text);
			// The Key is tag.ToString(), so tag must not be null; for an enum value it is the
			// member name, which CreateLinkModelsButtons uses to look up the None item.
			buttonBarItem.Key = tag.ToString();
			buttonBarItem.Image = buttonImage;
			buttonBarItem.ImageAlignment = Janus.Windows.ButtonBar.Alignment.Center;
			buttonBarItem.Cursor = Cursors.Hand;
			buttonBarItem.Tag = tag;
			buttonBarItem.TagString = tagString;
			return buttonBarItem;
		}
		
        /// <summary>
        /// Chargement des catégories saisies par l'utilisateur
        /// </summary>
		private void LoadCategories() {
			// The group is closed while its panels are rebuilt, then put back to its earlier
			// closed or open state.
			bool bClosed = uiPanelGroupCategories.Closed;
			uiPanelGroupCategories.Closed = true;
			uiPanelGroupCategories.Panels.Clear();
			foreach (Category category in Program.DesignerPreferences.Categories) {
				UIPanel uiPanel = new UIPanel(category.Name);
				// Each panel's name and Tag carry the category ID.
				uiPanel.Name =  "panelCategory_" + category.ID;
				// IconIndex counts from 1: index 1 maps to image 0, so an index of 0 would be out
				// of range.
				uiPanel.Image = ilCategoriesSmall.Images[category.IconIndex - 1];
				uiPanel.LargeImage = ilCategoriesLarge.Images[category.IconIndex - 1];
				uiPanel.Tag = category.ID;
				uiPanelGroupCategories.Panels.Add(uiPanel);
			}
			uiPanelGroupCategories.Closed = bClosed;
		}

		/// <summary>
		/// Initialisation des menus
		/// </summary>
		private void InitializeMenus() {
			// Rebuilds one toggle command per toolbar, keyed as SHOW_COMMAND_KEY_PREFIX plus the
			// bar key, checked when the bar is visible, with the bar in Tag. A VisibleChanged
			// handler is attached on every call, so calling this twice attaches it twice.
			mnuToolBars.Commands.Clear();
			foreach (UICommandBar uiCmdBar in uiCommandMgr.CommandBars) {
				if (uiCmdBar.CommandBarType == CommandBarType.ToolBar) {
					uiCmdBar.VisibleChanged += new EventHandler(uiCmdBar_VisibleChanged);
					UICommand mnu = new UICommand(SHOW_COMMAND_KEY_PREFIX + uiCmdBar.Key, uiCmdBar.Text, CommandType.ToggleButton);
					mnu.IsChecked = uiCmdBar.Visible;
					mnu.Tag = uiCmdBar;
					mnuToolBars.Commands.Add(mnu);
				}
			}

			// Each panel-display menu gets its panel in Tag.
			mnuShowCategories.Tag = uiPanelGroupCategories;
            mnuShowSequences.Tag = uiPanelSequences;
            mnuShowSpecialNodes.Tag = uiPanelSpecialNodes;
			mnuShowNavigation.Tag = uiPanelNavigation;
			mnuShowProperties.Tag = uiPanelProperties;
			mnuShowInfos.Tag = uiPanelInfos;
            mnuShowExecutions.Tag = uiPanelExecutions;
            mnuShowVariables.Tag = uiPanelVariables;

            mnuHelpDocument.Visible = Janus.Windows.UI.InheritableBoolean.False;

			if (jcbPanels.Visible) {
				// The panels toolbar is placed just right of the standard toolbar, on the same
				// row.
				jcbPanels.Location = new Point(jcbStandard.Width, jcbStandard.Top);
			}

			mnuMRUFiles.Visible = Janus.Windows.UI.InheritableBoolean.False;
			
		}

		/// <summary>
		/// Initialisation de l'écouteur de commandes
		/// </summary>
		private void InitializeListener() {
			try {
				// An existing listener is stopped and dropped only if it is started; one that was
				// never started is simply replaced.
				if (listener != null) {
					if (listener.IsStarted) {
						listener.Stop();
						Application.DoEvents();
						listener = null;
					}
				}
				// The new listener uses the configured local port; any failure while creating or
				// starting it is shown as a NetworkException.
				listener = new IPListener(Program.DesignerPreferences.LocalPort);
				listener.OnDisplayInformation += new IPListener.DisplayInformationEventHandler(listener_OnDisplayInformation);
                listener.OnIncomingCommand += new IPListener.IncomingCommandEventHandler(listener_OnIncomingCommand);
				listener.Start();
			} catch (Exception ex) {
				ExceptionBox.Show(new NetworkException(ex.Message));
			}
		}

        /// <summary>
        /// Initialisation des objets
        /// </summary>
        private void InitializeObjects() {
            // Permet aux threads secondaires de mettre à jour les contrôles
            Control.CheckForIllegalCrossThreadCalls = false;

            //Initialisation des variables
            uiPanelGroupCategories.Width = DEFAULT_CATEGORIES_PANEL_WIDTH;

            //Création de la collection d'images
            addFlowImagesCollection = new ImagesCollection();

            //Gestionnaire de ressources
            resMgr = new PaseoRessourcesManager();

            //Gestionnaire de registre
            registryMgr = new RegistryManager();
            // Registry keys are cleaned before any other registry value is read below.
            registryMgr.CleanPaseoKeys();

            //Liste des icones des wrappers
            ilWrappersSmallImages = Program.WrappersManager.CatalogManager.GetSmallImages();

            // Récupération du rèpertoire de travail Paseo              
            paseoHomePath = RegistryManager.GetPaseoHome();

            // Création du gestionnaire d'éxécution
            executionMgr = new ExecutionManager();

            // Initialisation de la liste des images dans le control d'affichage des informations de debug
            lvInfos.SmallImageList = DebugResults.GetImages();
            // Errors collected while loading wrappers are reported as warnings, after the info
            // list's image list has been set.
            foreach (string error in Program.WrappersManager.Errors) {
                AddInformation(error, DebugItemType.Warning);
            }

            // Mise en place de la police par défaut
            foreach (UICommandBar cmdBar in uiCommandMgr.CommandBars) {
                // GetFont is called once per command bar.
                cmdBar.Font = Program.DesignerPreferences.GetFont();
            }

            //Configuration et initialisation de la ButtonBar des wrappers
            wrappersButtonBar = new ButtonBar();
            // The wrapper bar is created and configured here, with no groups;
            // AddWrappersToButtonBar fills it later.
            wrappersButtonBar.Name = "btbWrappers";
            wrappersButtonBar.Groups.Clear();
            wrappersButtonBar.Cursor = Cursors.Hand;
            wrappersButtonBar.DragMode = DragMode.WhenImmediate;
            wrappersButtonBar.Dock = DockStyle.Fill;
            wrappersButtonBar.SetButtonBarStyle(ButtonBarStyle.OutlookBar);
            wrappersButtonBar.KeepSelection = false;
            wrappersButtonBar.ItemAppearance = ItemAppearance.LargeIcon;
            wrappersButtonBar.SelectionArea = SelectionArea.Item;
            wrappersButtonBar.ShadowOnHover = true;
            wrappersButtonBar.AllowDragGroups = false;
            wrappersButtonBar.AllowDrop = false;
            wrappersButtonBar.DoubleClick += new EventHandler(btbWrappers_DoubleClick);
            wrappersButtonBar.DragLeave += new EventHandler(ButtonBars_DragLeave);
            wrappersButtonBar.DragDrop += new DragEventHandler(ButtonBars_DragDrop);
            wrappersButtonBar.DragEnter += new DragEventHandler(ButtonBars_DragEnter);
            wrappersButtonBar.MouseClick += new MouseEventHandler(btbWrappers_MouseClick);

            // Initialisation des barres d'avancement d'ouverture et de sauvegarde des scénarios
            openProgressBar.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            openProgressBar.UseThemes = true;
            // The opening progress bar is hosted in the status bar panel "progressBar".
            uiSBar.Panels["progressBar"].Control = openProgressBar;
        }

        #endregion
    }
}
