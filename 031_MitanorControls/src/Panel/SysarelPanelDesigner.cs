using System.Windows.Forms.Design;

namespace Mitanor.Controls.Panel
{
	/// <summary>
	/// Design-time designer named by the Designer attribute of SysarelPanel; a panel holds child
	/// controls, so it is a parent designer.
	/// </summary>
	public class SysarelPanelDesigner : ParentControlDesigner
	{
	}
}
