/*
 * Evaluates the condition strings of one scenario and reads link structure out of them. A
 * condition is either a member or a chain of boolean literals. A member is an @variable@ compared
 * with a literal or with another variable. A chain joins literals with AND, OR, XOR or NOT.
 * Resolve chooses the path, looks variables up in RegistryManager under the scenario name, and
 * hands the values to a comparer for their type. The constructor compiles both parsers from the
 * pattern properties, and every lookup, substitution and ReverseAnalysis call uses the scenario
 * name fixed there.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.RegistryOps;
using Mitanor.MelnoRen.Exceptions;

namespace Mitanor.MelnoRen.ToolBox
{
	/// <summary>
	/// Flags telling which typed named group of the right actor captured text in a member match;
	/// EvaluateSimpleExpression sets them, then uses them to pick a comparison or the type named in
	/// a mismatch exception.
	/// </summary>
	internal struct ExtractedType
	{
		public bool boolean;
		public bool numeric;
		public bool system;
		public bool text;
		public bool date;
	}

	public class SyntaxAnalyzer
	{
		#region Patterns...
		/// <summary>
		/// Matches a single character, so '!' alone stands for not-equal and there is no &lt;= or
		/// &gt;=; surrounding whitespace is absorbed.
		/// </summary>
		private const string OPERATORS_COMPARISON = @"\s*(?<ComparisonOperator>[=!<>])\s*";
		/// <summary>
		/// Spelled letter by letter so AND, and and And all match; the whitespace around the
		/// operator becomes part of the match, which matters when EvaluateComplexExpression
		/// replaces the matched text.
		/// </summary>
		private const string OPERATORS_LOGICAL = @"\s*(?<LogicalOperator>[Aa][Nn][Dd]|[Nn][Oo][Tt]|[Xx][Oo][Rr]|[Oo][Rr])\s*";
		/// <summary>
		/// A variable reference is a name between two @ signs; VarName holds the name without them.
		/// </summary>
		private const string PATTERN_VARIABLE = @"@(?<VarName>[\w\s-\.\+]+)@";
		private const string PATTERN_TREATMENT = @"@(?<TreatmentName>[\w\s-]+)";
		/// <summary>
		/// Optional sign, optional integer part, at most one ',' or '.' separator, then at least
		/// one digit, so -3,5 and .5 match but 5. does not.
		/// </summary>
		private const string PATTERN_NUMBER = @"(?<Number>[-+]?[0-9]*[,\.]?[0-9]+)";
		private const string PATTERN_BOOL = @"(?<Boolean>[Tt][Rr][Uu][Ee]|[Ff][Aa][Ll][Ss][Ee])";
		/// <summary>
		/// Fallback for any literal made of word characters, spaces and the listed punctuation; it
		/// is tried last in RightActorPattern.
		/// </summary>
		private const string PATTERN_TEXT = @"(?<Text>[\w\s\\:\.%$,;*\?()@/]+)";
		/// <summary>
		/// The six accepted system state words, in any letter case; CompareEmunerations later
		/// parses them as PaseoStatus names.
		/// </summary>
		private const string PATTERN_SYSTEM = @"(?<System>[Ss][Tt][Aa][Nn][Dd][Bb][Yy]|[Rr][Uu][Nn][Nn][Ii][Nn][Gg]|[Cc][Oo][Mm][Pp][Ll][Ee][Tt][Ee]|[Ee][Rr][Rr][Oo][Rr]|[Dd][Ii][Ss][Aa][Bb][Ll][Ee]|[Ww][Aa][Ii][Tt][Ii][Nn][Gg])";
		private const string PATTERN_DATE_SEPARATOR = @"[-/.]";
		private const string PATTERN_YEAR = @"((19|20)\d\d)";
		private const string PATTERN_MONTH = @"(0[1-9]|1[012])";
		private const string PATTERN_DAY = @"(0[1-9]|[12][0-9]|3[01])";
		private const string PATTERN_TIME = @"(([01]\d|2[0-3]):[0-5]\d:[0-5]\d)?";

		/// <summary>
		/// Link patterns read by ReverseAnalysis: each captures the treatment name that precedes
		/// .Status@ or .HasResult@ in a parenthesised test; the composite ones repeat the
		/// TreatmentName group, so a match of them holds two captures.
		/// </summary>
		private const string PATTERN_SUCCESS_LINK = @"\(@(?<TreatmentName>[\w\s-]+).[Ss]tatus@\s*=\s*[Cc]omplete\)";
		private const string PATTERN_ERROR_LINK = @"\(@(?<TreatmentName>[\w\s-]+).[Ss]tatus@\s*=\s*[Ee]rror\)";
		private const string PATTERN_FINISH_LINK = @"\(\(@(?<TreatmentName>[\w\s-]+).[Ss]tatus@\s*=\s*[Cc]omplete\)\s*[Oo][Rr]\s*\(@(?<TreatmentName>[\w\s-]+).[Ss]tatus@\s*=\s*[Ee]rror\)\)";
		private const string PATTERN_HASRESULT_TRUE = @"\(@(?<TreatmentName>[\w\s-]+).[Hh]asResult@\s*=\s*[Tt]rue\)";
		private const string PATTERN_HASRESULT_FALSE = @"\(@(?<TreatmentName>[\w\s-]+).[Hh]asResult@\s*=\s*[Ff]alse\)";
		private const string PATTERN_TRIGGER_LINK = @"\(\(@(?<TreatmentName>[\w\s-]+).[Ss]tatus@\s*=\s*[Cc]omplete\)\s*[Aa][Nn][Dd]\s*\(@(?<TreatmentName>[\w\s-]+).[Hh]asResult@\s*=\s*[Tt]rue\)";
		private const string PATTERN_UNTRIGGER_LINK = @"\(\(@(?<TreatmentName>[\w\s-]+).[Ss]tatus@\s*=\s*[Cc]omplete\)\s*[Aa][Nn][Dd]\s*\(@(?<TreatmentName>[\w\s-]+).[Hh]asResult@\s*=\s*[Ff]alse\)";
		#endregion

		#region Attributs...
		private string scenarioName; // le nom du scénario dans lequel a lieu la condition
		/// <summary>
		/// Compiled from ComputePattern, whose Member group lets EvaluateComplexExpression replace
		/// each reduced pair.
		/// </summary>
		private Regex expressionParser;	// Le parser pour les expression composites
		private Regex memberParser; // Le parser pour les conditions membres
		#endregion

		#region Propertys...
		public string ScenarioName
		{
			get { return scenarioName; }
		}

		/// <summary>
		/// The left side is always a variable reference, captured whole together with its @ signs.
		/// </summary>
		public string LeftActorPattern
		{
			get
			{
				return string.Format("(?<LeftActor>{0})", PATTERN_VARIABLE);
			}
		}

		public string RightActorPattern
		{
			get
			{
				// Alternatives are tried in order, and because MemberPattern ends with $ a later
				// one wins only when an earlier one cannot reach the end: for @x@ = truex the
				// Boolean branch takes true, fails at x, and Text takes truex.
				return string.Format("(?<RightActor>{0}|{1}|{2}|{3}|{4}|{5})", PaseoRegexObjects.GetDateTimeRegularExp(), PATTERN_BOOL, PATTERN_NUMBER, PATTERN_SYSTEM, PATTERN_VARIABLE, PATTERN_TEXT) /* remarque: la date doit être en premier car elle peut contenir des caractères texte. */ ;
			}
		}

		public string MemberPattern
		{
			get
			{
				// Anchored only at the end, so text before the left variable does not stop a
				// match; Member spans the left actor, the operator and the right actor.
				return string.Format("(?<Member>{0}{1}{2})$", LeftActorPattern, OPERATORS_COMPARISON, RightActorPattern);
			}
		}

		public string ExpressionPattern
		{
			get
			{
				// Literal, logical operator, literal, with no anchors and no Member group; it is
				// used only in the form tests of isValidExpression and Resolve.
				return string.Format("{0}{1}{2}", PATTERN_BOOL, OPERATORS_LOGICAL, PATTERN_BOOL);
			}
		}

		public string ComputePattern
		{
			get
			{
				// Same shape as ExpressionPattern plus a Member group naming the whole pair, which
				// EvaluateComplexExpression replaces by its result.
				return string.Format("(?<Member>{0}{1}{2})", PATTERN_BOOL, OPERATORS_LOGICAL, PATTERN_BOOL);
			}
		}
		#endregion

		#region Constructors...
		public SyntaxAnalyzer( string scenarioName )
		{
			this.scenarioName = scenarioName;
			// The properties rebuild their strings on every read, so both parsers are compiled
			// once here and reused for each evaluation.
			expressionParser = new Regex( ComputePattern );
			memberParser = new Regex( MemberPattern );
		}
		#endregion


		#region API Methods...
		/// <summary>
		/// Détermine si l'expression est déterministe.
		/// </summary>
		/// <param name="expression">L'expression.</param>
		/// <returns>true si l'expression est déterministe; false dans le cas contraire.</returns>
		public bool isValidExpression( string expression )
		{
			if(expression != null)
			{
				// The compound form is tested before the member form, the same order Resolve uses.
				if(RegExpTools.RegexEvaluate( ExpressionPattern, expression ))
					return true;
				if(RegExpTools.RegexEvaluate( MemberPattern, expression ))
					return true;
				return false;
			}
			return false;
		}

		/// <summary>
		/// Evalue l'expression.
		/// </summary>
		/// <param name="expression">L'expression.</param>
		/// <returns>true si l'expression est évaluée a vrai; false dans le cas contraire.</returns>
		public bool Resolve( string expression )
		{
			// An expression that fits the compound form is evaluated as compound even if it also
			// fits the member form; if it fits neither, InvalidExpressionException is thrown.
			if(RegExpTools.RegexEvaluate( ExpressionPattern, expression ))
			{
				return EvaluateComplexExpression( expression );
			}
			else if(RegExpTools.RegexEvaluate( MemberPattern, expression ))
			{
				return EvaluateSimpleExpression( expression );
			}
			else throw new InvalidExpressionException( expression );
		}

		/// <summary>
		/// Evalue un membre.
		/// </summary>
		/// <param name="expression">Une condition dont la cohérence a été vérifiée au préalable par rapport a un member pattern.</param>
		/// <returns>true si le member est évalué a vrai; false dans le cas contraire.</returns>
		private bool EvaluateSimpleExpression( string expression )
		{
			if(expression != null)
			{
				#region Extraction des opérateurs et de leur type...
				// All flags start false so that a group absent from the match leaves its flag
				// unset.
				ExtractedType extractedTypes;
				extractedTypes.boolean = false;
				extractedTypes.numeric = false;
				extractedTypes.system = false;
				extractedTypes.text = false;
				extractedTypes.date = false;

				// Callers reach here after a MemberPattern test; a match that still fails throws
				// InvalidExpressionException below.
				Match m = memberParser.Match( expression );
				if(m.Success)
				{
					Group memberField = m.Groups["Member"];
					Group leftActor = m.Groups["LeftActor"];
					Group comparisonActor = m.Groups["ComparisonOperator"];
					Group rightActor = m.Groups["RightActor"];

					// Groups[name] for a group that took no part in the match has Length 0, so
					// each flag records whether that typed branch of the right actor captured
					// text.
					Group valBool = m.Groups["Boolean"];
					if(valBool.Length > 0)
						extractedTypes.boolean = true;
					Group valDate = m.Groups["Date"];
					if(valDate.Length > 0)
						extractedTypes.date = true;
					Group valNumber = m.Groups["Number"];
					if(valNumber.Length > 0)
						extractedTypes.numeric = true;
					Group valSystem = m.Groups["System"];
					if(valSystem.Length > 0)
						extractedTypes.system = true;
					Group valText = m.Groups["Text"];
					if(valText.Length > 0)
						extractedTypes.text = true;

					// Only the first capture of each group is used; the left capture keeps its @
					// signs, which GetVariable strips.
					Capture leftActorValue = leftActor.Captures[0];
					Capture comparisonActorValue = comparisonActor.Captures[0];
					Capture rightActorValue = rightActor.Captures[0];

					// An undeclared left variable stops evaluation with MissingVariableException
					// before the right side is looked at.
					Variable leftVar = GetVariable( leftActorValue.ToString() );
					if(leftVar == null) throw new MissingVariableException( scenarioName, leftActorValue.ToString() );

					#endregion

					#region Interprétation de l'acteur de droite dans le cas d'une variable...
					// Si l'acteur de droite opérande a une valeur de variable...
					if(RegExpTools.RegexEvaluate( PATTERN_VARIABLE, rightActorValue.ToString() ))
					{
						// On récupere l'objet sysarel "Variable" associé a cet acteur...
						Variable rightVar = GetVariable( rightActorValue.ToString() );

						//... On contrôle la validité de l'acteur variable en tant qu'acteur de droite opérande avec l'acteur de gauche opérande...
						if(rightVar == null) throw new MissingVariableException( scenarioName, rightActorValue.ToString() );
						// Two variables must share a type, except when the left one is Date: it
						// accepts a right variable of any type and compares both raw values as
						// numbers.
						if(leftVar.Type != rightVar.Type)
						{
							if(leftVar.Type != PaseoCustomType.Date)	// Cas particulier...
								throw new VariableTypeMismatchException( leftVar, rightVar );
						}

						// The left variable's type picks the comparer; any type not listed falls
						// through to the final return false.
						switch(leftVar.Type)
						{
							case PaseoCustomType.Boolean: return CompareBooleans( leftVar.GetStringValue(), comparisonActorValue.ToString(), rightVar.GetStringValue() );
							case PaseoCustomType.Date: return CompareNumbers( leftVar.Value, comparisonActorValue.ToString(), rightVar.Value );
							case PaseoCustomType.Numeric: return CompareNumbers( leftVar.GetStringValue(), comparisonActorValue.ToString(), rightVar.GetStringValue() );
							case PaseoCustomType.System: return CompareEmunerations( leftVar.GetStringValue(), comparisonActorValue.ToString(), rightVar.GetStringValue() );
							case PaseoCustomType.Text:
							case PaseoCustomType.Password: return CompareTexts( leftVar.GetStringValue(), comparisonActorValue.ToString(), rightVar.GetStringValue() );

							default: break;
						}
					}
					#endregion

					#region Interprétation de l'acteur de droite dans le cas d'une valeur numérique non bornée...
					// si l'acteur de droite opérande a une valeur de boolean, date, text, numeric ou system...
					else
					{
						// A literal right side must have won the typed branch matching the left
						// variable's type; otherwise the first other flag found, in the order
						// written for that case, names the type in the mismatch exception, and
						// with no flag set the case breaks and the method returns false.
						switch(leftVar.Type)
						{
							case PaseoCustomType.Boolean:
								if(extractedTypes.boolean)
									return CompareBooleans( leftVar.GetStringValue(), comparisonActorValue.ToString(), valBool.Captures[0].ToString() );
								else if(extractedTypes.numeric)
									throw new VariableTypeMismatchException( leftVar, "Numeric" );
								else if(extractedTypes.system)
									throw new VariableTypeMismatchException( leftVar, "System" );
								else if(extractedTypes.text)
									throw new VariableTypeMismatchException( leftVar, "Text" );
								else if(extractedTypes.date)
									throw new VariableTypeMismatchException( leftVar, "Date" );
								break;
							case PaseoCustomType.Date:
								if(extractedTypes.date)
								{
									// The literal is read with DateTime.Parse and turned into an
									// OLE Automation date, a day count held as a double in which
									// noon adds 0.5, then compared as a decimal with the
									// variable's string value.
									DateTime parsedDate = DateTime.Parse( valNumber.Captures[0].ToString() );
									return CompareNumbers( leftVar.GetStringValue(), comparisonActorValue.ToString(), parsedDate.ToOADate().ToString() );
								}
								else if(extractedTypes.text)
									throw new VariableTypeMismatchException( leftVar, "Text" );
								else if(extractedTypes.system)
									throw new VariableTypeMismatchException( leftVar, "System" );
								else if(extractedTypes.boolean)
									throw new VariableTypeMismatchException( leftVar, "Boolean" );
								else if(extractedTypes.date)
									throw new VariableTypeMismatchException( leftVar, "Numeric" );
								break;
							case PaseoCustomType.Numeric:
								if(extractedTypes.numeric)
									return CompareNumbers( leftVar.GetStringValue(), comparisonActorValue.ToString(), valNumber.Captures[0].ToString() );
								else if(extractedTypes.text)
									throw new VariableTypeMismatchException( leftVar, "Text" );
								else if(extractedTypes.system)
									throw new VariableTypeMismatchException( leftVar, "System" );
								else if(extractedTypes.boolean)
									throw new VariableTypeMismatchException( leftVar, "Boolean" );
								else if(extractedTypes.date)
									throw new VariableTypeMismatchException( leftVar, "Date" );
								break;
							case PaseoCustomType.System:
								if(extractedTypes.system)
									return CompareEmunerations( leftVar.GetStringValue(), comparisonActorValue.ToString(), valSystem.Captures[0].ToString() );
								else if(extractedTypes.numeric)
									throw new VariableTypeMismatchException( leftVar, "Numeric" );
								else if(extractedTypes.text)
									throw new VariableTypeMismatchException( leftVar, "Text" );
								else if(extractedTypes.boolean)
									throw new VariableTypeMismatchException( leftVar, "Boolean" );
								else if(extractedTypes.date)
									throw new VariableTypeMismatchException( leftVar, "Date" );
								break;
							case PaseoCustomType.Text:
							case PaseoCustomType.Password:
								// Text and Password accept any literal because the whole right
								// actor text is compared, so a numeric literal such as 12 is
								// compared as the string 12.
								return CompareTexts( leftVar.GetStringValue(), comparisonActorValue.ToString(), rightActorValue.ToString() );
							default:
								break;
						}
					}
					#endregion
				}
				else
				{
					throw new InvalidExpressionException( expression );
				}
			}
			// Reached for a null expression and for any type or flag combination that no branch
			// above returns from.
			return false;
		}

		#endregion

		#region Private Methods...
		#region Comparisons...
		/// <summary>
		/// Compare deux chaines de caractères.
		/// </summary>
		/// <param name="leftMember">le membre de gauche.</param>
		/// <param name="_operator">L'opérateur de comparaison.</param>
		/// <param name="rightMember">Le membre de droite.</param>
		private bool CompareTexts( string leftMember, string _operator, string rightMember )
		{
			int comparisonResult = 0;
			// '=' and '!' use ordinal string equality, while '<' and '>' use String.CompareTo,
			// which is culture-sensitive; "apple" < "banana" gives true.
			switch(_operator)
			{
				case "=": return (leftMember == rightMember);
				case "!": return (leftMember != rightMember);
				case "<": comparisonResult = leftMember.CompareTo( rightMember );
					if(comparisonResult < 0) return true;
					else return false;
				case ">": comparisonResult = leftMember.CompareTo( rightMember );
					if(comparisonResult > 0) return true;
					else return false;
				default: 
					break;
			}
			// The comparison pattern admits only the four handled characters, so this is reached
			// only when a caller passes some other operator.
			throw new InvalidOperatorException( _operator, "Text" );
		}

		/// <summary>
		/// Compare deux énumérations.
		/// </summary>
		/// <param name="leftMember">le membre de gauche.</param>
		/// <param name="_operator">L'opérateur de comparaison.</param>
		/// <param name="rightMember">Le membre de droite.</param>
		private bool CompareEmunerations( string leftMember, string _operator, string rightMember )
		{
			// Both sides must be names of PaseoStatus, matched case-insensitively. Any other
			// value makes Enum.Parse throw. The < and > comparisons follow the underlying enum
			// values.
			PaseoStatus myEnum = (PaseoStatus)Enum.Parse( typeof( PaseoStatus ), leftMember, true );
			PaseoStatus valEnum = (PaseoStatus)Enum.Parse( typeof( PaseoStatus ), rightMember, true );
			switch(_operator)
			{
				case "=": return (myEnum == valEnum);
				case "!": return (myEnum != valEnum);
				case "<": return (myEnum < valEnum);
				case ">": return (myEnum > valEnum);
			}
			throw new InvalidOperatorException( _operator, "System" );
		}

		/// <summary>
		/// Compare deux nombres.
		/// </summary>
		/// <param name="leftMember">le membre de gauche.</param>
		/// <param name="_operator">L'opérateur de comparaison.</param>
		/// <param name="rightMember">Le membre de droite.</param>
		private bool CompareNumbers( string leftMember, string _operator, string rightMember )
		{
			// Convert.ToDecimal parses with the current culture, so whether ',' or '.' works as
			// the decimal separator depends on it even though the number pattern accepts both;
			// unparsable text throws FormatException.
			decimal leftNumber = Convert.ToDecimal( leftMember );
			decimal rightNumber = Convert.ToDecimal( rightMember );
			switch(_operator)
			{
				case "=": return (leftNumber == rightNumber);
				case "!": return (leftNumber != rightNumber);
				case ">": return (leftNumber > rightNumber);
				case "<": return (leftNumber < rightNumber);
			}
			throw new InvalidOperatorException( _operator, "Number" );
		}

		/// <summary>
		/// Methode interne qui permet la comparaison de deux boolean.
		/// </summary>
		/// <param name="leftMember">le membre de gauche.</param>
		/// <param name="_operator">L'opérateur de comparaison.</param>
		/// <param name="rightMember">Le membre de droite.</param>
		private bool CompareBooleans( string leftMember, string _operator, string rightMember )
		{
			// Convert.ToBoolean accepts True or False in any case, with surrounding whitespace,
			// and turns a null string into false; any other text throws FormatException.
			bool leftBool = Convert.ToBoolean( leftMember );
			bool rightBool = Convert.ToBoolean( rightMember );
			switch(_operator)
			{
				case "=": return (leftBool == rightBool);
				case "!": return (leftBool != rightBool);
				case "<": throw new InvalidOperatorException( _operator, "Bool" );
				case ">": throw new InvalidOperatorException( _operator, "Bool" );
			}
			// Reached only for an operator outside the four characters the comparison pattern
			// admits.
			return false;
		}
		#endregion

		/// <summary>
		/// Vérifie l'action composite entre deux membres de types boolean.
		/// </summary>
		/// <param name="leftMember">le membre de gauche.</param>
		/// <param name="_operator">L'opérateur.</param>
		/// <param name="rightMember">Le membre de droite.</param>
		/// <returns>le résultat de la vérification.</returns>
		private bool ComputeFormula( string leftMember, string _operator, string rightMember )
		{
			// Both literals are parsed the same way as in CompareBooleans, so text other than true
			// or false throws FormatException.
			bool leftBool = Convert.ToBoolean( leftMember );
			bool rightBool = Convert.ToBoolean( rightMember );
			// The operator is upper-cased because the logical pattern accepts any letter case.
			switch(_operator.ToUpper())
			{
				case "AND":
					if(leftBool) return rightBool;
					else return false;
				case "OR":
					if(leftBool) return true;
					else return rightBool;
				case "XOR":
					return (leftBool ^ rightBool);
				case "NOT":
					// NOT is true when the operands differ: true NOT false gives true, true NOT
					// true gives false.
					return (leftBool == !rightBool);
			}
			throw new InvalidOperatorException( _operator, "Bool" );
		}
		#endregion

		#region Analyse par valeur réelle...
		/// <summary>
		/// Renvoie l'expression avec les variables évaluées et remplacées par leur valeur.
		/// </summary>
		/// <param name="expression">L'expression.</param>
		public string ReplaceVariables( string expression )
		{
			// A new RegistryManager is created on each call; every lookup uses the scenario name.
			RegistryManager registryOperator = new RegistryManager();
			Regex regPattern = new Regex( PATTERN_VARIABLE );
			if(expression != null)
			{
				Match m = regPattern.Match( expression );
				string result = expression;
				// Matches are walked over the original expression while replacements go into
				// result, so a substituted value that itself looks like @name@ is not expanded
				// again.
				while(m.Success)
				{
					Group formulaContent = m.Groups[0];
					Group varNode = m.Groups["VarName"];
					Capture varValue = varNode.Captures[0];
					string varName = varValue.ToString();
					Variable varExpected = registryOperator.GetVariable( scenarioName, varName );
					if(varExpected != null)
					{
						Capture operand = formulaContent.Captures[0];
						// Replace swaps every occurrence of this reference at once: @n@ + @n@
						// becomes 3 + 3 if n's ToString gives 3, and later matches of the same
						// name find nothing left to replace.
						result = result.Replace( operand.ToString(), varExpected.ToString() );
						m = m.NextMatch();
					}
					else
					{
						// An undeclared name is left in the text unchanged.
						m = m.NextMatch();
						continue;
					}
				}
				return result;
			}
			else throw new ApplicationException( "Le moteur d'expression régulière a reçu une entrée nulle a analyser. Cela provient probablement d'une erreur XML." );
		}

		/// <summary>
		/// Retourne la variable dont le nom est spécifié en partant de "scenarioName"
		/// </summary>
		/// <param name="variableName">Le nom de la variable.</param>
		public Variable GetVariable( string variableName )
		{
			RegistryManager registryOperator = new RegistryManager();
			// Every @ is removed, so the name may be passed with or without its delimiters;
			// callers treat a null result as an undeclared variable.
			return registryOperator.GetVariable( scenarioName, variableName.Replace( "@", string.Empty ) );
		}

		/// <summary>
		/// Récupère les variables système...
		/// </summary>
		/// <param name="expression">L'expression.</param>
		public VariableCollection GetSystemVariables( string expression )
		{
			// Only distinct names are looked up, in order of first appearance, and variables of
			// any type other than System are dropped.
			VariableCollection variables = new VariableCollection();
			ArrayList listOfVariables = FindVariables( expression );
			foreach(string item in listOfVariables)
			{
				Variable newVariable = GetVariable( item );
				if(newVariable.Type == PaseoCustomType.System)
					variables.Add( newVariable );
			}
			return variables;
		}

		/// <summary>
		/// Retourne dans une arraylist toutes les variables trouvées au sein de l'expression passée.
		/// </summary>
		/// <param name="expression">L'expression.</param>
		public ArrayList FindVariables( string expression )
		{
			ArrayList foundVarList = new ArrayList();
			Regex regVariables = new Regex( PATTERN_VARIABLE );
			if(expression != null)
			{
				Match m;
				for(m = regVariables.Match( expression );
					m.Success;
					m = m.NextMatch())
				{
					// Contains keeps duplicates out while first-appearance order is kept; names
					// are stored without their @ signs.
					if(!foundVarList.Contains( m.Groups["VarName"].Value ))
						foundVarList.Add( m.Groups["VarName"].Value );
				}
				return foundVarList;
			}
			else throw new ApplicationException( "Le moteur d'expression régulière a reçu une entrée nulle a analyser. Cela provient probablement d'une erreur XML." );
		}

		/// <summary>
		/// Détermine si l'expression passée contient des variables non déclarées.
		/// </summary>
		/// <param name="expression">L'expression.</param>
		public void ContainsValidVariables( string expression )
		{
			// Returns normally only when every referenced name resolves; the first unknown name
			// raises MissingVariableException.
			ArrayList foundVarList = this.FindVariables( expression );
			foreach(string item in foundVarList)
			{
				Variable unknownVar = this.GetVariable( item );
				if(unknownVar == null) throw new MissingVariableException( scenarioName, item );
			}
		}
		#endregion

		#region Private Methods...
		#region Méthodes d'évaluations complexes...
		private bool EvaluateComplexExpression( string expression )
		{
			if(expression != null)
			{
				// Reduces one pair at a time, left to right, matching again from the start of the
				// updated string after each step, with no operator precedence: "true OR false AND
				// false" becomes "true AND false", then "false".
				Match m = expressionParser.Match( expression );
				string result = expression;
				while(m.Success)
				{
					Group operand = m.Groups["Member"];

					Group leftOperand = m.Groups["Boolean"];
					Group logicalOperator = m.Groups["LogicalOperator"];

					Capture leftValue = leftOperand.Captures[0];
					// Because the pattern names Boolean twice, both literals are captures of the
					// same group, the left one first.
					Capture rightValue = leftOperand.Captures[1];

					// Replace changes every occurrence of the matched pair, not only the first, so
					// identical pairs elsewhere are reduced in the same step.
					result = result.Replace( operand.ToString(), ComputeFormula(
						leftValue.ToString(),
						logicalOperator.Captures[0].ToString(),
						rightValue.ToString() ).ToString() );

					m = expressionParser.Match( result );
				}
				// When no pair remains the string must be a single literal; anything else left
				// over makes Convert.ToBoolean throw FormatException.
				return Convert.ToBoolean( result.Trim().ToLower() );
			}
			else
			{
				throw new InvalidExpressionException( expression );
			}
		}
		#endregion

		#region Méthodes d'analyse d'arbre de flux...
		/// <summary>
		/// Effectue une analyse topologique de l'arbre comportemental...
		/// </summary>
		public Hashtable ReverseAnalysis( string formula )
		{
			// Every referenced variable must exist before any link is read.
			ContainsValidVariables( formula );

			// Only the numbers of '(' and ')' are compared, not how they nest, so ")(" passes this
			// check.
			Regex openBracketPattern = new Regex( @"\(", RegexOptions.Multiline );
			MatchCollection matches = openBracketPattern.Matches( formula );
			int openBracketNumber = matches.Count;

			Regex closeBracketPattern = new Regex( @"\)", RegexOptions.Multiline );
			matches = closeBracketPattern.Matches( formula );
			int closeBracketNumber = matches.Count;

			if(openBracketNumber != closeBracketNumber)
				throw new BracketNumberException( openBracketNumber, closeBracketNumber );

			// Keyed by treatment name, with one LinkDescriptor per name; ut2 is a working copy
			// from which each recognised link is cut out.
			Hashtable ut2Links = new Hashtable();
			string ut2 = formula;

			// The two-test forms are consumed before the single ones; otherwise their inner
			// (@X.Status@ = Complete) parts would also be read as separate success or error links.
			Regex finishPattern = new Regex( PATTERN_FINISH_LINK, RegexOptions.Multiline );
			Match m = finishPattern.Match( ut2 );
			while(m.Success)
			{
				ExtractLink( m, LinkModelType.Finish, ref ut2Links );
				// The matched text is removed wherever it occurs and the search restarts from the
				// beginning; each pass shortens ut2, so the loop ends.
				ut2 = ut2.Replace( m.ToString(), string.Empty );
				m = finishPattern.Match( ut2 );
			}

			Regex triggerPattern = new Regex( PATTERN_TRIGGER_LINK, RegexOptions.Multiline );
			m = triggerPattern.Match( ut2 );
			while(m.Success)
			{
				ExtractLink( m, LinkModelType.Trigger, ref ut2Links );
				ut2 = ut2.Replace( m.ToString(), string.Empty );
				m = triggerPattern.Match( ut2 );
			}

			Regex untriggerPattern = new Regex( PATTERN_UNTRIGGER_LINK, RegexOptions.Multiline );
			m = untriggerPattern.Match( ut2 );
			while(m.Success)
			{
				ExtractLink( m, LinkModelType.UnTrigger, ref ut2Links );
				ut2 = ut2.Replace( m.ToString(), string.Empty );
				m = untriggerPattern.Match( ut2 );
			}

			Regex successPattern = new Regex( PATTERN_SUCCESS_LINK, RegexOptions.Multiline );
			m = successPattern.Match( ut2 );
			while(m.Success)
			{
				ExtractLink( m, LinkModelType.Success, ref ut2Links );
				ut2 = ut2.Replace( m.ToString(), string.Empty );
				m = successPattern.Match( ut2 );
			}

			Regex errorPattern = new Regex( PATTERN_ERROR_LINK, RegexOptions.Multiline );
			m = errorPattern.Match( ut2 );
			while(m.Success)
			{
				ExtractLink( m, LinkModelType.Error, ref ut2Links );
				ut2 = ut2.Replace( m.ToString(), string.Empty );
				m = errorPattern.Match( ut2 );
			}
			return ut2Links;
		}

		internal void ExtractLink( Match m, LinkModelType type, ref Hashtable results )
		{
			// Composite patterns capture two names; only the first is used as the link's origin
			// and as its key.
			Group treatmentName = m.Groups["TreatmentName"];
			Capture origin = treatmentName.Captures[0];
			LinkDescriptor ld = new LinkDescriptor( type, origin.ToString() );
			// A name met a second time is not added again; instead the code sets Model to Unknown
			// on the descriptor read back from the table.
			if(results.ContainsKey( origin.ToString() ))
			{
				ld = (LinkDescriptor)results[origin.ToString()];
				ld.Model = LinkModelType.Unknown;
				ld.Origin = origin.ToString();
			}
			else
				results.Add( origin.ToString(), ld );
		}
		#endregion
		#endregion
	}
}
