/*
 * Holds descriptive metadata for a scenario: its name, owner profile and group, file path, and
 * creation and modification timestamps. These map to XML with the name as an attribute and the
 * rest as elements. Clone produces a separate copy field by field, so a caller can change the copy
 * without touching the original.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Mitanor.MelnoRen.SettingsObjects
{
	/// <summary>
	/// Description résumée de ScenarioInfo.
	/// </summary>
	[Serializable]
	public class ScenarioInfo:ICloneable
	{
		#region les attributs

		private string scenarioName;
		private DateTime creationDate;
		private DateTime modificationDate;
		private string	ownerProfileID;
		private string ownerGroupID;
		private string scenarioFilePath;

		#endregion

		#region les getter/setter

		[XmlAttribute("scenarioName")]
		public string ScenarioName
		{
			get{return this.scenarioName;}
			set{this.scenarioName=value;}
		}

		[XmlElement("CreationDate")]
		public DateTime CreationDate
		{
			get{return this.creationDate;}
			set{this.creationDate=value;}
		}

		[XmlElement("ModificationDate")]
		public DateTime ModificationDate
		{
			get{return this.modificationDate;}
			set{this.modificationDate=value;}
		}

		[XmlElement("OwnerProfileID")]
		public string OwnerProfileID
		{
			get{return this.ownerProfileID;}
			set{this.ownerProfileID=value;}
		}

		
		[XmlElement("OwnerGroupID")]
		public string OwnerGroupID
		{
			get{return this.ownerGroupID;}
			set{this.ownerGroupID=value;}
		}

		[XmlElement("ScenarioFilePath")]
		public string ScenarioFilePath
		{
			get{return this.scenarioFilePath;}
			set{this.scenarioFilePath=value;}
		}

		#endregion

		#region constructeurs

		public ScenarioInfo()
		{
			// Both timestamps default to the local time of construction. XML deserialization
			// replaces them only when the elements are present, and Clone always overwrites them.
			creationDate=DateTime.Now;
			modificationDate=DateTime.Now;
		}
		
		#endregion

		#region ICloneable Members

		public object Clone()
		{
			// Starts from a new instance, whose constructor stamps the current time, then
			// overwrites all six fields, so the copy keeps the original timestamps. Strings and
			// DateTime values are immutable, so no deeper copy is needed.
			ScenarioInfo clonedScenarioInfo=new ScenarioInfo();
			clonedScenarioInfo.CreationDate=this.CreationDate;
			clonedScenarioInfo.ModificationDate=this.ModificationDate;
			clonedScenarioInfo.OwnerGroupID=this.OwnerGroupID;
			clonedScenarioInfo.OwnerProfileID=this.OwnerProfileID;
			clonedScenarioInfo.ScenarioFilePath=this.ScenarioFilePath;
			clonedScenarioInfo.ScenarioName=this.ScenarioName;
			return clonedScenarioInfo;
		}

		#endregion
	}
}
