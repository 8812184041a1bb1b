using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;

using System.Xml;

using Mitanor.MelnoRen.RegistryOps;
using Mitanor.MelnoRen.ToolBox;

namespace Mitanor.MelnoRen.XML
{	
	/// <summary>
	/// Gère le chargement et l'accès aux paramètres globaux contenus dans le fichier XML.
	/// </summary>
	public class ParamManager
	{
		/// <summary>
		/// Ids and types are put straight into XPath; a value holding a quote breaks the query.
		/// </summary>
		private const string PARAMETERS_BY_GROUP = "PaseoCommonParams/Group[@id='{0}']/Parameter";
		private const string GROUP_BY_TYPE = "PaseoCommonParams/Group[@type='{0}']";
		private const string GROUP_BY_ID = "PaseoCommonParams/Group[@id='{0}']";
		private const string SELECTED_ROOT = "PaseoCommonParams/SelectedServices";

		private const string SELECTED_SERVICES = "PaseoCommonParams/SelectedServices/Service";

		private const string TYPE_SERVICE = "Service";
		private const string TYPE_APPLICATION = "Application";

		private const string ATTR_ID = "id";
		private const string ATTR_RES_KEY = "resourceKey";
		private const string ATTR_KEY = "key";
		private const string ATTR_VALUE = "value";
		private const string ATTR_TYPE = "type";
		private const string ATTR_LABEL = "label";
		private const string ATTR_TEXT_LENGTH = "textlength";
		private const string ATTR_MIN = "min";
		private const string ATTR_MAX = "max";
		private const string ATTR_NAME = "name";
		private const string ATTR_DISPLAY = "display";
		private const string STRING = "string";
		private const string NUMBER = "number";

		private bool documentIsReady;
		private XmlDocument document;
		private string savePath;
		private EventLog parametersLog;

		
		#region constructor
		public ParamManager():this(RegistryManager.GetParameterFilePath())
		{
		}

		public ParamManager(string paramFilePath)
		{
			document = new XmlDocument();
			// No resolver, so external DTDs and entities in the file are not fetched.
			document.XmlResolver = null;
			documentIsReady=false;
			// Load is attempted before savePath is set; on failure savePath is empty, which blocks
			// every later save.
			parametersLog = EventLogToolBox.InitializeLog("PaseoCommunicationEngine", TYPE_APPLICATION);
			LoadParameterFile(paramFilePath);
			if (documentIsReady)
				savePath = paramFilePath;
			else
				savePath = string.Empty;
		}
		#endregion
		#region properties
		public bool DocumentIsReady
		{
			get { return documentIsReady; }
		}
		#endregion


		/// <summary>
		/// Charge le fichier xml spécifié.
		/// </summary>
		/// <remarks>
		/// En cas d'échec, l'erreur est consignée dans le journal des événements.
		/// </remarks>
		/// <param name="docFileToLoad">
		/// Fichier xml à charger contenant les paramètres.
		/// </param>
		public void LoadParameterFile(string docFileToLoad)
		{
			try
			{
				document.Load(docFileToLoad);
				documentIsReady=true;
			}
			catch(XmlException xmlEx)
			{
				// Malformed XML is logged and the document marked not ready instead of throwing.
				EventLogToolBox.WriteToLog(parametersLog, EventLogEntryType.Error, string.Format("Le fichier XML de paramètrage global ({0}) n'est pas valide ou absent. Message système: {1}", docFileToLoad, xmlEx.Message));
				documentIsReady=false;
			}
			catch(Exception ex)
			{
				// Other failures, such as a missing file, are logged and the document marked not
				// ready.
				EventLogToolBox.WriteToLog(parametersLog, EventLogEntryType.Error, string.Format("Exception dans ParamLoader.Load({0}). Message système: {1}", docFileToLoad, ex.Message));
				documentIsReady=false;
			}
		}


