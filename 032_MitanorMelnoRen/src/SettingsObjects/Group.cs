using System;
using System.Collections;

namespace Mitanor.MelnoRen.SettingsObjects
{
	/// <summary>
	/// The Group class represents a group with a lists of users (Profiles) that could have different
	/// rights depending on what we need to achieve.
	/// </summary>
	[Serializable()]
	public class Group
	{
		#region Properties
		private string groupID;
		private string groupName;
		private string groupDescription;
		private int groupRights;
		private bool readOnly;
		private System.Collections.ArrayList profiles;
		#endregion

		#region Public Properties
		[System.Xml.Serialization.XmlAttribute("ID")]
		public string ID
		{
			get
			{
				return groupID;
			}
			set
			{
				groupID = value;
			}
		}
		[System.Xml.Serialization.XmlAttribute("Name")]
		public string Name
		{
			get
			{
				return groupName;
			}
			set
			{
				groupName = value;
			}
		}
		[System.Xml.Serialization.XmlElement("Description")]
		public string Description
		{
			get
			{
				return groupDescription;
			}
			set
			{
				groupDescription = value;
			}
		}
		[System.Xml.Serialization.XmlAttribute("Rights")]
		public int Rights
		{
			get
			{
				return groupRights;
			}
			set
			{
				groupRights = value;
			}
		}
		[System.Xml.Serialization.XmlAttribute("ReadOnly")]
		public bool ReadOnly
		{
			get
			{
				return readOnly;
			}
			set
			{
				readOnly = value;
			}
		}
		[System.Xml.Serialization.XmlArray("Members")]
		[System.Xml.Serialization.XmlArrayItem("Profile", typeof(Profile))]
		public ArrayList Profiles
		{
			get
			{
				return profiles;
			}
			set
			{
				profiles = value;
			}
		}
		#endregion.

		/// <summary>
		/// Constructor
		/// </summary>
		/// <returns></returns>
		public Group() :this("not set", String.Empty, 0, false)
		{
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="groupName"></param>
		/// <returns></returns>
		public Group(string groupName) :this(groupName, String.Empty, 0, false)
		{
		}
		/// <summary>
		/// Creator
		/// </summary>
		/// <param name="groupName"></param>
		/// <param name="groupDescription"></param>
		/// <returns></returns>
		public Group(string groupName, string groupDescription) :this(groupName, groupDescription, 0, false)
		{
		}
		/// <summary>
		/// Full Constructor
		/// </summary>
		/// <param name="groupName"></param>
		/// <param name="groupDescription"></param>
		/// <param name="rights"></param>
		/// <returns></returns>
		public Group(string groupName, string groupDescription, int rights) :this(groupName, groupDescription, rights, false)
		{
		}
		/// <summary>
		/// Long length Constructor
		/// </summary>
		/// <param name="groupName"></param>
		/// <param name="groupDescription"></param>
		/// <param name="rights"></param>
		/// <param name="readOnly"></param>
		/// <returns></returns>
		public Group(string groupName, string groupDescription, int rights, bool readOnly)
		{
			// Each new group gets a fresh GUID. When the group is read from XML, the ID attribute
			// replaces this value.
			this.groupID = System.Guid.NewGuid().ToString();
			this.groupName = groupName;
			this.groupDescription = groupDescription;
			this.groupRights = rights;
			this.readOnly = readOnly;
			this.profiles = new ArrayList();
		}

	#region "Public Method"
		/// <summary>
		/// Add a profile to the group.
		/// </summary>
		/// <param name="p">Profile</param>
		public void AddProfile(Profile p)
		{
			// Sets the back-reference from the member to its group. RemoveProfile does not clear
			// it, so a removed profile still points to this group.
			p.Group = this; // the member remember from what group he is.
			this.profiles.Add(p);
		}
		/// <summary>
		/// Remove a profile from the group.
		/// </summary>
		/// <param name="p">Profile p</param>
		public void RemoveProfile(Profile p)
		{
			this.profiles.Remove(p);
		}
		/// <summary>
		/// Retrieves the profile with speciefied id.
		/// </summary>
		/// <param name="id">Profile ID</param>
		/// <returns>Profile tethered to ID</returns>
		public Profile GetProfileByID(string id)
		{
			Profile pro;
			foreach (Profile p  in this.profiles) 
			{
				// The string comparison is ordinal. Only the first profile with this ID is
				// returned, or null if there is none.
				if(p.ID == id)
				{
					pro = p;
					return pro;
				}
			}
			return null;
		}
		public Profile GetProfileByLogin(string login)
		{
			Profile pro;
			foreach (Profile p  in profiles) 
			{
				if(p.Login == login)
				{
					pro = p;
					return pro;
				}
			}
			return null;
		}
		public Profile GetProfileByLogin(string login, string password)
		{
			Profile pro;
			foreach (Profile p  in this.profiles) 
			{
				// The password is compared with the stored CryptedPassword, so callers must pass
				// the password in the same encrypted form.
				if(p.Login == login && p.CryptedPassword == password)
				{
					pro = p;
					return pro;
				}
			}
			return null;
		}
		#endregion
		
	#region "Overrides"
		/// <summary>
		/// Displays the name of the Group
		/// </summary>
		/// <returns>Group name</returns>
		public override string ToString()
		{
			return this.groupName;
		}
	#endregion Overrides
	}
}
