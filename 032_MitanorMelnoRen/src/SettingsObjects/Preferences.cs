using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.RegistryOps;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.SettingsObjects
{
	/// <summary>
	/// Summary description for Preferences.
	/// </summary>
	[Serializable]
	public class Preferences : System.ICloneable
	{
		#region Default Constants
		/// <summary>
		/// Used only as the value returned by GetDefaultRecentFilesNumber.
		/// </summary>
		private const int DEFAULT_RECENT_FILES_NUMBER = 5;
		private const string DEFAULT_MNEMONIC = "&";
		private const char DEFAULT_MODIFIED_SYMBOL_CHAR = '*';
		private const char DEFAULT_PASSWORD_CHAR = '*';
		private const int DEFAULT_ZOOMLEVEL = 100;
		#endregion Default Constants

		#region Constants
		public const string CATEGORIES_REGISTRY_VALUE_NAME = "CategoriesFilePath";
		public const string EXECUTIONS_BACKUP_FOLDER_NAME = "Executions";
		public const int EXECUTIONS_BACKUP_FILE_NUMBER = 10;
		public const string LOOP_BACK_IP = "127.0.0.1";
		public const string PREFERENCES_PREFIX_FILE_NAME = "preferences";
		#endregion Constants

		#region Private class' properties
		private System.Drawing.Color addFlowBackColor;
		private AddFlowGridStyle addFlowGridStyle;
		private bool addFlowShowGrid;		
		private bool stopForbiddenCharactersMessage;
		private System.Collections.ArrayList categories = null;
		private System.Collections.ArrayList formLayouts = null;
		private int localPort;
		private string localIP;		
		private System.Drawing.Color loopFlowBackColor;
		private int recentFileNumber;
		private int executionBackupFileNumber;
		private TextSize textSize;
		private int zoomLevel;
		private Mitanor.MelnoRen.PaseoObjects.LinkGraphicalType linkGraphicalType;
		private WrappersBarView wrappersBarView;
		#endregion Private class' properties
	
		#region Public class' properties
		/// <summary>
		/// XmlSerializer cannot write a Color, so this property is skipped and
		/// AddFlowBackColorString carries the value in the XML instead.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public System.Drawing.Color AddFlowBackColor
		{
			get
			{
				return this.addFlowBackColor;
			}
			set
			{
				this.addFlowBackColor = value;
			}
		}		
		/// <summary>
		/// Stores the colour as an HTML string: a known colour is written by name and any other
		/// colour as #RRGGBB. FromHtml parses either form back when the file is read.
		/// </summary>
		[System.Xml.Serialization.XmlElement("AddFlowBackColor")]
		public string AddFlowBackColorString
		{
			get
			{
				return System.Drawing.ColorTranslator.ToHtml(addFlowBackColor); 
			}
			set
			{
				this.addFlowBackColor = System.Drawing.ColorTranslator.FromHtml(value); 
			}
		}
		/// <summary>
		/// Skipped for the same reason as AddFlowBackColor; LoopFlowBackColorString carries the
		/// value.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public System.Drawing.Color LoopFlowBackColor
		{
			get
			{
				return this.loopFlowBackColor;
			}
			set
			{
				this.loopFlowBackColor = value;
			}
		}		
		[System.Xml.Serialization.XmlElement("LoopFlowBackColor")]
		public string LoopFlowBackColorString
		{
			get
			{
				return ColorTranslator.ToHtml(this.loopFlowBackColor); 
			}
			set
			{
				this.loopFlowBackColor = ColorTranslator.FromHtml(value); 
			}
		}
		[System.Xml.Serialization.XmlElement("AddFlowShowGrid")]
		public bool AddFlowShowGrid
		{
			get
			{
				return this.addFlowShowGrid;
			}
			set
			{
				this.addFlowShowGrid = value;
			}
		}
		[System.Xml.Serialization.XmlElement("AddFlowGridStyle")]
		public AddFlowGridStyle AddFlowGridStyle
		{
			get
			{
				return this.addFlowGridStyle;
			}
			set
			{
				this.addFlowGridStyle = value;
			}
		}
		[System.Xml.Serialization.XmlElement("LinkGraphicalType")]
		public Mitanor.MelnoRen.PaseoObjects.LinkGraphicalType LinkGraphicalType
		{
			get
			{
				return this.linkGraphicalType;
			}
			set
			{
				this.linkGraphicalType = value;
			}
		}
		[System.Xml.Serialization.XmlElement("RecentFilesNumber")]
		public int RecentFilesNumber
		{
			get
			{
				return this.recentFileNumber;
			}
			set
			{
				this.recentFileNumber = value;
			}
		}
		[System.Xml.Serialization.XmlElement("ExecutionBackupFileNumber")]
		public int ExecutionBackupFileNumber
		{
			get
			{
				return this.executionBackupFileNumber;
			}
			set
			{
				this.executionBackupFileNumber = value;
			}
		}
		[System.Xml.Serialization.XmlElement("TextSize")]
		public TextSize TextSize
		{
			get
			{
				return this.textSize;
			}
			set
			{
				this.textSize = value;
			}
		}
		[System.Xml.Serialization.XmlElement("ZoomLevel")]
		public int ZoomLevel
		{
			get
			{
				return this.zoomLevel;
			}
			set
			{
				this.zoomLevel = value;
			}
		}
		[System.Xml.Serialization.XmlElement("LocalIP")]
		public string LocalIP
		{
			get
			{
				return this.localIP;
			}
			set
			{
				this.localIP = value;
			}
		}
		[System.Xml.Serialization.XmlElement("LocalPort")]
		public int LocalPort
		{
			get
			{
				return this.localPort;
			}
			set
			{
				this.localPort = value;
			}
		}
		[System.Xml.Serialization.XmlElement("StopForbiddenCharactersMessage")]
		public bool StopForbiddenCharactersMessage
		{
			get
			{
				return stopForbiddenCharactersMessage;
			}
			set
			{
				stopForbiddenCharactersMessage = value;
			}
		}
		/// <summary>
		/// ArrayList is untyped, so XmlArrayItem tells the serializer which element type to read
		/// and write.
		/// </summary>
		[System.Xml.Serialization.XmlArray("Categories")]
		[System.Xml.Serialization.XmlArrayItem(typeof(Category))]
		public ArrayList Categories
		{
			get
			{
				return this.categories;
			}
			set
			{
				this.categories = value;
			}
		}
		[System.Xml.Serialization.XmlArrayItem(typeof(FormLayout))]
		[System.Xml.Serialization.XmlArray("FormLayouts")]
		public ArrayList FormLayouts
		{
			get
			{
				return this.formLayouts;
			}
			set
			{
				this.formLayouts = value;
			}
		}
		[System.Xml.Serialization.XmlElement("WrappersBarView")]
		public WrappersBarView WrappersBarView
		{
			get
			{
				return wrappersBarView;
			}
			set
			{
				wrappersBarView = value;
			}
		}
		#endregion Public class' properties

		#region Constructors
		/// <summary>
		/// XmlSerializer needs this parameterless constructor. It leaves the category list empty so
		/// that loaded data does not start from the default set.
		/// </summary>
		public Preferences() :this(false)
		{
		}
		/// <summary>
		/// The two lists are created before anything else so that the lookup and add methods never
		/// meet a null list. The network address and port are set here, not in
		/// SetDefaultPreferences, so resetting preferences keeps them.
		/// </summary>
		public Preferences(bool setDefaultCategories)
		{
			this.categories = new ArrayList();
			this.formLayouts = new ArrayList();

			this.SetDefaultPreferences();

			this.localPort = GetDefaultLocalPort();
			this.localIP = GetDefaultLocalAddress();

			if (setDefaultCategories)
			{
				this.SetDefaultCategories();
			}
		}
		#endregion.

		#region get&set(ex) complexe methods
		/// <summary>
		/// Each call returns a new Font that the caller owns and should dispose. Any TextSize
		/// outside the three named values falls back to the Small size of 8 points.
		/// </summary>
		public System.Drawing.Font GetFont() 
		{
			System.Drawing.Font f;
			switch(this.textSize)
			{
				case TextSize.Large:
					f = new System.Drawing.Font("Verdana", 12, FontStyle.Regular, GraphicsUnit.Point, 0);
					break;
				case TextSize.Medium:
					f = new System.Drawing.Font("Verdana", 10, FontStyle.Regular, GraphicsUnit.Point, 0);
					break;
				case TextSize.Small:
					f = new System.Drawing.Font("Verdana", 8, FontStyle.Regular, GraphicsUnit.Point, 0);
					break;
				default :
					f = new System.Drawing.Font("Verdana", 8, FontStyle.Regular, GraphicsUnit.Point, 0);
					break;
			}
			return f;
		}
		#endregion get&set (ex) complexe methods

		#region Layouts
		/// <summary>
		/// Returns the first layout whose name matches exactly, or null when none does.
		/// </summary>
		public FormLayout GetFormLayout(string formName)
		{
			FormLayout fl;
			foreach (FormLayout f in formLayouts)
			{
				if (f.Name == formName)
				{
					fl = f;
					return fl;
				}
			}
			return null;
		}
		#endregion

		#region Default
		/// <summary>
		/// Resets only the display and count settings. The categories, form layouts, IP address and
		/// port are left as they are.
		/// </summary>
		public void SetDefaultPreferences()
		{
			this.addFlowBackColor = GetDefaultAddFlowBackColor();
			this.addFlowGridStyle = GetDefaultAddFlowGridStyle();
			this.addFlowShowGrid = GetDefaultAddFlowShowGridValue();
			this.loopFlowBackColor = GetDefaultLoopFlowBackColor();
			this.textSize = GetDefaultTextSize();
			this.zoomLevel = GetDefaultZoomLevel();
			this.recentFileNumber = GetDefaultRecentFilesNumber();
			this.executionBackupFileNumber = GetDefaultExecutionBackupFileNumber();
			this.linkGraphicalType = GetDefaultLinkGraphicalType();
			this.stopForbiddenCharactersMessage = GetDefaultStopForbiddenCharactersMessage();
			this.wrappersBarView = GetDefaultWrappersBarView();
		}
		#endregion Default
		
		#region Categories

		/// <summary>
		/// Add a list of category to the existing list.
		/// </summary>
		/// <param name="cats"></param>
		public void AddCategories(params Category[] cats)
		{
			// Appends the categories without checking for duplicates of IDs already in the list.
			categories.AddRange(cats);
		}
		/// <summary>
		/// Add a range of category. This is used when a categories file exists
		/// </summary>
		/// <param name="cats"></param>
		public void AddCategories(System.Collections.Hashtable cats)
		{
			// A Hashtable does not define an enumeration order, so categories added from it come
			// in no set order. A value that is not a Category throws InvalidCastException.
			System.Collections.IDictionaryEnumerator e = cats.GetEnumerator();
			while (e.MoveNext())
				categories.Add((Category)e.Value);
		}
		/// <summary>
		/// Clear the categories.
		/// </summary>
		public void ClearCategories()
		{
			categories.Clear();
		}
		/// <summary>
		/// Get a category witch a specified id
		/// </summary>
		/// <param name="id">category id</param>
		/// <returns>a category</returns>
		public Category GetCategoryById(int id)
		{
			// Returns the first match, so a duplicated ID hides every later category that has it.
			Category cat;
			foreach (Category category in this.categories) 
			{
				if (category.ID.Equals(id)) 
				{
					cat = category;
					return cat;
				}
			}
			return null;
		}
		/// <summary>
		/// Get a category with a specified name.
		/// </summary>
		/// <param name="name">category name</param>
		/// <returns>a category</returns>
		public Category GetCategoryByName(string name)
		{
			Category cat;
			// The match is ordinal and case-sensitive. A category whose Name is null throws
			// NullReferenceException here.
			foreach (Category category in categories)
			{
				if (category.Name.Equals(name))
				{
					cat = category;
					return cat;
				}
			}
			return null;
		}
		/// <summary>
		/// Remove a category from the categories
		/// </summary>
		/// <param name="cat"></param>
		public void RemoveCategory(Category cat)
		{
			categories.Remove(cat);
		}
		/// <summary>
		/// Remove a category using its id
		/// </summary>
		/// <param name="id"></param>
		public void RemoveCategory(int id)
		{
			// When the ID is not found, Remove receives null, and the ArrayList leaves the list
			// unchanged.
			categories.Remove(this.GetCategoryById(id));
		}
		/// <summary>
		/// Set the default categories
		/// </summary>
		public void SetDefaultCategories()
		{
			// The list is replaced, not cleared, so any reference to the previous list keeps its
			// old contents.
			categories = new ArrayList();
			PaseoRessourcesManager rm = new PaseoRessourcesManager();
			Category softwares = new Category(0, 65, rm.GetRessource("DefaultCategories.Softwares"));
			Category databases = new Category(1, 6, rm.GetRessource("DefaultCategories.Databases"));
			Category execution = new Category(2, 66, rm.GetRessource("DefaultCategories.Execution"));
			Category filesAndDirectories = new Category(3, 64, rm.GetRessource("DefaultCategories.FilesAndDirectories"));
			Category functions = new Category(4, 46, rm.GetRessource("DefaultCategories.Functions"));
			Category mail = new Category(5, 71, rm.GetRessource("DefaultCategories.Mail"));
			Category system = new Category(6, 57, rm.GetRessource("DefaultCategories.System"));
			Category transfer = new Category(7, 37, rm.GetRessource("DefaultCategories.Transfer"));

			softwares.Codes.AddRange(new int[]{ EXECUTIONS_BACKUP_FILE_NUMBER, 12, 13, 27, 35, 38, 40, 72, 84, 90, 92});
			databases.Codes.AddRange(new int[]{ 3, 28, 42, 47, 48, 49, 50, 53, 68, 69, 70, 79, 81, 82, 83});
			execution.Codes.AddRange(new int[]{ 6, 7, 36, 37, 71, 77, 80, 85, 86, 91 });
			filesAndDirectories.Codes.AddRange(new int[]{ 1, 2, 15, 18, 19, 29, 41, 46, 55, 57, 58, 59, 60, 61, 89 });
			functions.Codes.AddRange(new int[]{ 4, 9, 14, 22, 39, 87 });
			mail.Codes.AddRange(new int[]{ 25, 31, 32, 33, 34, 54, 62, 63, 64, 65, 66, 67, 73, 74, 75, 76});
			system.Codes.AddRange(new int[] { 5, 16, 17, 20, 21, 23, 24, 30, 51, 52, 56, 88});
			transfer.Codes.AddRange(new int[]{ 8, 11, 43, 44, 45, 93, 94, 95, 96 });

			// The list is ordered with Functions first, so its order does not follow the category
			// IDs 0 to 7.
			this.categories.AddRange(new Category[]{ functions, softwares, databases, execution, filesAndDirectories, mail, system, transfer});
		}
		#endregion Categories

		#region Static methods
		#region File Location for backup
		/// <summary>
		/// The path where data are saved
		/// </summary>
		/// <returns></returns>
		public static string GetPreferencesFolderPath() 
		{
			// save automatically preferences files in APPLICATION_DATA folder
			string preferencesFolderPath = Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
				Path.Combine(Application.CompanyName, Application.ProductName)); 

			// create directory
			Directory.CreateDirectory(preferencesFolderPath);

			// CreateDirectory does nothing if the folder already exists, so this path is created
			// on every call.
			return preferencesFolderPath; 
		}
		public static string GetExecutionBackupPath()
		{
			string executionsFolderPath = Path.Combine(
				Path.GetTempPath(),
				EXECUTIONS_BACKUP_FOLDER_NAME);

			// The Executions folder sits under the user's temporary folder.
			if (!Directory.Exists(executionsFolderPath))
				Directory.CreateDirectory(executionsFolderPath);
			return executionsFolderPath;
		}
		
		public static string GetCategoriesParameterFilePath()
		{
			string categoriesParameterFilePath = string.Empty;
			RegistryManager rm = new RegistryManager();
			// Returns an empty string, never null, when the registry value is missing.
			object obj = rm.GetValue(string.Empty, CATEGORIES_REGISTRY_VALUE_NAME, PaseoKeys.Configuration);
			if (obj != null)
			{
				categoriesParameterFilePath = obj.ToString();
			}
			return categoriesParameterFilePath;
		}		
		#endregion File path
		#region Default Settings
		/// <summary>
		/// Gets the default value of AddFlowBackColor
		/// </summary>
		/// <returns></returns>
		public static Color GetDefaultAddFlowBackColor() 
		{
			return Color.FromKnownColor(KnownColor.LightGoldenrodYellow);
		}
		/// <summary>
		/// Gets the deafult value of LoopFlowBackColor
		/// </summary>
		/// <returns></returns>
		public static Color GetDefaultLoopFlowBackColor() 
		{
			return Color.FromKnownColor(KnownColor.Azure);
		}
		/// <summary>
		/// Gets the default value of a Boolean representing a precising of the display of AddFlow's grid Default is false.
		/// </summary>
		/// <returns></returns>
		public static bool GetDefaultAddFlowShowGridValue() 
		{
			return false;
		}
		/// <summary>
		/// Gets the default value of the style of AddFlow's grid. Default is dotted line.
		/// </summary>
		/// <returns></returns>
		public static AddFlowGridStyle GetDefaultAddFlowGridStyle() 
		{
			return AddFlowGridStyle.DottedLines;
		}
		/// <summary>
		/// Gets the default value of the mnemonic replacing string. Default is '&'.
		/// </summary>
		/// <returns></returns>
		public static string GetDefaultMnemonic()
		{
			return DEFAULT_MNEMONIC;
		}
		/// <summary>
		/// Gets the default value of the modified symbol character. Default is '*'.
		/// </summary>
		/// <returns></returns>
		public static string GetDefaultModifiedSymbolChar()
		{
			return DEFAULT_MODIFIED_SYMBOL_CHAR.ToString();
		}
		/// <summary>
		/// Gets the default value of the password character. Default is '*'.
		/// </summary>
		/// <returns></returns>
		public static char GetDefaultPasswordChar()
		{
			return DEFAULT_PASSWORD_CHAR;
		}
		/// <summary>
		/// Gets the default value of the TextSize. Default is SMALL.
		/// </summary>
		/// <returns></returns>
		public static TextSize GetDefaultTextSize()
		{
			return TextSize.Small;
		}
		/// <summary>
		/// Gets the default value of the zoom level starting in LineDiagram. Default is 100.
		/// </summary>
		/// <returns></returns>
		public static int GetDefaultZoomLevel()
		{
			return DEFAULT_ZOOMLEVEL;
		}
		/// <summary>
		/// Gets the default value of the local port number.
		/// </summary>
		/// <returns></returns>
		public static int GetDefaultLocalPort()
		{
			return 9999;
		}
		/// <summary>
		/// Gets the default value of the local IP address. Default is LOOP BACK AdDRESS 127.0.0.1
		/// </summary>
		/// <returns></returns>
		public static string GetDefaultLocalAddress()
		{
			return LOOP_BACK_IP; // return the loop back address
		}
		/// <summary>
		/// Gets the default value of the number of recent files. Default is DEFAULT_RECENT_FILES_NUMBER.
		/// </summary>
		/// <returns></returns>
		public static int GetDefaultRecentFilesNumber()
		{
			return DEFAULT_RECENT_FILES_NUMBER;
		}
		/// <summary>
		/// Gets the default value of the number of backup files. Default is EXECUTIONS_BACKUP_FILE_NUMBER.
		/// </summary>
		/// <returns></returns>
		public static int GetDefaultExecutionBackupFileNumber()
		{
			return EXECUTIONS_BACKUP_FILE_NUMBER;
		}
		/// <summary>
		/// Gets the default value of the LinkGraphicalType. Default is BEZIER
		/// </summary>
		/// <returns></returns>
		public static Mitanor.MelnoRen.PaseoObjects.LinkGraphicalType GetDefaultLinkGraphicalType()
		{
			return Mitanor.MelnoRen.PaseoObjects.LinkGraphicalType.Bezier;
		}
		/// <summary>
		/// Gets the default value of the StopForbiddenCharactersMessage
		/// </summary>
		/// <returns>Default is false</returns>
		public static bool GetDefaultStopForbiddenCharactersMessage()
		{
			return false;
		}
		/// <summary>
		/// Gets the default value of the WrappersBarView
		/// </summary>
		/// <returns>Default is LargeIcons</returns>
		public static WrappersBarView GetDefaultWrappersBarView()
		{
			return WrappersBarView.LargeIcons;
		}

		#endregion PreferencesSettings
	    #endregion Static methods

		#region ICloneable Membres
		/// <summary>
		/// Create a deep copy of the Preferences
		/// </summary>
		/// <returns></returns>
		public object Clone() 
		{
			// The new instance already holds the defaults. Every field is overwritten below, so
			// the copy matches the source and not the defaults.
			Preferences p = new Preferences();

			p.categories = new ArrayList();
			foreach (Category category in this.categories) 
			{
				// Each Category and FormLayout is copied through its own Clone, so editing the
				// copy does not change the original.
				p.categories.Add((Category)category.Clone());
			}
			p.formLayouts = new ArrayList();
			foreach (FormLayout formLayout in this.formLayouts) 
			{
				p.formLayouts.Add((FormLayout)formLayout.Clone());
			}

			p.addFlowBackColor = this.addFlowBackColor;
			p.addFlowGridStyle = this.addFlowGridStyle;
			p.addFlowShowGrid = this.addFlowShowGrid;
			p.loopFlowBackColor = this.loopFlowBackColor;
			p.linkGraphicalType = this.linkGraphicalType;
			p.wrappersBarView = this.wrappersBarView;
			p.textSize = this.textSize;
			p.localPort = this.localPort;
			p.localIP = this.localIP;
			p.zoomLevel = this.zoomLevel;
            p.executionBackupFileNumber = this.executionBackupFileNumber;
            p.recentFileNumber = this.recentFileNumber;
			p.stopForbiddenCharactersMessage = this.stopForbiddenCharactersMessage;
			
			return p;
		}
		#endregion ICloneable Membres
	}
}
