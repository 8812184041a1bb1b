/*
 * Splits a reference such as Counter.Status into a variable part and an optional property part
 * with one regular expression, and checks each part through RegExpTools. Only static members are
 * offered; the private constructor blocks instances.
 */
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Mitanor.MelnoRen.ToolBox
{
	public class VariableExtractor
	{
		/// <summary>
		/// Unanchored, so the first match anywhere is used; VarName stops at the first character
		/// outside its class, such as a dot, and Property holds the word after an optional dot:
		/// Counter.Status gives Counter and Status.
		/// </summary>
		public const string PATTERN_VARIABLE_NAME = @"(?<VarName>[_\+\w$#*\/\s-]+)\.?(?<Property>\w+)?";
		public const string PATTERN_PROPERTY = @"([Ss][Tt][Aa][Tt][Uu][Ss]|[Hh][Aa][Ss][Rr][Ee][Ss][Uu][Ll][Tt]|[Ii][Tt][Ee][Rr][Aa][Tt][Ii][Oo][Nn])";

		private VariableExtractor()
		{
			//no instanciation is allowed
		}		

		public static string GetVariableName(string fullVariableName)
		{
			Regex exp = new Regex(PATTERN_VARIABLE_NAME);

			if (fullVariableName != null)
			{
				Match m = exp.Match(fullVariableName);
				if (m.Success)
				{
					Group varName = m.Groups["VarName"];
					Group propName = m.Groups["Property"];
					Capture var = varName.Captures[0];
					// With a property present, the variable part itself is not checked, only the
					// property; the name comes back only when IsValidProperty accepts that
					// property.
					if (propName.Captures.Count > 0)
					{
						Capture prop = propName.Captures[0];
						if (prop.ToString() != string.Empty)
						{
							if (IsValidProperty(prop.ToString()))
							{
								return var.ToString();
							}
							else
								return string.Empty;
						}
					}
					else
					{
						if (IsValidVariable(var.ToString()))
						{
							return var.ToString();
						}
						else
							return string.Empty;
					}
				}
			}

			// Null input or no match returns an empty string, the same value used for a rejected
			// part.
			return string.Empty;
		}

		public static string GetPropertyName(string fullVariableName)
		{
			Regex exp = new Regex(PATTERN_VARIABLE_NAME);

			if (fullVariableName != null)
			{
				Match m = exp.Match(fullVariableName);
				if (m.Success)
				{
					Group propName = m.Groups["Property"];
					if (propName.Captures.Count > 0)
					{
						Capture prop = propName.Captures[0];
						if (prop.ToString() != string.Empty)
						{
							if (IsValidProperty(prop.ToString()))
							{
								return prop.ToString();
							}
							else
								return string.Empty;
						}
					}
				}
			}

			return string.Empty;
		}

		public static bool IsValidProperty(string prop)
		{	
			return RegExpTools.RegexEvaluate(PaseoRegexObjects.Property, prop);
		}

		/// <summary>
		/// Valide une variable personnalisée
		/// </summary>
		/// <param name="expression">Expression au format texte</param>
		/// <returns></returns>
		public static bool IsValidVariable(string expression)
		{
			return RegExpTools.RegexEvaluate(PaseoRegexObjects.PaseoVariableNameOnly, expression);
		}
	}
}