		/// <summary>
		/// Retourne les groupes de paramètres demandés du fichier XML, sous forme de Hashtable.
		/// La clef de chaque entrée de la HashTable est l'identifiant du groupe. La valeur de chaque entrée de la HashTable est un object XmlGroup, contenant les définitions du groupe
		/// et la liste de ses paramètres.
		/// </summary>
		/// <exception cref="XmlException">
		/// levée si le document n'a pas été initialisé par un chargement de fichier XML.
		/// </exception>
		/// <returns>
		/// Liste des paramètres sous forme d'Hastable.
		/// </returns>
		public Hashtable GetParameters(params string[] groupsID)
		{
			// Every id is looked up; an unknown id is skipped silently, so the table can hold
			// fewer groups than asked for.
			if(!DocumentIsReady)
			{
				throw new XmlException("Tentative d'appel de paramètres avant initialisation du fichier de paramètrage global.");
			}
			Hashtable groupsList = new Hashtable(); 
            //parcours les groupes demandés
			for(int i = 0 ; i < groupsID.Length ; i++)
			{
				XmlGroup group = new XmlGroup();			
				XmlNode xmlGroup = document.SelectSingleNode(string.Format(GROUP_BY_ID, groupsID[i]));
				if (xmlGroup != null)
				{
					// id, resourceKey and type are all required on a group; a missing one throws
					// NullReferenceException.
					group.ID = xmlGroup.Attributes[ATTR_ID].Value;
					group.ResourceKey = xmlGroup.Attributes[ATTR_RES_KEY].Value;
					group.Type = (GroupType)Enum.Parse(typeof(GroupType), xmlGroup.Attributes[ATTR_TYPE].Value);
					XmlNodeList list = document.SelectNodes(string.Format(PARAMETERS_BY_GROUP, groupsID[i]));
					if (list!= null)
					{
						XmlParameter parameter;
						foreach (XmlNode node in list)
						{
							parameter=new XmlParameter();
							foreach ( XmlAttribute att in node.Attributes)
							{
								// Attribute names are lower-cased before matching, so the
								// constants must stay lower case.
								switch (att.Name.ToLower())
								{
									case ATTR_KEY:
										// An empty key or value aborts the whole call, not just
										// this parameter.
										if (att.Value != "")
											parameter.Key=att.Value;
										else
											throw new XmlException("Le nom de l'attribut (key=...) dans le fichier XML de paramètrage est vide, c'est interdit.\nACTION: vérifier les tags XML key=\"\".");
										break;
									case ATTR_VALUE:
										if (att.Value != "")
											parameter.Value=att.Value;
										else
										    throw new XmlException("Le nom de l'attribut (value=...) dans le fichier XML de paramètrage ne doit pas être vide.\nACTION: vérifier les tags XML.");
										break;
									case ATTR_LABEL:
										if (att.Value != "")
											parameter.Label=att.Value;
										break;
									case ATTR_MAX:
										// Empty min, max or length leaves the XmlParameter
										// default; non-numeric text throws FormatException.
										if (att.Value != "")
											parameter.Max=Convert.ToInt32(att.Value);
										break;
									case ATTR_MIN:
										if (att.Value != "")
											parameter.Min=Convert.ToInt32(att.Value);
										break;
									case ATTR_TEXT_LENGTH:
										if (att.Value != "")
											parameter.TextLength=Convert.ToInt32(att.Value);
										break;
									case ATTR_TYPE:
										if (att.Value != "")
											parameter.Type=(ParameterType)Enum.Parse(typeof(ParameterType), att.Value);
										break;
									default:
										break;
								}
							}							
							group.AddParameter(parameter);
						}
					}
					// A duplicate id in the arguments throws ArgumentException from Hashtable.Add.
					groupsList.Add(group.ID, group);
				}				
			}
			return groupsList;
		}

		/// <summary>
		/// Liste des services actifs.
		/// </summary>
		/// <remarks>
		/// Contrairement aux autres methodes de lecture des parametres, celle-ci ne s'adresse qu'a une liste de noeuds arbitraire qui ne suit pas la structure groupe/parametre de type XmlGroup.
		/// </remarks>
		/// <returns>
		/// Liste des services actifs.
		/// </returns>
		public SortedList GetSelectedServices()
		{
			SortedList selectedServices = new SortedList();
			// Does not check DocumentIsReady; on an unloaded document the list is empty. Duplicate
			// names throw in SortedList.Add.
			XmlNodeList services = document.SelectNodes(SELECTED_SERVICES);

			foreach (XmlNode service in services)
			{
				selectedServices.Add(service.Attributes[ATTR_NAME].Value, service.Attributes[ATTR_DISPLAY].Value);
			}
			return selectedServices;
		}


		/// <summary>
		/// Renseigne la liste des services actifs.
		/// </summary>
		/// <param name="list">
		/// Liste des services.
		/// </param>
		public void SetSelectedServices(SortedList list)
		{
			XmlNode rootSelectedServices = document.SelectSingleNode(SELECTED_ROOT);
			// RemoveAll also drops attributes of the root, not only its children.
			rootSelectedServices.RemoveAll();

			// Nodes are written in the list's sorted key order; values go through ToString, so a
			// null value throws.
			foreach(string serviceName in list.Keys)
			{
				XmlNode serviceNode = document.CreateElement(TYPE_SERVICE);
				XmlAttribute serviceNameAtt = document.CreateAttribute(ATTR_NAME);
				serviceNameAtt.Value = serviceName;
				XmlAttribute serviceDisplayAtt = document.CreateAttribute(ATTR_DISPLAY);
				serviceDisplayAtt.Value = list[serviceName].ToString();

				serviceNode.Attributes.Append(serviceNameAtt);
				serviceNode.Attributes.Append(serviceDisplayAtt);

				rootSelectedServices.AppendChild(serviceNode);
			}
		}

