using System;
using System.Collections;

namespace Mitanor.MelnoRen.ToolBox
{
	/// <summary>
	/// Keeps a set of declared names and makes new names unique. RootName is the composite format
	/// of a deduplicated name, {0} being the index and {1} the wanted name without its extension:
	/// with "{1} ({0})", a second "Folder" becomes "Folder (1)", a third "Folder (2)", and a
	/// second "s1.xml" becomes "s1 (1).xml".
	/// </summary>
	public class DuplicateFileNamesManager
	{
		private ArrayList names;
		private string rootName;

		public string RootName
		{
			get { return this.rootName; }
			set { this.rootName = value; }
		}

		public DuplicateFileNamesManager() : this("{1} ({0})")
		{
		}

		public DuplicateFileNamesManager(string rootName)
		{
			this.names = new ArrayList();
			this.rootName = rootName;
		}

		public void DeclareFileName(string name)
		{
			if (!this.names.Contains(name))
				this.names.Add(name);
		}

		public void RemoveFileName(string name)
		{
			this.names.Remove(name);
		}

		public void RemoveAll()
		{
			this.names.Clear();
		}

		/// <summary>
		/// The wanted name if it is free, otherwise the first free deduplicated name; the name
		/// returned is declared.
		/// </summary>
		public string GetNewFileName(string name)
		{
			string newName = name;
			int dot = name.LastIndexOf('.');
			string extension = dot > 0 ? name.Substring(dot) : string.Empty;
			for (int i = 1; this.names.Contains(newName); i++)
			{
				newName = String.Format(this.rootName, i, name.Substring(0, name.Length - extension.Length)) + extension;
			}
			this.names.Add(newName);
			return newName;
		}
	}
}
