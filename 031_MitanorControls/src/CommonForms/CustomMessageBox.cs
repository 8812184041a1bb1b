/*
 * Two-level overloads fill in defaults (the application product name as caption, the Information
 * icon, stopMessage false) and all end in the five-argument Show. That overload shows a modal
 * frmCustomMessageBox with the text, icon and stop flag. It returns the form's StopMessage value
 * once the dialog closes.
 */
namespace Mitanor.Controls.CommonForms
{
	/// <summary>
	/// Summary description for CustomMessageBox.
	/// </summary>
	public class CustomMessageBox
	{
		/// <summary>
		/// Private so the class is used only through its static Show methods.
		/// </summary>
		private CustomMessageBox()
		{
		}

		public static bool Show(string text)
		{
			return Show(text, System.Windows.Forms.Application.ProductName, CustomMessageBoxIcon.Information, false);
		}
		public static bool Show(string text, string caption)
		{
			return Show(text, caption, CustomMessageBoxIcon.Information, false);
		}
		public static bool Show(string text, string caption, CustomMessageBoxIcon icon)
		{
			return Show(text, caption, icon, false);
		}
		public static bool Show(string text, string caption, CustomMessageBoxIcon icon, bool stopMessage)
		{
			return Show(text, caption, icon, stopMessage, true);
		}
		public static bool Show(string text, string caption, CustomMessageBoxIcon icon, bool stopMessage, bool showStopMessage)
		{
			frmCustomMessageBox frmMessage = new frmCustomMessageBox(text, icon, stopMessage);
			frmMessage.Text = caption;
			// ShowDialog blocks until the user closes the box, so StopMessage is read after the
			// user's choice.
			frmMessage.ShowDialog();
			return frmMessage.StopMessage;
		}
	}
}
