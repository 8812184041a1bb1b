using System;
using System.Collections;
using System.Drawing;
using Lassalle.Flow;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.Controls.AddFlow
{
	/// <summary>
	/// The main diagram of a scenario. It keeps the link models (DefaultLinks) and the diagrams of
	/// the loops (LoopAddFlows, keyed by the loop's ID, which is also that diagram's ID).
	/// </summary>
	public class MasterAddFlow : PaseoAddFlow
	{
		#region Variables

		private DefLinkManager defaultLinks;
		private SortedList loopAddFlows;

		#endregion

		#region Properties

		public DefLinkManager DefaultLinks
		{
			get { return defaultLinks; }
			set { defaultLinks = value; }
		}

		public SortedList LoopAddFlows
		{
			get { return loopAddFlows; }
			// The designer file reads it from a resource, which gives null when it is missing.
			set { loopAddFlows = value != null ? value : new SortedList(); }
		}

		#endregion

		#region Constructors

		public MasterAddFlow()
		{
			this.defaultLinks = new DefLinkManager();
			this.loopAddFlows = new SortedList();
		}

		#endregion

		#region Methods

		/// <summary>
		/// The rename reaches the loop diagrams too.
		/// </summary>
		public override void ApplyVariableNewName(string oldName, string newName)
		{
			base.ApplyVariableNewName(oldName, newName);
			foreach (PaseoAddFlow flow in this.loopAddFlows.Values)
				flow.ApplyVariableNewName(oldName, newName);
		}

		/// <summary>
		/// Fills the scenario's treatments, loops, notes and links from this diagram and, through
		/// the loop nodes, from the loop diagrams. A loop's targets are the treatments and loops of
		/// its diagram; conditions not edited by the user are computed from the incoming links.
		/// </summary>
		public void CompleteScenario(Scenario scenario)
		{
			scenario.Treatments.Clear();
			scenario.Loops.Clear();
			scenario.Notes.Clear();
			scenario.Links.Clear();
			scenario.LinksStyle = this.defaultLinks.LinkGraphicalType;
			CompleteScenario(scenario, this);
		}

		private void CompleteScenario(Scenario scenario, PaseoAddFlow flow)
		{
			foreach (Node node in flow.Nodes)
			{
				if (node is TreatmentNode)
				{
					flow.ComputeCondition(node);
					scenario.Treatments.Add(((TreatmentNode)node).ToTreatment());
				}
				else if (node is LoopNode)
				{
					flow.ComputeCondition(node);
					Loop loop = ((LoopNode)node).ToLoop();
					PaseoAddFlow loopFlow = (PaseoAddFlow)this.loopAddFlows[loop.ID];
					if (loopFlow != null)
					{
						foreach (Node target in loopFlow.Nodes)
						{
							if (target is TreatmentNode || target is LoopNode)
								loop.Targets.Add(new LoopTarget(((UniqueNode)target).UniqueIdentifierString, target is LoopNode ? PaseoObjectType.Loop : PaseoObjectType.Treatment));
						}
						CompleteScenario(scenario, loopFlow);
					}
					scenario.Loops.Add(loop);
				}
				else if (node is NoteNode)
				{
					scenario.Notes.Add(((NoteNode)node).ToNote());
				}

				foreach (Link link in node.Links)
				{
					if (link.Org == node && link.Tag is PaseoDefLink)
					{
						GFXLink gfxLink = new GFXLink(((PaseoDefLink)link.Tag).Type, ((UniqueNode)link.Org).UniqueIdentifierString, ((UniqueNode)link.Dst).UniqueIdentifierString, flow.ID);
						if (((PaseoDefLink)link.Tag).Type == LinkModelType.Custom)
							gfxLink.Description = ((PaseoDefLink)link.Tag).ToDescription();
						for (int i = 0; i < link.Points.Count; i++)
							gfxLink.Points.Add(new GFXLinkPoint(i, link.Points[i].X, link.Points[i].Y));
						scenario.Links.Add(gfxLink);
					}
				}
			}
		}

		#endregion
	}
}
