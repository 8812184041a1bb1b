/*
 * Static helpers shared by the controls: yes/no and InheritableBoolean conversions, label
 * formatting, XML save and load of a DefLinkManager, saving and restoring a form's size, position
 * and Janus panel layout per profile, colour swatches, and a SmallFlow overview refresh. Layout
 * files are named prefix.profileID.xml in the preferences folder, so SaveLayout and LoadLayout
 * pair up only when they receive the same prefix. The Circle class computes points on a circle
 * fitted inside a size, one point per quadrant for each step.
 */
using System;
using System.Windows;
using System.Collections;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Xml;

using Janus.Windows.UI;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.CommandBars;

using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.RegistryOps;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.SettingsObjects;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.Controls.AddFlow;
using Mitanor.Controls.Picture;
using Mitanor.Controls.PaseoUserControls;

namespace Mitanor.Controls.Toolbox
{
	public class ControlTools
	{
		public const char DEFAULT_PASSWORD_CHAR		= '*';
		public const String MNEMONIC				= "&";

		private ControlTools()
		{
		}

		#region Methods

		/// <summary>
		/// Every colon in the label is removed before one is appended after a space, so "Name:"
		/// becomes "Name :".
		/// </summary>
		public static string AddColon(string label)
		{
			return String.Format("{0} :", label.Replace(":", String.Empty));
		}
		
		public static Boolean ConvertToBoolean(InheritableBoolean ib)
		{
			if (ib == InheritableBoolean.True)
			{
				return true;
			}
			return false;
		}

		public static InheritableBoolean ConvertToInheritableBoolean(Boolean boolean)
		{
			if(boolean)
			{
				return InheritableBoolean.True;
			}
			return InheritableBoolean.False;
		}

		public static String ConvertToYesNo(Boolean boolean)
		{
			PaseoRessourcesManager resMgr = new PaseoRessourcesManager();
			
			String resource = boolean ? "Common.Infos.Yes" : "Common.Infos.No";

			return resMgr.GetRessource(resource);
		}

		/// <summary>
		/// Compares case-insensitively against the localised yes and no words; the no word gives
		/// false, and so does any text that matches neither.
		/// </summary>
		public static Boolean ConvertToTrueFalse(String data)
		{
			PaseoRessourcesManager resMgr = new PaseoRessourcesManager();

			String yes = resMgr.GetRessource("Common.Infos.Yes").ToLower();
			String no = resMgr.GetRessource("Common.Infos.No").ToLower();

			if (data.ToLower() == yes)
			{
				return true;
			}
			else if (data.ToLower() == no)
			{
				return false;
			}
			return false;
		}

		/// <summary>
		/// Returns null both when the file doesn't exist and when reading or deserializing fails,
		/// after writing the error message to the console.
		/// </summary>
		public static DefLinkManager DeserializeDefLinkManager(String fileName)
		{
			try
			{
				System.IO.FileInfo fi = new FileInfo(fileName);
				if (fi.Exists)
				{
					System.Xml.Serialization.XmlSerializer reader = 
						new System.Xml.Serialization.XmlSerializer(typeof(Mitanor.Controls.AddFlow.DefLinkManager));

					System.IO.StreamReader file = new System.IO.StreamReader(fileName, Encoding.Default);

					Object obj = reader.Deserialize(file);

					file.Close();

					return (Mitanor.Controls.AddFlow.DefLinkManager)obj;
				}

				return null;
			}
			catch(Exception e)
			{
				System.Console.WriteLine(e.Message);
				return null;
			}
		}

		/// <summary>
		/// Gets a color image
		/// </summary>
		public static Image GetColorizedImage(Color color, int side)
		{
			// Pixels on the outer ring are black, so a side of 16 gives a 14 by 14 block of colour
			// inside a one-pixel border.
			Bitmap bmp = new Bitmap(side, side);
			for (int i=0; i<bmp.Height; i++)
			{
				for (int j=0; j<bmp.Width; j++)
				{
					// Colorize with border
					if (i==0 || j==0 || i==bmp.Height-1 || j==bmp.Width-1)
					{
						bmp.SetPixel(i, j, Color.Black);
					}
					else
					{
						bmp.SetPixel(i, j, color);
					}
				}
			}
			return bmp;
		}

