using System;
using System.Xml.Serialization;

namespace Mitanor.MelnoRen.PaseoObjects
{
	/// <summary>
	/// Navigation tree of a scenario, with the state of the panel that shows it.
	/// </summary>
	[Serializable]
	public class NavigationView : ICloneable
	{
		private NavigationNodeCollection childs;
		private bool autoHide;
		private bool closed;

		[XmlArray("Childs")]
		[XmlArrayItem("NavigationNode", typeof(NavigationNode))]
		public NavigationNodeCollection Childs
		{
			get { return this.childs; }
			set { this.childs = value; }
		}

		[XmlAttribute("autoHide")]
		public bool AutoHide
		{
			get { return this.autoHide; }
			set { this.autoHide = value; }
		}

		[XmlAttribute("closed")]
		public bool Closed
		{
			get { return this.closed; }
			set { this.closed = value; }
		}

		public NavigationView()
		{
			this.childs = new NavigationNodeCollection();
		}

		/// <summary>
		/// Default tree of a scenario: one node per treatment, then one per loop.
		/// </summary>
		public static NavigationView GetDefaultNavigationView(Scenario scenario)
		{
			NavigationView view = new NavigationView();
			foreach (Treatment t in scenario.Treatments)
			{
				NavigationNode node = new NavigationNode(t.Name, PaseoObjectType.Treatment, t.ID);
				node.Status = t.Status;
				view.Childs.Add(node);
			}
			foreach (Loop l in scenario.Loops)
			{
				NavigationNode node = new NavigationNode(l.Name, PaseoObjectType.Loop, l.ID);
				node.Status = l.Status;
				view.Childs.Add(node);
			}
			return view;
		}

		/// <summary>
		/// The nodes are copied like NavigationNodeCollection.Clone does.
		/// </summary>
		public object Clone()
		{
			NavigationView view = new NavigationView();
			view.childs = (NavigationNodeCollection)this.childs.Clone();
			view.autoHide = this.autoHide;
			view.closed = this.closed;
			return view;
		}
	}
}
