using System.Collections;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;


namespace Mitanor.Controls.Buttons
{
	/// <summary>
	/// Designer for SysarelEllipsisButton.
	/// </summary>
	public class SysarelEllipsisButtonDesigner : ControlDesigner
	{
       // Public Methods
       // ======================================================================
       public SysarelEllipsisButtonDesigner() : base()
       {}


	   //  Protected Methods
       // ======================================================================
       /// <summary>Disables some control's properties that are inherited</summary>
       /// <param name="Properties">A dictionnary holding the properties</param>
       protected override void PostFilterProperties(IDictionary Properties)
       {
		  // Disable some SysarelButton's properties that are inherited
		  // from UIButton
          Properties.Remove("ButtonStyle");
		  // Removing these entries, together with ButtonStyle above, takes the inherited image,
		  // text and style settings out of the designer's property grid, so they cannot be set at
		  // design time on this button.
		  Properties.Remove("BackgroundImage");
          Properties.Remove("DisabledImageIndex");
          Properties.Remove("FlatBorderColor");
          Properties.Remove("HotImageIndex");
          Properties.Remove("Icon");
          Properties.Remove("Image");
          Properties.Remove("ImageHorizontalAlignment");
          Properties.Remove("ImageList");
          Properties.Remove("ImageIndex");
          Properties.Remove("ImageSize");
          Properties.Remove("ImageVerticalAlignment");
          Properties.Remove("PressedImageIndex");
          Properties.Remove("Text");
		  Properties.Remove("TextHorizontalAlignment");
		  Properties.Remove("TextVerticalAlignment");
		  // SelectedNames is filled by the dialogs at run time, so it is hidden as well.
		  Properties.Remove("SelectedNames");
       }
   }
}
