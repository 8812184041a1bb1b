using System;
using System.IO;
using System.Reflection;
using System.Text;
using Mitanor.MelnoRen.Ressources;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner
{
	/// <summary>
	/// Writes the HTML page that describes an object (a treatment, a loop, a scenario): a table
	/// of its public properties. The page is a temporary file; its path is returned.
	/// </summary>
	public static class PropertiesGenerator
	{
		public static string CreatePropertiesPage(object item, string title, PaseoLanguage language)
		{
			StringBuilder html = new StringBuilder();
			html.AppendFormat("<html><head><meta charset=\"utf-8\"><title>{0}</title></head><body style=\"font-family:Verdana;font-size:8pt\">", Encode(title));
			html.AppendFormat("<h3>{0}</h3><table border=\"1\" cellspacing=\"0\" cellpadding=\"2\">", Encode(title));
			foreach (PropertyInfo property in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (property.GetIndexParameters().Length > 0)
					continue;
				object value = property.GetValue(item, null);
				html.AppendFormat("<tr><td><b>{0}</b></td><td>{1}</td></tr>", Encode(property.Name), Encode(value == null ? string.Empty : value.ToString()));
			}
			html.Append("</table></body></html>");

			string path = Path.Combine(Path.GetTempPath(), string.Format("{0}.{1}.htm", item.GetType().Name, Guid.NewGuid().ToString("N")));
			File.WriteAllText(path, html.ToString(), Encoding.UTF8);
			return path;
		}

		private static string Encode(string text)
		{
			return (text ?? string.Empty).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
		}
	}
}