		public static Variable GetVariableFromItem(ListViewItem itm)
		{
			return (Variable)itm.Tag;
		}

		public static void LoadLayout(Form form, Janus.Windows.UI.Dock.UIPanelManager uiPanelMgr, 
			Profile connectedProfile, String layoutFilePrefix, 
			FormWindowState defaultWindowState)
		{ 
			Preferences pref = connectedProfile.GetPreferences();

			FormLayout fLayout = pref.GetFormLayout(form.Name);
			// A stored layout restores size, location and window state; without one, only the
			// default window state is applied.
			if (fLayout != null)
			{
				form.Size = new System.Drawing.Size(fLayout.Size.Width, fLayout.Size.Height);
				form.Location = new System.Drawing.Point(fLayout.Location.X, fLayout.Location.Y);
				form.WindowState = fLayout.WindowState;
			}
			else
			{
				form.WindowState = defaultWindowState;
				form.Invalidate();
			}

			String profileAddFlowFile  = String.Format("{0}.{1}.xml" , layoutFilePrefix, connectedProfile.ID);
			String addFlowFilePath = Path.Combine(Preferences.GetPreferencesFolderPath(), profileAddFlowFile);
			
			// The panel layout is optional: with no file, the panel manager keeps its current
			// layout, and a read error is only logged.
			if (System.IO.File.Exists(addFlowFilePath))
			{
				FileStream fs = null;
				try
				{
					fs = new FileStream(addFlowFilePath, FileMode.Open);
					UIPanelLayout layout = UIPanelLayout.FromStream(fs);
					
					uiPanelMgr.Layouts.Add(layout);
					uiPanelMgr.CurrentLayout = layout;
					
					fs.Close();
				}
				catch(Exception ex)
				{
					Console.WriteLine(ex.Message);
					if (fs != null)
					{
						fs.Close();
					}
				}
				finally
				{
					Application.DoEvents();
				}
			}
		}

		public static void SaveLayout(Form form, Janus.Windows.UI.Dock.UIPanelManager uiPanelMgr,
			Profile connectedProfile, String layoutFilePrefix)
		{
			Preferences pref = connectedProfile.GetPreferences();

			FormLayout fLayout = pref.GetFormLayout(form.Name);
			if (fLayout != null)
			{
				pref.FormLayouts.Remove(fLayout);
			}
			fLayout = new FormLayout(form);
			// The old entry is always removed, but the new one is kept only for Normal or
			// Maximized, so saving while minimized leaves no entry and the next LoadLayout falls
			// back to the default window state.
			if (fLayout.WindowState == FormWindowState.Normal ||
				fLayout.WindowState == FormWindowState.Maximized)
			{
				pref.FormLayouts.Add(fLayout);
			}
			SerializationTools.SerializePreferences(pref, connectedProfile.GetPreferencesFilePath());

			// Save Form layout and window state in the user's preference folder
			String profileAddFlowFile  = String.Format("{0}.{1}.xml" , layoutFilePrefix, connectedProfile.ID);
			String addFlowFilePath = Path.Combine(Preferences.GetPreferencesFolderPath(), profileAddFlowFile);
			
			FileStream fs = null;
			
			try
			{
				fs = new FileStream(addFlowFilePath, FileMode.Create);
				uiPanelMgr.GetLayout().Save(fs);
				fs.Flush();
				fs.Close();
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.Message);
				if (fs != null)
				{
					fs.Close();
				}
			}
			finally
			{
				Application.DoEvents();
			}
		}

