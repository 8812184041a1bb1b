/*
 * Evaluates one function call taken from a regex match and returns its result as text. The
 * constructor reads the name and raw parameter text from the match's "Function" and "Parameters"
 * groups. Execute then looks up the lowercased name in FunctionContextCollection and picks a
 * signature. It splits the parameters on ";", computes the value in a large switch, and finally
 * adjusts the value according to the signature's return type. Date text carries "¤" in place of
 * "/": ReplaceDivide puts it in on output, and ReplaceSpecialChar restores "/" before a date
 * parameter is parsed.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.Exceptions;
using Mitanor.MelnoRen.RegistryOps;

namespace Mitanor.MelnoRen.ToolBox
{
	public class Function
	{
		#region Declarations

		/// <summary>
		/// Whole matched text; Execute returns it unchanged when no result could be computed.
		/// </summary>
		private string originalFunction;
		/// <summary>
		/// Raw parameter text, separators included; Execute splits it on ";" into parameters.
		/// </summary>
		private string originalParameters;
		private string functionName;
		/// <summary>
		/// Starts as an empty array in the constructor and is rebuilt by every Execute call.
		/// </summary>
		private string[] parameters;

		#endregion

		#region Properties

		public string OriginalFunction
		{
			get
			{
				return this.originalFunction;
			}
		}

		public string OriginalParameters
		{
			get
			{
				return this.originalParameters;
			}
		}

		public string FunctionName
		{
			get
			{
				return this.functionName;
			}
		}

		/// <summary>
		/// Values set here before Execute are lost, because Execute always reassigns the array
		/// before using it.
		/// </summary>
		public string[] Parameters
		{
			get
			{
				return this.parameters;
			}
			set
			{
				this.parameters = value;
			}
		}

		#endregion
		#region Constructeur

		public Function(Match functionMatch)
		{
			// Ensures parameters is never null, even before Execute runs.
			this.parameters = new string[0];
			this.originalFunction = functionMatch.ToString();
			if (functionMatch.Groups["Function"] != null)
			{
				// The name is trimmed but keeps its case here; Execute lowercases it for the
				// lookup and the switch.
				this.functionName = functionMatch.Groups["Function"].Value.Trim();
			}
			else
			{
				throw new PaseoException();
			}
			if (functionMatch.Groups["Parameters"] != null)
			{
				this.originalParameters = functionMatch.Groups["Parameters"].Value;
			}
			
		}
		#endregion

		#region Fonctions internes

		/// <summary>
		/// Resolves the signature and parameters first, then computes the value, then formats it by
		/// the signature's return type; scenarioName is passed on to FormulaComputor and to
		/// registry access.
		/// </summary>
		public string Execute(string scenarioName)
		{
			string lowerFunctionName = this.functionName.ToLower(CultureInfo.CurrentCulture);
			
			// An unknown name raises InvalidFunctionException; the FormulaComputor created just
			// below is built before this check.
			FunctionContext context = FunctionContextCollection.GetContext(lowerFunctionName);
			FormulaComputor computor = new FormulaComputor(scenarioName);
			
			if(context == null)
			{
				throw new InvalidFunctionException(lowerFunctionName);
			}

			// Defaults to the first signature, so every registered context must have at least one.
			Signature signature= (Signature)context.Signatures[0];

			// A signature with more than one parameter wins, and stops the loop, when the raw text
			// contains ";". Otherwise the whole raw text becomes a single parameter and the last
			// visited signature stays chosen. Example: "8;2" against signatures of 1 and 2
			// parameters yields ["8","2"] and the 2-parameter signature.
			foreach (Signature sig in context.Signatures)
			{
				if (sig.ParametersNumber > 1 && OriginalParameters.Contains(";"))
				{
					// RemoveEmptyEntries drops empty pieces, so "8;;2" also gives ["8","2"].
					string[] tmpParameters = originalParameters.Split(new string[] {";"}, StringSplitOptions.RemoveEmptyEntries);
					if (tmpParameters.Length > 0)
					{
						// When the split yields nothing (raw text ";"), the previous contents of
						// parameters are kept, and the count check below runs against them.
						this.parameters = tmpParameters;
					}
					// The split count must match the signature exactly; "1;2;3" against a
					// 2-parameter signature throws MissingParameterException.
					if (this.parameters.Length != sig.ParametersNumber)
					{
						Console.WriteLine(context.Signatures);
						throw new MissingParameterException();
					}
					signature = sig;
					break;
				}
				else
				{
					this.parameters = new string[] {this.originalParameters};
					signature = sig;
				}
			}
			object result = null;
			// Numeric inputs are parsed and printed with the current culture, so a decimal-comma
			// culture expects "0,5" rather than "0.5".
			switch(lowerFunctionName)
			{
				case "sin"://Sinus
					result = Math.Sin(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture)).ToString() ;
					break;

				case "cos"://Cosinus
					result = Math.Cos(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture)).ToString();
					break;

				case "tan"://Tangeant
					result = Math.Tan(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture)).ToString();
					break;

				case "sec"://Sécantes
					// Division by a double gives infinity rather than an exception when the
					// denominator is zero, for example csc of 0.
					result = (1/Math.Cos(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture))).ToString();
					break;
				
				case "csc":
					result = (1/Math.Sin(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture))).ToString()	;
					break;

				case "cot":
					result = (1/Math.Tan(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture))).ToString();
					break;

				case "asin":// Paramètre Arcsin
					result = Math.Asin(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture)).ToString();
					break;

				case "acos"://Paramètre Arccos
					result = Math.Acos(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture)).ToString();
					break;

				case "atan":// Paramètre Arctan
					result = Math.Atan(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture)).ToString();
					break;

				case "sinh"://Sinus Hyperbolique
					result = Math.Sinh(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture)).ToString() ;
					break;

				case "cosh"://Cosinus Hyperbolique
					result = Math.Cosh(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture)).ToString();
					break;

				case "tanh"://Tangeant Hyperbolique
					result = Math.Tanh(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture)).ToString();
					break;

				case "abs":// Paramètre Valeur absolue
					result = Math.Abs(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture)).ToString();
					break;

				case "sqrt":// Paramètre Racine Carré
					result = Math.Sqrt(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture)).ToString();
					break;

				case "ceil":// Paramètre Plafond
					result = Math.Ceiling(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture)).ToString();
					break;

				case "floor":// Paramètre Plancher
					result = Math.Floor(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture)).ToString();
					break;

				case "exp":// Paramètre Exponentiel
					result = Math.Exp(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture)).ToString();
					break;

				case "log10":// Paramètre Logarythme à base 10
					result = Math.Log10(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture)).ToString();
					break;

				case "log": // Paramètre Logarythme
					// With two parameters the second one is the base: "8;2" gives 3.
					if (this.parameters.Length > 1)
					{//Avec base
						result = Math.Log(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture), Convert.ToDouble(this.parameters[1], CultureInfo.CurrentCulture)).ToString();
					}
					else
					{//Sans base
						result = Math.Log(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture)).ToString();
					}
					break;

				case "max": // Paramètre Maximum
					result = Math.Max(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture), Convert.ToDouble(this.parameters[1], CultureInfo.CurrentCulture)).ToString();
					break;

				case "min":// Paramètre Minimum
					result = Math.Min(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture), Convert.ToDouble(this.parameters[1], CultureInfo.CurrentCulture)).ToString();
					break;

				case "pow":// Paramètre Puissance
					result = Math.Pow(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture), Convert.ToDouble(this.parameters[1], CultureInfo.CurrentCulture)).ToString();
					break;

				case "round":
					// Math.Round rounds midpoints to even by default, so 2.5 gives 2. A digit
					// count outside 0 to 15 throws ArgumentOutOfRangeException.
					if (this.parameters.Length > 1)
					{//Avec décimales
						result = Math.Round(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture), Convert.ToInt32(this.parameters[1], CultureInfo.CurrentCulture)).ToString();
					}
					else
					{//Sans décimal
						result = Math.Round(Convert.ToDouble(this.parameters[0], CultureInfo.CurrentCulture)).ToString();
					}
					break;

				// The constants ignore any parameters.
				case "e":// Constante e
					result = Math.E.ToString();
					break;

				case "pi":// constante pi
					result = Math.PI.ToString();
					break;

				case "now":// Date et heure actuelles
					// Only some date outputs call ReplaceDivide here; the return-type switch at
					// the end may apply it as well.
					result = ReplaceDivide(DateTime.Now.ToString());
					break;

				case "today":// Date actuelle
					result = ReplaceDivide(DateTime.Today.ToShortDateString());
					break;
					
				case "year":
					result = DateTime.Now.Year.ToString();
					break;

				case "month":
					result = DateTime.Now.Month.ToString();
					break;

				case "day":
					result = DateTime.Now.Day.ToString();
					break;

				case "time":
					result = DateTime.Now.ToLongTimeString();
					break;

				case "hours":
					result = DateTime.Now.Hour.ToString();
					break;
				
				case "minutes":
					result = DateTime.Now.Minute.ToString();
					break;
					
				case "seconds":
					result = DateTime.Now.Second.ToString();
					break;
				
				// The case label must match this exact spelling for the function to be reached.
				case "miliseconds":
					result = DateTime.Now.Millisecond.ToString();
					break;

				case "dayofweek":	
					// Builds today's date at midnight and formats the weekday name in the current
					// culture.
					result = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day).ToString("dddd");
					break;

				case "dayofyear":
					result = DateTime.Now.DayOfYear.ToString();
					break;

				case "mindate":// Paramètre Date minimum
					result = ReplaceDivide(DateTime.MinValue.ToString());
					break;

				case "maxdate":// Paramètre Date Maximum
					result = ReplaceDivide(DateTime.MaxValue.ToString());
					break;

				case "monthname":// Paramètre Nom des mois
					// The month number is placed in the current year on day 1; a value outside 1
					// to 12 throws ArgumentOutOfRangeException.
					DateTime tmpDate3 = new DateTime(DateTime.Now.Year, Convert.ToInt32(this.parameters[0]), 1);
					result = tmpDate3.ToString("MMMM");
					break;

				case "dayname":// Paramètre Nom des jours
					// Expects parameters in the order year, month, day.
					DateTime tmpDate4 = new DateTime(Convert.ToInt32(this.parameters[0]), Convert.ToInt32(this.parameters[1]), Convert.ToInt32(this.parameters[2]));
					result = tmpDate4.ToString("dddd");
					break;

				case "fmtdate":
					// The date text has "¤" turned back into "/" before parsing; the second
					// parameter is a format string with its quotes stripped, such as "yyyy-MM".
					DateTime fmTDate = Convert.ToDateTime(this.ReplaceSpecialChar(this.parameters[0]));
					result = fmTDate.ToString(this.parameters[1].Replace("\"", string.Empty));
					break;

				case "adddays"://Ajouter jour
					// This and the following add* cases take either (date;amount), or a single
					// amount applied to the current time. The result is a DateTime object, turned
					// into text at the end of the method.
					if (this.parameters.Length > 1)
					{
						DateTime tmpDate6 = Convert.ToDateTime(this.ReplaceSpecialChar(this.parameters[0]));
						result = tmpDate6.AddDays(Convert.ToInt32(this.parameters[1]));
					}
					else
					{
						DateTime tmpDate6 = DateTime.Now;
						result = tmpDate6.AddDays(Convert.ToInt32(this.parameters[0]));
					}
					break;
				
				case "addmonths"://Ajouter mois
					if(this.parameters.Length>1)
					{
						DateTime tmpDate7 = Convert.ToDateTime(this.ReplaceSpecialChar(this.parameters[0]));
						result = tmpDate7.AddMonths(Convert.ToInt32(this.parameters[1]));
					}
					else
					{
						DateTime tmpDate7 = DateTime.Now;
						result = tmpDate7.AddMonths(Convert.ToInt32(this.parameters[0]));
					}
					break;

				case "addyears"://Ajouter an
					if (this.parameters.Length > 1)
					{
						DateTime tmpDate8 = Convert.ToDateTime(this.ReplaceSpecialChar(this.parameters[0]));
						result = tmpDate8.AddYears(Convert.ToInt32(this.parameters[1]));
					}
					else
					{
						DateTime tmpDate8 = DateTime.Now;
						result = tmpDate8.AddYears(Convert.ToInt32(this.parameters[0]));
					}
					break;

				case "addhours"://Ajouter heures
					if(this.parameters.Length>1)
					{
						DateTime tmpDate9 = Convert.ToDateTime(this.ReplaceSpecialChar(this.parameters[0]));
						result = tmpDate9.AddHours(Convert.ToInt32(this.parameters[1]));
					}
					else
					{
						DateTime tmpDate9 = DateTime.Now;
						result = tmpDate9.AddHours(Convert.ToInt32(this.parameters[0]));
					}
					break;

				case "addminutes"://Ajouter minutes
					if (this.parameters.Length > 1)
					{
						DateTime tmpDate10 = Convert.ToDateTime(this.ReplaceSpecialChar(this.parameters[0]));
						result = tmpDate10.AddMinutes(Convert.ToInt32(this.parameters[1]));
					}
					else
					{
						DateTime tmpDate10 = DateTime.Now;
						result = tmpDate10.AddMinutes(Convert.ToInt32(this.parameters[0]));
					}
					break;

				case "addseconds"://Ajouter secondes
					if(this.parameters.Length>1)
					{
						DateTime tmpDate11 = Convert.ToDateTime(this.ReplaceSpecialChar(this.parameters[0]));
						result = tmpDate11.AddSeconds(Convert.ToInt32(this.parameters[1]));
					}
					else
					{
						DateTime tmpDate11 = DateTime.Now;
						result = tmpDate11.AddSeconds(Convert.ToInt32(this.parameters[0]));
					}
					break;
					
					// Paramètre Vérifie si formule
				case "evaluate":
					// Re-resolves the single parameter as a formula through a fresh
					// FormulaComputor for the same scenario.
					computor = new FormulaComputor(scenarioName);
					result = computor.Resolve(this.parameters[0]);
					break;

				case "cdbl":// Paramètre double
					// The conversion cases strip double quotes first, so "\"42\"" parses as 42.
					result = Convert.ToDouble(this.parameters[0].Replace("\"", string.Empty), CultureInfo.CurrentCulture).ToString();
					break;

				case "cint": // Paramètre integer
					result = Convert.ToInt32(this.parameters[0].Replace("\"", string.Empty), CultureInfo.CurrentCulture).ToString();
					break;

				case "clong": // Paramètre long
					result = Convert.ToInt64(this.parameters[0].Replace("\"", string.Empty), CultureInfo.CurrentCulture).ToString();
					break;

				case "cuint":
					result = Convert.ToUInt32(this.parameters[0].Replace("\"", string.Empty), CultureInfo.CurrentCulture).ToString();
					break;

				case "culong":
					result = Convert.ToUInt64(this.parameters[0].Replace("\"", string.Empty), CultureInfo.CurrentCulture).ToString();
					break;

				case "cdatetime": // Paramètre Date / Heure
					DateTime tmpDate13 = Convert.ToDateTime(this.parameters[0].Replace("\"", string.Empty), CultureInfo.CurrentCulture);
					// Output uses "¤" in place of "/", like the ReplaceDivide cases.
					result = tmpDate13.ToString().Replace("/", "¤");
					break;

				case "coadate":// Formatage de la date
					DateTime tmpDate14 = Convert.ToDateTime(this.ReplaceSpecialChar(this.parameters[0]));
					// Produces the OLE Automation date as a double; "¤" in the input is restored
					// to "/" first.
					result = tmpDate14.ToOADate();
					break;

				case "cstr":// Paramètre String
					result = this.parameters[0].ToString();
					break;

				case "substring": // Récupère la sous-chaine correspondant à la formule substring
					string tmpStr16 = this.parameters[0].Replace("\"", string.Empty);
					// Takes start index and length; a range past the end throws
					// ArgumentOutOfRangeException.
					result = tmpStr16.Substring(Convert.ToInt32(this.parameters[1]), Convert.ToInt32(this.parameters[2]));
					break;

				case "left":// Récupère la sous-chaine correspondant à la formule Left
					string tmpStr17 = this.parameters[0].Replace("\"", string.Empty);
					// Returns the first n characters: "abcdef" with 2 gives "ab".
					result = tmpStr17.Substring(0, Convert.ToInt32(this.parameters[1]));
					break;

				case "right": // Récupère la sous-chaine correspondant à la formule Right
					string tmpStr18 = this.parameters[0].Replace("\"", string.Empty);
					// Returns the text from index n to its end: "abcdef" with 2 gives "cdef".
					result = tmpStr18.Substring(Convert.ToInt32(this.parameters[1]), tmpStr18.Length - Convert.ToInt32(this.parameters[1]));
					break;

				case "trim":// Récupère la sous-chaine sans espace de début et de fin correspondant à la formule Trim
					string tmpStr19 = this.parameters[0].Replace("\"", string.Empty);
					result = tmpStr19.Trim();
					break;

				case "ltrim":// Récupère la sous-chaine sans espace de début correspondant à la formule Ltrim
					string tmpStr20 = this.parameters[0].Replace("\"", string.Empty);
					// Only spaces are removed here, whereas trim above removes all leading and
					// trailing whitespace.
					result = tmpStr20.TrimStart(' ');
					break;

				case "rtrim":// Récupère la sous-chaine sans espace de fin correspondant à la formule Rtrim
					string tmpStr21 = this.parameters[0].Replace("\"", string.Empty);
					result = tmpStr21.TrimEnd(' ');
					break;

				case "chr":// Rechercher un caractère ASCII dans la table des caractères.
					System.Text.Encoding ascii = System.Text.Encoding.Default;
					// The number must fit a byte, 0 to 255, or Convert.ToByte throws
					// OverflowException; the character comes from the system default encoding.
					result = ascii.GetString(new byte[] { Convert.ToByte(this.parameters[0]) });
					break;

				case "ascii":// Récupère le code ASCII d'un caractère
					// Convert.ToChar needs exactly one character after the quotes are stripped;
					// "A" gives 65.
					result = Convert.ToInt32(Convert.ToChar(this.parameters[0].Replace("\"", string.Empty)));
					break;

				case "indexof":// Récupère l'index du character à la position du paramètre dans la formule
					string tmpStr24 = this.parameters[0].Replace("\"", string.Empty);
					string tmpStr25 = this.parameters[1].Replace("\"", string.Empty);
					// An optional third parameter is the start index; the result is -1 when the
					// text is not found.
					if (this.parameters.Length == 3)
					{
						result = tmpStr24.IndexOf(tmpStr25, Convert.ToInt32(this.parameters[2]));
					}
					else
					{
						result = tmpStr24.IndexOf(tmpStr25, 0);
					}
					break;

				case "ucase":// Retourne sous-chaine correspondant à la formule converti en MAJUSCULES
					string tmpStr26 = this.parameters[0].Replace("\"", string.Empty);
					result = tmpStr26.ToUpper();
					break;

				case "lcase":// Retourne sous-chaine correspondant à la formule converti en minuscules
					string tmpStr27 = this.parameters[0].Replace("\"", string.Empty);
					result = tmpStr27.ToLower();
					break;

				case "replace":// Retourne sous-chaine correspondant à la formule replacé
					string tmpStr28 = this.parameters[0].Replace("\"", string.Empty);
					string tmpSearchStr = this.parameters[1].Replace("\"", string.Empty);
					string tmpReplaceStr = this.parameters[2].Replace("\"", string.Empty);
					result = tmpStr28.Replace(tmpSearchStr, tmpReplaceStr);
					break;

				case "length":// Retourne la longueur de la chaine de caractère correspondant à la formule
					string tmpStr29 = this.parameters[0].Replace("\"", string.Empty);
					result = tmpStr29.Length;
					break;

				case "setvariable":
					Variable variable = new Variable();
					// Parameters are name, type and value; Enum.Parse is case-sensitive and throws
					// on an unknown type name.
					variable.Name = parameters[0];
					variable.Type = (PaseoCustomType) Enum.Parse(typeof(PaseoCustomType), parameters[1]);
					variable.Value = parameters[2];
					RegistryManager rm = new RegistryManager();
					// An existing read-only variable is left untouched and the result is false.
					// Otherwise the result is true when the registry write returns a non-null
					// value.
					if (rm.GetVariable(scenarioName, variable.Name) != null && rm.GetVariable(scenarioName, variable.Name).ReadOnly)
					{
						result = false;
					}
					else
					{
						if (rm.WriteVariableToRegistry(scenarioName, variable) != null)
						{
							result = true;
						}
						else
						{
							result = false;
						}
					}
					break;

				case "iif":
					// All three parameters are resolved before the choice, so both branches are
					// always evaluated.
					computor = new FormulaComputor(scenarioName);
					string result1 = computor.Resolve(parameters[0]);
					string result2 = computor.Resolve(parameters[1]);
					string result3 = computor.Resolve(parameters[2]);
					bool rslt;
					// A condition that does not parse as a boolean leaves result null, which makes
					// the method return the original function text.
					if (bool.TryParse(result1, out rslt))
					{	
						if (rslt)
						{
							result = result2;
						}
						else
						{
							result = result3;
						}
					}
					break;
			}

			// Text wraps the value in double quotes: abc becomes "abc", and a null value becomes
			// an empty quoted string. All and Date swap "/" for "¤". System and any other type
			// leave the value as it is.
			switch(signature.ReturnType)
			{
			    case PaseoCustomType.Text :
			        result = string.Format("\"{0}\"", result);
			        break;
			    case PaseoCustomType.All :
			    case PaseoCustomType.Date :
			        result = result == null ? null : ReplaceDivide(result.ToString());
			        break;
			    case PaseoCustomType.System:
			        break;
			}


			// A null result can come from iif with a non-boolean condition, or from a name that
			// has a context but no case in the switch.
			if(result != null)
			{
				return result.ToString();
			}
			else
			{
				return this.originalFunction;
			}		
		}

		#endregion

		#region Fonctions utilitaires

		/// <summary>
		/// Marks date separators: "a/b" becomes "a¤b". A null source throws NullReferenceException.
		/// </summary>
		public string ReplaceDivide(string source)
		{
			return source.Replace("/", "¤");
		}

		/// <summary>
		/// Reverses ReplaceDivide, turning "a¤b" back into "a/b" before a date is parsed.
		/// </summary>
		public string ReplaceSpecialChar(string source)
		{
			return source.Replace("¤", "/");
		}

		#endregion
	}
}
