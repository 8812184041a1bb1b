/*
 * Static evaluators for one binary operation on operands given as text, one method per data kind:
 * text, number, boolean, status, password and date. Each converts or cleans both operands, applies
 * the operator and returns the result as text, with comparisons yielding True or False. An
 * operator a method does not support throws InvalidOperatorException.
 */
using System;
using System.Text;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.Exceptions;

namespace Mitanor.MelnoRen.ToolBox
{
	public class ComputationalTools
	{
		public ComputationalTools()
		{
		}

		/// <summary>
		/// give a a clean string without the unuseful double quotes
		/// </summary>
		public static string CleanString(string sourceString)
		{
			// Only the exact empty string is returned untouched; a null argument passes this test
			// and fails on Trim. Example: "a¤b" in quotes with surrounding spaces becomes a/b
			// after trimming, dropping every quote and turning ¤ into /.
			if (sourceString != String.Empty)
			{
				string returnedString = sourceString.Trim();
				returnedString = returnedString.Replace("\"", String.Empty);
				if (sourceString.Contains("¤"))
				{
					returnedString = returnedString.Replace("¤", "/");			// resolve / character incompatibility for Hastable key creation
				}
				return returnedString;
			}
			else
				return sourceString;
		}

		
		#region Computing with operators

		public static string ComputeString(string leftMember, string _operator, string rightMember)
		{
			StringBuilder computeResult = new StringBuilder();
			string stringLeftMember, stringRightMember;

			stringLeftMember = CleanString(leftMember);
			stringRightMember = CleanString(rightMember);

			computeResult.Append(stringLeftMember);

			bool endResult = false;
			switch (_operator)
			{
				case "+":
					computeResult.Append(stringRightMember);
					break;
				case "-":
					// StringBuilder.Replace rejects an empty search string, hence the length test;
					// otherwise every occurrence is removed, so "banana" minus "an" gives "ba".
					if (stringRightMember.Length > 0)
						computeResult.Replace(stringRightMember, String.Empty);
					break;
				case "==":
				case "=":
					// Comparisons use the cleaned operands, so surrounding spaces and quote marks
					// do not count, and return unquoted True or False, whereas + and - results are
					// wrapped in double quotes below.
					endResult = (stringLeftMember == stringRightMember);
					return endResult.ToString();		
				case "!=":
					endResult = (stringLeftMember != stringRightMember);
					return endResult.ToString();		
				default:
					throw new InvalidOperatorException(_operator, PaseoCustomType.Text.ToString());	
			}

			return String.Format(@"""{0}""", computeResult.ToString());
		}

		public static string ComputeNumber(string leftMember, string _operator, string rightMember)
		{
			// Convert.ToDecimal parses with the current culture and throws FormatException on text
			// that is not a number; results are formatted with the current culture too, so 7 / 2
			// returns 3.5 where the decimal separator is a point.
			decimal d1 = Convert.ToDecimal(leftMember);
			decimal d2 = Convert.ToDecimal(rightMember);
			decimal res = 0;
			bool endResult = false;

			switch (_operator)
			{
				case "+":
					res = d1 + d2;
					return res.ToString();
				case "-":
					res = d1 - d2;
					return res.ToString();
				case "/":
					// Dividing by zero breaks out to the InvalidResultException below.
					if (d2 != 0)
					{
						res = d1 / d2;
						return res.ToString();
					}
					break;
				case "*":
					res = d1 * d2;
					return res.ToString();
				case "==":
				case "=":
					endResult = (d1 == d2);
					return endResult.ToString();
				case "!=":
					endResult = (d1 != d2);
					return endResult.ToString();
				case "<":
					endResult = (d1 < d2);
					return endResult.ToString();
				case "<=":
					endResult = (d1 <= d2);
					return endResult.ToString();
				case ">":
					endResult = (d1 > d2);
					return endResult.ToString();
				case ">=":
					endResult = (d1 >= d2);
					return endResult.ToString();
				default:
					throw new InvalidOperatorException(_operator, PaseoCustomType.Numeric.ToString());	
			}

			// Only division by zero reaches this line: there is no quotient to give.
			throw new InvalidResultException();
		}

