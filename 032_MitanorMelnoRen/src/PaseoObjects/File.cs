using System;
using System.Xml;
using System.Xml.Serialization;

namespace Mitanor.MelnoRen.PaseoObjects
{
	
	/// <summary>
	/// Description résumée de File.
	/// </summary>
	[Serializable]
	public class File :  System.ICloneable
	{

		#region Properties

        #region SourcePath

		private string sourcePath;	

        /// <summary>
        /// Gets or sets the source path of the file
        /// </summary>
        [XmlAttribute("sourcePath")]
        public string SourcePath
        {
            get { return this.sourcePath;}
            set { this.sourcePath = value;}
        }

	    #endregion

        #region TargetPath

		private string targetPath;	

        /// <summary>
        /// Gets or sets the target path of the file
        /// </summary>
        [XmlAttribute("targetPath")] 
        public string TargetPath
        {
            get { return this.targetPath; } 
            set { this.targetPath = value; } 
        }

	    #endregion

        #region ID

		private string id;    

        /// <summary>
        /// Gets or sets the id of the file
        /// </summary>
        [XmlAttribute("id")] 
        public string ID
        {
            get { return this.id; } 
            set { this.id = value; } 
        }

	    #endregion

        #region Type

		private PaseoFileType type;   

        /// <summary>
        /// Gets or sets the type of the file
        /// </summary>
        [XmlAttribute("fileType")]
        public PaseoFileType Type
        {
            get { return this.type; } 
            set { this.type = value; } 
        }

	    #endregion

        #region Data

		private string data;   

        /// <summary>
        /// Gets or sets the file retrieved data
        /// </summary>
        [XmlElement("Data")]
        public string Data
        {
            get { return this.data; }
            set { this.data = value; }
        }

	    #endregion

        #region DeleteAfterGet

		private bool deleteAfterGet;   

        /// <summary>
        /// Gets or sets the flag that indicate if delete the file after read it
        /// </summary>
        [XmlAttribute("deleteAfterGet")]
        public bool DeleteAfterGet
        {
            get { return this.deleteAfterGet; }
            set { this.deleteAfterGet = value; }
        }

	    #endregion

        #region Separator

        private string separator;

        /// <summary>
        /// Gets or sets the separator used to parse the file 
        /// </summary>
        [XmlAttribute("separator")]
        public string Separator
        {
            get { return this.separator; }
            set { this.separator = value; }
        }

        #endregion

        #region ErrorText

        private string errorText;

        /// <summary>
        /// Gets or sets the error text used in file path
        /// </summary>
        [XmlAttribute("errorText")]
        public string ErrorText
        {
            get { return this.errorText; }
            set { this.errorText = value; }
        }

        #endregion

	    #endregion

		#region Methods

		#region Constructors

		/// <summary>
        /// Default constructor
		/// </summary>
        public File() : this("DEFAULT", String.Empty, String.Empty,PaseoFileType.Text, ":", false)
        {
        }

		/// <summary>
        /// Overloaded constructor
		/// </summary>
		/// <param name="id">Unique id ofthe file</param>
		/// <param name="sourcePath">source path of the file</param>
        public File(string id, string sourcePath) : this(id,sourcePath,sourcePath,PaseoFileType.Text, ":",false)
        {
        }

		/// <summary>
        /// Overloaded constructor
		/// </summary>
		/// <param name="id">Unique id ofthe file</param>
		/// <param name="sourcePath">source path of the file</param>
		/// <param name="targetPath">target path of the file</param>
		/// <param name="type">Is the file of type binary or of type text</param>
		public File(string id, string sourcePath, string targetPath, PaseoFileType type, string separator, bool DeleteAfterGet)
		{
			// Fields are set directly; data and errorText are left null by every constructor.
			this.id			= id;
			this.sourcePath	= sourcePath;
			this.targetPath = targetPath;
			this.type		= type;
            this.separator = separator;
            this.deleteAfterGet = DeleteAfterGet;
		}
		#endregion
		#endregion
		
		#region ICloneable Members

		/// <summary>
		/// Copies every field except errorText, which stays null on the clone whatever the source
		/// holds.
		/// </summary>
		public object Clone()
		{
			// The default constructor runs first, so any field not copied below keeps its default:
			// id "DEFAULT", empty paths, Text type, ":" separator.
			File newFile	= new File();
			
			newFile.id				= this.id;
			newFile.sourcePath		= this.sourcePath;
			newFile.targetPath		= this.targetPath;
			newFile.type			= this.type;
            newFile.separator       = this.separator;
            newFile.deleteAfterGet  = this.deleteAfterGet;

			// Data is a string, so sharing the reference is enough for an independent copy.
			newFile.data		    = this.data;

			return newFile;
		}
		#endregion
	}
}
