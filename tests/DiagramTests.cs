using System.Linq;
using Lassalle.Flow;
using Mitanor.Controls.AddFlow;
using Mitanor.Controls.Toolbox;
using Mitanor.MelnoRen.PaseoObjects;
using Xunit;

namespace Paseo.Tests
{
    public class DiagramTests
    {
        private static MasterAddFlow TwoLinkedTreatments(out TreatmentNode t1, out TreatmentNode t2)
        {
            MasterAddFlow master = new MasterAddFlow();
            t1 = master.AddTreatmentNode(new Treatment("T1"));
            t2 = master.AddTreatmentNode(new Treatment("T2"));
            master.AddLink(t1, t2, string.Empty, (PaseoDefLink)master.DefaultLinks.GetDefLink(LinkModelType.Success).Clone());
            return master;
        }

        [Fact]
        public void CompleteScenario_FillsTreatmentsConditionsLoopAndLinks()
        {
            TreatmentNode t1, t2;
            MasterAddFlow master = TwoLinkedTreatments(out t1, out t2);
            t1.Location = new System.Drawing.PointF(40, 60);
            LoopNode loopNode = master.AddLoopNode(new Loop { Name = "L" });
            master.AddLink(t2, loopNode, string.Empty, (PaseoDefLink)master.DefaultLinks.GetDefLink(LinkModelType.Error).Clone());
            PaseoAddFlow loopFlow = new PaseoAddFlow { ID = loopNode.UniqueIdentifierString };
            master.LoopAddFlows.Add(loopFlow.ID, loopFlow);
            TreatmentNode inner = loopFlow.AddTreatmentNode(new Treatment("T3"));
            inner.Condition.Formula = "@T3.Status@ = Complete";
            inner.Condition.Edited = true;

            Scenario scenario = new Scenario();
            scenario.Treatments.Add(new Treatment("stale"));
            master.CompleteScenario(scenario);

            Assert.Equal(new[] { "T1", "T2", "T3" }, scenario.Treatments.Cast<Treatment>().Select(t => t.Name).OrderBy(n => n));
            Assert.Equal(string.Empty, scenario.Treatments[t1.UniqueIdentifierString].Condition.Formula);
            Assert.Equal("@T1.Status@ = Complete", scenario.Treatments[t2.UniqueIdentifierString].Condition.Formula);
            Assert.Equal("@T3.Status@ = Complete", scenario.Treatments[inner.UniqueIdentifierString].Condition.Formula);
            Assert.Equal(master.ID, scenario.Treatments[t1.UniqueIdentifierString].Parent);
            Assert.Equal(loopFlow.ID, scenario.Treatments[inner.UniqueIdentifierString].Parent);
            Assert.Equal(40f, scenario.Treatments[t1.UniqueIdentifierString].GFX.Location.X);

            Loop loop = Assert.Single(scenario.Loops.Cast<Loop>());
            Assert.Equal("@T2.Status@ = Error", loop.TriggerCondition.Formula);
            LoopTarget target = (LoopTarget)Assert.Single(loop.Targets);
            Assert.Equal(inner.UniqueIdentifierString, target.ID);

            Assert.Equal(2, scenario.Links.Count);
            GFXLink first = scenario.Links.Cast<GFXLink>().Single(l => l.Model == LinkModelType.Success);
            Assert.Equal(t1.UniqueIdentifierString, first.Origin);
            Assert.Equal(t2.UniqueIdentifierString, first.Destination);
        }

        [Fact]
        public void CopyAndPaste_GivesNewNodesWithNewNamesAndTheirLink()
        {
            TreatmentNode t1, t2;
            MasterAddFlow master = TwoLinkedTreatments(out t1, out t2);
            t1.Selected = true;
            t2.Selected = true;
            PaseoClipboard clipboard = new PaseoClipboard();
            clipboard.CopiedNodes = master.Copy();

            master.Paste(clipboard);

            Assert.Equal(4, master.Nodes.Count);
            TreatmentNode copy1 = (TreatmentNode)master.Nodes[2], copy2 = (TreatmentNode)master.Nodes[3];
            Assert.Equal("T1 1", copy1.Text);
            Assert.Equal("T2 1", copy2.Text);
            Assert.NotEqual(t1.UniqueIdentifierString, copy1.UniqueIdentifierString);
            Link link = Assert.Single(copy2.InLinks.Cast<Link>());
            Assert.Same(copy1, link.Org);
            Assert.True(copy1.Selected);
            Assert.False(t1.Selected);
        }
    }
}