		public static string ComputeBoolean(string leftMember, string _operator, string rightMember)
		{
			// Convert.ToBoolean accepts True or False in any letter case and throws
			// FormatException on other text; both operands are parsed before any operator is
			// applied, and the conditional forms below give the usual and/or truth tables.
			bool leftBool = Convert.ToBoolean(leftMember);
			bool rightBool = Convert.ToBoolean(rightMember);
			bool endResult = false;				// default return value
			
			switch (_operator)
			{
				case "&&":
					endResult = (leftBool ? rightBool : false);
					break;
				case "||":
					endResult = (leftBool ? true : rightBool);
					break;
				case "^":
					// Exclusive or: "true" ^ "true" returns False.
					endResult = (leftBool ^ rightBool);
					break;
				case "==":
				case "=":
					endResult = (leftBool == rightBool);
					break;
				case "!=":
					endResult = !(leftBool == rightBool);
					break;
				default:
					throw new InvalidOperatorException(_operator, PaseoCustomType.Boolean.ToString());	
			}

			return endResult.ToString();
		}

		public static string ComputeSystem(string leftMember, string _operator, string rightMember)
		{
			// Enum.Parse ignores letter case here and throws ArgumentException on a name that is
			// not a PaseoStatus member.
			PaseoStatus leftStat = (PaseoStatus) Enum.Parse(typeof(PaseoStatus), leftMember, true);
			PaseoStatus rightStat = (PaseoStatus) Enum.Parse(typeof(PaseoStatus), rightMember, true);
			bool endResult = false;				// default return value
			
			switch (_operator)
			{
				case "=":
				case "==":
					endResult = (leftStat == rightStat);
					break;
				case "!=":
					endResult = !(leftStat == rightStat);
					break;
				case ">":
					// Ordering compares the enum's underlying numbers, so declaring PaseoStatus
					// members in a new order changes these results.
					endResult = ((int) leftStat > (int) rightStat);
					break;
				case ">=":
					endResult = ((int) leftStat >= (int) rightStat);
					break;
				case "<":
					endResult = ((int) leftStat < (int) rightStat);
					break;
				case "<=":
					endResult = ((int) leftStat <= (int) rightStat);
					break;
				default:
					throw new InvalidOperatorException(_operator, PaseoCustomType.System.ToString());	
			}

			return endResult.ToString();
		}

		public static string ComputePassword(string leftMember, string _operator, string rightMember)
		{
			// Raw strings are compared exactly, with no CleanString step, so quotes, spaces and
			// letter case all matter; only equality operators are offered.
			bool endResult = false;				// default return value
			switch (_operator)
			{
				case "=":
				case "==":
					endResult = (leftMember == rightMember);
					break;
				case "!=":
					endResult = (leftMember != rightMember);
					break;
				default:
					throw new InvalidOperatorException(_operator, PaseoCustomType.Password.ToString());	
			}

			return endResult.ToString();
		}

		public static string ComputeDate(string leftMember, string _operator, string rightMember)
		{
			// Each ¤ is turned into / before parsing, matching CleanString, and Convert.ToDateTime
			// then reads the text with the current culture's date format.
			DateTime leftDate = Convert.ToDateTime(leftMember.Replace("¤", "/"));
			DateTime rightDate = Convert.ToDateTime(rightMember.Replace("¤", "/"));
			bool endResult = false;				// default return value
			switch (_operator)
			{
				case "=":
				case "==":
					endResult = (leftDate == rightDate);
					break;
				case "!=":
					endResult = (leftDate != rightDate);
					break;
				case ">":
					endResult = (leftDate > rightDate);
					break;
				case ">=":
					endResult = (leftDate >= rightDate);
					break;
				case "<":
					endResult = (leftDate < rightDate);
					break;
				case "<=":
					endResult = (leftDate <= rightDate);
					break;
				default:
					throw new InvalidOperatorException(_operator, PaseoCustomType.Password.ToString());	
			}

			return endResult.ToString();
		}
		#endregion
	}
}