		public static void SerializeDefLinkManager(Mitanor.Controls.AddFlow.DefLinkManager dlm, 
			String outputFilePath)
		{
			Stream stream = null;
			try
			{
				// Remove the system def links
				dlm.RemoveSystemDefLinks();

				// RemoveSystemDefLinks above is called on the manager passed in, not on a copy,
				// before it is serialized.
				System.Xml.Serialization.XmlSerializer ser = 
					new System.Xml.Serialization.XmlSerializer(typeof(Mitanor.Controls.AddFlow.DefLinkManager));

				// Create the file
				stream = new System.IO.FileStream(outputFilePath, FileMode.Create);

				// Write XML to stream
				XmlTextWriter w = new System.Xml.XmlTextWriter(stream, Encoding.Default);
				w.Formatting = Formatting.Indented;
				ser.Serialize(w, dlm);
				w.Close();

				// Close the stream
				stream.Close();
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.Message);
				Console.WriteLine(ex.StackTrace);
				// The close is guarded because stream is still null when the failure came before
				// the file was opened; the original exception is then rethrown.
				try
				{
					stream.Close();
				}
				catch{}
				throw;
			}
		}

		public static void PopulateCommandManagerToolTipText(UICommandManager commandBarMgr)
		{
			foreach(UICommand cmd in commandBarMgr.Commands)
			{
				if (cmd.Text != String.Empty)
				{
					// The mnemonic ampersand is stripped, so "&Open" gets the tooltip "Open";
					// commands with empty text are skipped.
					cmd.ToolTipText = cmd.Text.Replace(ControlTools.MNEMONIC, String.Empty);
				}
			}
		}

		public static void UpdateSmallFlow(SysarelSmallFlow smallFlow, Image addFlowImage, 
			Color backColor, Size clientSize, Point scrollPosition, float zoomFactor)
		{
			// Nothing is changed while the overview is updating.
			if (!smallFlow.IsUpdating)
			{
				smallFlow.SelectionRectangleColor = Color.Black;
				smallFlow.Enabled = true;
				smallFlow.BackColor = backColor;
				smallFlow.PageViewSize = clientSize;
				
				
				try
				{
					smallFlow.Image = addFlowImage;
					smallFlow.SetDisplayRect(scrollPosition);
					smallFlow.ZoomFactor = zoomFactor;
				}
				catch
				{
					// If the image, position or zoom can't be applied, the overview is emptied,
					// its selection rectangle takes the back colour so it can't be seen, and the
					// overview is disabled.
					smallFlow.Image = null;
					smallFlow.SelectionRectangleColor = smallFlow.BackColor;
					smallFlow.Enabled = false;
				}
			}
		}

		#endregion
	}

	public class Circle
	{
		private Circle()
		{}

		/// <summary>
		/// The radius is half the shorter side minus offset, centred on the middle of size; for
		/// example, 100 by 60 with offset 5 gives centre (50,30) and radius 25. A radius under 1
		/// gives an empty list.
		/// </summary>
		public static System.Collections.ArrayList ComputeCirclePoints(Size size, int offset)
		{
			int xc = size.Width/2;
			int yc = size.Height/2;
			int r;

			// Select the smaller side
			if (size.Width > size.Height)
			{
				r = (size.Height/2)-offset;
			}
			else
			{
				r = (size.Width/2)-offset;
			}

			System.Collections.ArrayList points = new System.Collections.ArrayList();


			int x, y;
			int rSquared = r*r;
			for (x = 1 ; x <= r ; x++) 
			{
				CirclePoints quad = new CirclePoints();
				// y is rounded to the nearest pixel; for x = 15 and r = 25, y = sqrt(625 - 225) =
				// 20, giving points (65,50), (65,10), (35,50) and (35,10). x starts at 1, so
				// points straight above and below the centre are not included.
				y = (int)(Math.Sqrt(rSquared - x*x) + 0.5);
				quad.P1 = new Point((xc + x), (yc + y)); 
				quad.P2 = new Point((xc + x), (yc - y));
				quad.P3 = new Point((xc - x), (yc + y));
				quad.P4 = new Point((xc - x), (yc - y));
				points.Add(quad);
			}
			return points;
		}
	}
}
