/*
 * A drop-down-list combo box offering PaseoCustomType values, each with a localized caption and,
 * optionally, an icon. FillCombo rebuilds the items from all enum values or from a given set,
 * leaves out All unless ShowTheAllItem is set, and selects the first item. Captions come from the
 * resource key "ScenarioDesigner.Variables.Types." followed by the enum name, and icons are found
 * by matching the enum name to an ImageList key. ShowImages and ShowTheAllItem take effect only on
 * the next FillCombo call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.Ressources;

namespace Mitanor.Controls.ComboBox
{
	[ToolboxBitmap(typeof(System.Windows.Forms.ComboBox))]
	[Designer(typeof(PaseoComboxDesigner))]
	public class PaseoVariableTypes: UIComboBox
	{
		private const int PASEOCUSTOMTYPE_ALL_IMAGEINDEX = 5;

		private bool showTheAllItem;
		private bool showImages;

		private Mitanor.MelnoRen.Ressources.PaseoRessourcesManager resMgr;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList ilVariables;

		#region Inizializza

		/// <summary>
		/// Loads the icon strip from resources and gives each image a string key, so items can find
		/// their icon by enum name.
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaseoVariableTypes));
			this.ilVariables = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// ilVariables
			// 
			this.ilVariables.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilVariables.ImageStream")));
			this.ilVariables.Images.SetKeyName(0, "All");
			this.ilVariables.Images.SetKeyName(1, "Text");
			this.ilVariables.Images.SetKeyName(2, "Numeric");
			this.ilVariables.Images.SetKeyName(3, "Boolean");
			this.ilVariables.Images.SetKeyName(4, "Password");
			this.ilVariables.Images.SetKeyName(5, "Date");
			this.ilVariables.Images.SetKeyName(6, "System");
			this.ResumeLayout(false);
		}

		#endregion
		#region Proprietà

		#region ShowImages

		public bool ShowImages
		{
			get { return showImages; }
			set { showImages = value; }
		}

		#endregion
		#region ShowTheAllItem

		public bool ShowTheAllItem
		{
			get { return showTheAllItem; }
			set { showTheAllItem = value; }
		}

		#endregion

		#endregion
		#region Costruttori

		public PaseoVariableTypes()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.resMgr = new PaseoRessourcesManager();

			this.showImages = true;
			this.showTheAllItem = false;
			// Must be set here: CreateVariableTypeItem reads this.ImageList to resolve icon
			// indexes.
			this.ImageList = this.ilVariables;
			this.ComboStyle = ComboStyle.DropDownList;
			this.Text = string.Empty;
		}

		#endregion
		#region Metodi Privati

		private UIComboBoxItem CreateVariableTypeItem(PaseoCustomType varType)
		{
			return this.CreateVariableTypeItem(varType, true);
		}

		/// <summary>
		/// IndexOfKey gives -1 for an enum name that has no matching image key.
		/// </summary>
		private UIComboBoxItem CreateVariableTypeItem(PaseoCustomType varType, bool setImageIndex)
		{
			PaseoRessourcesManager resMgr = new PaseoRessourcesManager();

			UIComboBoxItem comboItem = new UIComboBoxItem();

			comboItem.Text = resMgr.GetRessource("ScenarioDesigner.Variables.Types." + varType);
			comboItem.Value = varType;

			if(setImageIndex)
				comboItem.ImageIndex = this.ImageList.Images.IndexOfKey(varType.ToString());

			return comboItem;
		}

		#endregion
		#region Metodi Pubblici

		/// <summary>
		/// Lists every enum value. All is kept out unless ShowTheAllItem is true.
		/// </summary>
		public void FillCombo()
		{
			// The cast works because Enum.GetValues returns an array of the enum's own element
			// type.
			Array tempValues = Enum.GetValues(typeof(PaseoCustomType));
			FillCombo((PaseoCustomType[])tempValues); 
		}

		/// <summary>
		/// Clears the items before adding, so each call replaces the whole list; an empty array
		/// leaves the box empty.
		/// </summary>
		public void FillCombo(params PaseoCustomType[] types)
		{
			this.Items.Clear();
			
			foreach(PaseoCustomType aType in types)
			{
				if(aType == PaseoCustomType.All)
				{
					if(this.showTheAllItem)
						this.Items.Add(this.CreateVariableTypeItem(aType, this.showImages));
				}
				else
				{
					this.Items.Add(this.CreateVariableTypeItem(aType, this.showImages));
				}
			}

			if(this.Items.Count > 0)
				this.SelectedIndex = 0;
		}

		public void Remove(PaseoCustomType type)
		{
			if(this.Items[type] != null)
				this.Items.Remove(this.Items[type]);
		}

		#endregion
		#region Override

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}

		#endregion
	}
}
