using System.Collections.Generic;
using System.Drawing;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
	/// <summary>
	/// Images of the diagram, by name.
	/// </summary>
	public class ImagesCollection : Dictionary<string, Image>
	{
	}
}
