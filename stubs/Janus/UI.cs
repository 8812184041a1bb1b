// Stand-in for the Janus Windows Forms controls suite (Janus.Windows.UI), written from the project's callers.
using System.Drawing;

namespace Janus.Windows.UI
{
	public enum InheritableBoolean { True, False }
	public enum VisualStyle { Default, Standard, Office2003, Office2007, OfficeXP, VS2005 }
	public enum TriState { True }
	public enum AlphaMode { Global, Transparent }
	public enum BackgroundGradientMode { ForwardDiagonal, Vertical }
	public enum BorderStyle { Solid }

	/// <summary>Colours and font weight a control applies to one of its parts.</summary>
	public class FormatStyle
	{
		public Color BackColor { get; set; }
		public Color BackColorGradient { get; set; }
		public Color ForeColor { get; set; }
		public AlphaMode BackColorAlphaMode { get; set; }
		public BackgroundGradientMode BackgroundGradientMode { get; set; }
		public TriState FontBold { get; set; }
	}

	public class StateStyles
	{
		private readonly FormatStyle formatStyle = new FormatStyle();
		private readonly FormatStyle hotFormatStyle = new FormatStyle();
		private readonly FormatStyle selectedFormatStyle = new FormatStyle();

		public FormatStyle FormatStyle { get { return formatStyle; } }
		public FormatStyle HotFormatStyle { get { return hotFormatStyle; } }
		public FormatStyle SelectedFormatStyle { get { return selectedFormatStyle; } }
	}
}

namespace Janus.Windows.Common
{
	// Only imported by a caller (frmPreferences); the namespace needs a type to exist.
	internal static class NamespaceAnchor { }
}

namespace Janus.Windows.ExplorerBar
{
	// Only imported by a caller (frmScenarioView.Events); the namespace needs a type to exist.
	internal static class NamespaceAnchor { }
}
