/*
 * Shows a PaseoException, with an optional command and title, in a modal frmExceptionBox; the
 * shorter Show overloads pass null and false for whatever they omit.
 */
using System;
using System.Windows.Forms;

using Mitanor.MelnoRen.Exceptions;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.RegistryOps;
using Mitanor.MelnoRen.PaseoObjects;

using Mitanor.Controls.Toolbox;

namespace Mitanor.Controls.CommonForms
{
	public class ExceptionBox
	{
		private ExceptionBox()
		{
		}
		
		public static void Show(PaseoException ex)
		{
			Show(ex, null, null, false);
		}

		public static void Show(PaseoException ex, PaseoCommand cmd)
		{
			Show(ex, cmd, null, false);
		}

		public static void Show(PaseoException ex, PaseoCommand cmd, String title)
		{
			Show(ex, cmd, title, false);
		}

		/// <summary>
		/// ShowDialog blocks until the user closes the box.
		/// </summary>
		public static void Show(PaseoException ex, PaseoCommand cmd, String title, Boolean displayDetails)
		{
			frmExceptionBox frm = new frmExceptionBox(ex, cmd, title, displayDetails);
			frm.ShowDialog();
		}

	}
}