		/// <summary>
		/// Retourne un groupe de parametres.
		/// </summary>
		/// <param name="groupID">
		/// clé de dictionnaire identifiant le groupe cherché.
		/// </param>
		/// <returns>
		/// Groupe de parametres.
		/// </returns>
		public XmlGroup GetGroupByID(string groupID)
		{
			Hashtable groups;
            XmlGroup group;

			groups = this.GetParameters(groupID);
			// Null when the group id is not in the file.
			group = (XmlGroup)groups[groupID];
			return group;
		}

		/// <summary>
		/// Retourne un groupe de parametres.
		/// </summary>
		/// <param name="groupType">
		/// type du groupe cherché (ex: Service, Application, etc).
		/// </param>
		/// <returns>
		/// Groupe de parametres.
		/// </returns>
		public Hashtable GetGroupsByType(GroupType groupType)
		{
			Hashtable groups = new Hashtable();
			XmlNodeList xmlGroups = document.SelectNodes(string.Format(GROUP_BY_TYPE, groupType.ToString()));

			if(xmlGroups != null)
			{
				foreach(XmlNode xmlNode in xmlGroups)
				{		
					Hashtable subList;
					XmlGroup group;
                    // Reruns the id lookup per group; a missing id attribute throws
                    // NullReferenceException.
                    subList = this.GetParameters(xmlNode.Attributes[ATTR_ID].Value);
					group = (XmlGroup)subList[xmlNode.Attributes[ATTR_ID].Value];
					if (group!=null)						
						groups.Add(group.ID, group);
				}
			}

			return groups;
		}

		/// <summary>
		/// Met à jour le document XML en cours de chargement.
		/// </summary>
		/// <param name="groups">
		/// Liste des groupes actuelle.
		/// </param>
		/// <remarks>
		/// Le document XML est d'abord modifié puis enregistré. La méthode regarde si le document est chargé via DocumentIsReady puis si le path de chargement est valide avant d'effectuer l'enregistrement.
		/// </remarks>
		public void Update(params XmlGroup [] groups)
		{
			for(int i = 0 ; i < groups.Length ; i++)
			{					
				// Only existing nodes are updated; a parameter with no node in the file is ignored
				// and no node is added.
				XmlNodeList list = document.SelectNodes(string.Format(PARAMETERS_BY_GROUP, groups[i].ID));
					
				if(list!= null)
				{
					foreach(XmlNode node in list)
					{			
						XmlAttribute keyAtt = node.Attributes [ATTR_KEY];
						// Every node needs a key attribute; a missing one throws
						// NullReferenceException.
						XmlParameter parameter = (XmlParameter)groups[i].Parameters[keyAtt.Value];
						if(parameter != null)
						{
							XmlAttribute valueAtt = node.Attributes [ATTR_VALUE];
							valueAtt.Value = parameter.Value;									
						}										
					}
				}
			}
			// Edits stay in memory when loading failed; the save goes to the load path.
			if (documentIsReady && savePath!=string.Empty)
				document.Save(savePath);
		}

		/// <summary>
		/// Enregistre le fichier XML courant.
		/// </summary>
		public void SaveDocument()
		{
		    SaveDocument(savePath);
		}

	    /// <summary>
	    /// Enregistre le fichier XML courant.
	    /// </summary>
	    /// <param name="path">
	    /// Chemin du fichier de sauvegarde.
	    /// </param>
		public void SaveDocument(string path)
		{
            try
            {
                // The guard checks savePath, not the path given, so saving elsewhere still needs a
                // successful first load.
                if (documentIsReady && savePath != string.Empty)
                    document.Save(path);
            }
            catch (Exception exc)
            {
                // Errors show a message box, so this must run on a thread allowed to show UI.
                MessageBox.Show(exc.Message, "ParamManager", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		/// <summary>
		/// Rafraichit en mémoire la liste des paramètres à partir du fichier XML.
		/// </summary>
		public void RefreshDocument()
		{
			// Reloads into the same document; any failure clears the ready flag.
			if (documentIsReady)
				LoadParameterFile(savePath);
		}
	}
}
