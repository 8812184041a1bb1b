/*
 * Sets the designer resize handles for PaseoIPAdress: with AutoSize on, only the left and right
 * edges can be dragged, so only the width changes; otherwise all four edges resize.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Resources;

namespace Mitanor.Controls.EditBox.Network
{
	public class PaseoIPAdressDesigner : ControlDesigner
	{

		public override SelectionRules SelectionRules
		{
			get
			{
				PaseoIPAdress ipAdress = (PaseoIPAdress)this.Control;

				if (ipAdress.AutoSize)
				{
					return SelectionRules.Moveable | SelectionRules.Visible | SelectionRules.LeftSizeable | SelectionRules.RightSizeable;
				}
				else
				{
					return SelectionRules.Moveable | SelectionRules.Visible | SelectionRules.TopSizeable | SelectionRules.BottomSizeable |SelectionRules.LeftSizeable | SelectionRules.RightSizeable;
				}
			}
		}
	}
}
