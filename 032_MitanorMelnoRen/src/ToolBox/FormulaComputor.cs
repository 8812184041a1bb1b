using System;
using System.Text.RegularExpressions;
using System.Collections;

using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.RegistryOps;
using Mitanor.MelnoRen.Exceptions;

namespace Mitanor.MelnoRen.ToolBox
{
	/// <summary>
	/// FormulaComputor, Reçoit une expression sous forme de chaîne de caractères, et retourner le résultat du calcul
	/// </summary>
	public class FormulaComputor
	{
		private string scenarioName;
		private DateTime startDate;
		private PaseoRegexObjects regexEngine;

		#region ScenarioName
		/// <summary>
		/// Le nom du scénario
		/// </summary>
		public string ScenarioName
		{
			get{return scenarioName;}
			set{scenarioName = value;} 
		}
		#endregion

		/// <summary>
		/// Constructeur standard instanciant le nom du scénario
		/// </summary>
		/// <param name="scenarioName">Le nom du scénario</param>
		public FormulaComputor(string scenarioName)
		{
			this.scenarioName = scenarioName;
			regexEngine = new PaseoRegexObjects();
		}

		/// <summary>
		/// Permet de résoudre la formule d'la conditionqui est passée en paramètre.
		/// </summary>
		/// <param name="condition">La condition a résoudre</param>
		/// <returns>Le résultat de la condition</returns>
		public string Resolve(Condition condition)
		{
			return Resolve(condition.Formula, false);
		}

		/// <summary>
		/// Permet de résoudre l'expression supposée numérique qui est passée en paramètre.
		/// </summary>
		/// <param name="expression">L'expression a résoudre</param>
		/// <returns>Le résultat numérique de l'expression</returns>
		public string Resolve(string expression)
		{
			return Resolve(expression, false);
		}

		/// <summary>
		/// Permet de résoudre l'expression supposée numérique qui est passée en paramètre.
		/// </summary>
		/// <param name="expression">L'expression a résoudre</param>
		/// <param name="isRecursedExpression">Permet de définir si l'expression passée en paramètre provient d'un appel récursif ou pas</param>
		/// <returns>Le résultat numérique de l'expression</returns>
		private string Resolve(string expression, bool isRecursedExpression)
		{
			// An empty formula counts as a condition that always holds, so the lowercase "true" is
			// returned and it parses with Convert.ToBoolean.
			if(expression == string.Empty)
			{
				return bool.TrueString.ToLower();
			}

			bool hasBeenTreated = false;
			string returnedExpression = expression.Clone().ToString();

			#region Remplacement des variables
			// Variables are replaced only at the top level, because recursive calls receive text
			// whose variables were already replaced.
			if(!isRecursedExpression)
			{
				returnedExpression = ReplaceVariables(expression);

				if(regexEngine.Date.IsMatch(returnedExpression))
				{
					//Problème d'affichage de dates en retour de calcul, on
					// remplace le "/" (interprété operateur) par un '¤'
					Match match = regexEngine.Date.Match(returnedExpression);
					// Each search restarts after the rewritten date, so a date that is already
					// marked is not matched again.
					while(match.Success)
					{
						string date = match.ToString().Replace("/", "¤"); 
						returnedExpression = returnedExpression.Replace(match.ToString(), date);
						match = regexEngine.Date.Match(returnedExpression, match.Index + match.Length);
					}

				}
			}
			#endregion

			#region Résolution des fonctions
			Match functionMatch = regexEngine.Functions.Match(returnedExpression);
			// Functions are rewritten before brackets, so a function's own brackets are never
			// taken as plain grouping.
			while(functionMatch.Success)
			{
				Function newFunction = new Function(functionMatch);

				// When parameters hold another function, only the parameters are resolved first,
				// and the outer function runs on a later pass.
				if(regexEngine.Functions.IsMatch(newFunction.OriginalParameters))
				{
					returnedExpression = returnedExpression.Replace(
						newFunction.OriginalParameters, 
						Resolve(newFunction.OriginalParameters, true));
				}
				else
				{
					returnedExpression = returnedExpression.Replace(functionMatch.ToString(), newFunction.Execute(scenarioName));
				}

				// The search restarts from the start of the string, because each replacement
				// shifts the text.
				functionMatch = regexEngine.Functions.Match(returnedExpression);
			}
			#endregion

			#region Résolution Des Parenthèses
			// Resolving the deepest pair first means each inner result is plain by the time its
			// outer pair is reached.
			Match bracketMatch = regexEngine.DeepestBracketPair.Match(returnedExpression);
			while(bracketMatch.Success)
			{
				returnedExpression = returnedExpression.Replace(
					bracketMatch.ToString(), 
					Resolve(bracketMatch.Groups["Content"].Value, true));

				bracketMatch = regexEngine.DeepestBracketPair.Match(returnedExpression);
			}
			#endregion

			#region résolution des éléments de base                            
			int operatorLength = 0;
			operatorLength = PaseoRegexObjects.Operators.Length;
				
			// The order of Expressions follows Operators, so this index order sets operator
			// precedence.
			for(int currentRegex = 0 ; currentRegex < operatorLength ; currentRegex++)
			{
				Regex operationRegex = regexEngine.Expressions[currentRegex];
				Match operationMatch = operationRegex.Match(returnedExpression);

				while(operationMatch.Success)
				{
					hasBeenTreated = true;
					Expression newExpression = new Expression(operationMatch);
					// Only the matched text is rewritten, at its own position.
					returnedExpression = returnedExpression.Remove(operationMatch.Index, operationMatch.Length).Insert(operationMatch.Index, newExpression.ComputedValue.ToString());
					operationMatch = operationRegex.Match(returnedExpression);
				}
			}
			#endregion

			// A date marker is turned back into "/" only if no operator ran, so a lone date is
			// returned readable.
			if(!hasBeenTreated && returnedExpression.Contains("¤"))
			{
				returnedExpression = returnedExpression.Replace("¤", "/");	
			}

			return returnedExpression;
		}

		/// <summary>
		/// Replaces each stored variable in the expression with its value and throws
		/// MissingVariableException on the first unknown name. Null input throws
		/// ApplicationException.
		/// </summary>
		public string ReplaceVariables(string expression)
		{
			RegistryManager reggieMan = new RegistryManager();

			if(expression != null)
			{
				string newString = expression; 
				Match varMatch = regexEngine.PaseoVariable.Match(expression);

				//Problème d'affichage de dates en retour de calcul, on
				// remplace le "/" (interprété operateur) par un '¤'

				int offset = 0;
				while(varMatch.Success)
				{
					Group fullNameGroup = varMatch.Groups[0];
					Group nameGroup = varMatch.Groups["VarName"];

					Capture nameCapture = nameGroup.Captures[0];
					string varName = nameCapture.ToString();

					Variable currentVariable = reggieMan.GetVariable(ScenarioName, varName);
					if(currentVariable != null)
					{
						Capture currentCapture = fullNameGroup.Captures[0];
						switch(currentVariable.Type)
						{
							case PaseoCustomType.Text:
								// Text values are put in double quotes so that the operator rules
								// treat them as a single literal.
								newString = ReplaceCapture(newString, currentCapture, string.Format("\"{0}\"", currentVariable.GetStringValue()), ref offset);
								break;
							case PaseoCustomType.Date:
								newString = ReplaceCapture(newString, currentCapture, 
									currentVariable.GetStringValue().Replace("/", "¤"), ref offset);
								break;
							case PaseoCustomType.Numeric:
							case PaseoCustomType.Boolean:
							case PaseoCustomType.Password:
							case PaseoCustomType.System:
								newString = ReplaceCapture(newString, currentCapture, currentVariable.GetStringValue(), ref offset);
								break;
						}

						// The next match is taken from the original input, because newString no
						// longer keeps the same positions.
						varMatch = varMatch.NextMatch();
					}
					else
					{
						throw new MissingVariableException(ScenarioName, varName);
					}
				}
				return newString;
			}
			else
			{
				throw new ApplicationException("Le moteur d'expression régulière a reçu une entrée nulle a analyser. Cela provient probablement d'une erreur XML.");
			}
		}

		/// <summary>
		/// Cette méthode permet de récupérer la liste des variables contenue dans l'expression passée en paramètre
		/// </summary>
		/// <param name="expression">L'expression à étudier</param>
		/// <returns>Une collection de chaîne de caractère de type ArrayList</returns>
		public ArrayList FindVariables(string expression)
		{
			// Each name is listed once, in order of first appearance. For "@a+@b+@a" the list
			// holds two entries.
			ArrayList matchCollection = new ArrayList();

			if(expression != null)
			{
				Match varMatch = regexEngine.PaseoVariable.Match(expression);
				while(varMatch.Success)
				{
					if(!matchCollection.Contains(varMatch.Groups["VarName"].Value))
					{
						matchCollection.Add(varMatch.Groups["VarName"].Value);
					}

					varMatch = varMatch.NextMatch();
				}
				return matchCollection;
			}
			else
			{
				throw new ApplicationException("Le moteur d'expression régulière a reçu une entrée nulle a analyser. Cela provient probablement d'une erreur XML.");
			}
		}

		/// <summary>
		/// Permet de récupérer la variable du scénario courant dont le nom est passé en paramètre
		/// </summary>
		/// <param name="variableName">Le nom de la variable a retrouver</param>
		/// <returns>La variable</returns>
		public Variable GetVariable(string variableName)
		{
			RegistryManager reggieMan = new RegistryManager();
			// The "@" marker is removed so that both "@x" and "x" find the same registry entry.
			return reggieMan.GetVariable(scenarioName, variableName.Replace("@", string.Empty));
		}

		/// <summary>
		/// Cette méthode permet de vérifier que l'expression passée en paramètre contient des variables référencées dans la base de registre
		/// </summary>
		/// <param name="expression">L'expression a analyser</param>
		public void ContainsValidVariables(string expression)
		{
			// Throws on the first name the registry does not know. When all names are found it
			// returns without a value.
			ArrayList variables = FindVariables(expression);

			foreach(string varName in variables)
			{
				Variable relatedVariable = GetVariable(varName);
				if(relatedVariable == null)
				{
					throw new MissingVariableException(scenarioName, varName);
				}
			}
		}

		/// <summary>Permet de traiter une expression pour en extraire les vues porteuses de lien</summary>
		/// <param name="formula">L'expression à étudier</param>
		/// <returns>Un hastable contenant les liens trouvés</returns>
		public Hashtable ReverseAnalysis(string formula)
		{
			// Unknown variables and unbalanced brackets are both rejected before any links are
			// read.
			ContainsValidVariables(formula);

			Regex openingRegex = new Regex(@"\(");
			MatchCollection matches = openingRegex.Matches(formula);
			int nbOpenings = matches.Count;

			Regex closingRegex = new Regex(@"\)");
			matches = closingRegex.Matches(formula);
			int nbClosings = matches.Count;

			// Only the counts are compared, so ")(" passes this check.
			if(nbOpenings != nbClosings)
			{
				throw new BracketNumberException(nbOpenings, nbClosings);
			}

			Hashtable results = new Hashtable();
			// Each found link is removed from the working copy so that a later link pattern does
			// not match the same text again.
			string toAnalyse = formula;
			Match linkMatch = PaseoRegexObjects.LinkFinish.Match(toAnalyse);
			while(linkMatch.Success)
			{
				ExtractLink(linkMatch, LinkModelType.Finish, ref results);
				toAnalyse = toAnalyse.Replace(linkMatch.ToString(), string.Empty);
				linkMatch = PaseoRegexObjects.LinkFinish.Match(toAnalyse);
			}
			linkMatch = PaseoRegexObjects.LinkTrigger.Match(toAnalyse);
			while(linkMatch.Success)
			{
				ExtractLink(linkMatch, LinkModelType.Trigger, ref results);
				toAnalyse = toAnalyse.Replace(linkMatch.ToString(), string.Empty);
				linkMatch = PaseoRegexObjects.LinkTrigger.Match(toAnalyse);
			}
			linkMatch = PaseoRegexObjects.LinkUnTrigger.Match(toAnalyse);
			while(linkMatch.Success)
			{
				ExtractLink(linkMatch, LinkModelType.UnTrigger, ref results);
				toAnalyse = toAnalyse.Replace(linkMatch.ToString(), string.Empty);
				linkMatch = PaseoRegexObjects.LinkUnTrigger.Match(toAnalyse);
			}
			linkMatch = PaseoRegexObjects.LinkSuccess.Match(toAnalyse);
			while(linkMatch.Success)
			{
				ExtractLink(linkMatch, LinkModelType.Success, ref results);
				toAnalyse = toAnalyse.Replace(linkMatch.ToString(), string.Empty);
				linkMatch = PaseoRegexObjects.LinkSuccess.Match(toAnalyse);
			}
			linkMatch = PaseoRegexObjects.LinkError.Match(toAnalyse);
			while(linkMatch.Success)
			{
				ExtractLink(linkMatch, LinkModelType.Error, ref results);
				toAnalyse = toAnalyse.Replace(linkMatch.ToString(), string.Empty);
				linkMatch = PaseoRegexObjects.LinkError.Match(toAnalyse);
			}
			return results;
		}

		private static string ReplaceCapture(string text, Capture capture, string value, ref int offset)
		{
			int start = capture.Index + offset;
			string result = text.Substring(0, start) + value + text.Substring(start + capture.Length);
			offset += value.Length - capture.Length;
			return result;
		}

		private void ExtractLink(Match m, LinkModelType type, ref Hashtable results)
		{
			Group treatmentGroup = m.Groups["TreatmentName"];
			Capture capture = treatmentGroup.Captures[0];
			LinkDescriptor newDescriptor = new LinkDescriptor(type, capture.ToString());

			// When a step is named by more than one link, its single entry is turned into Unknown
			// instead of being added again.
			if(results.ContainsKey(capture.ToString()))
			{
				newDescriptor = (LinkDescriptor)results[capture.ToString()];
				newDescriptor.Model = LinkModelType.Unknown;
				newDescriptor.Origin = capture.ToString();
			}
			else
			{
				results.Add(capture.ToString(), newDescriptor);
			}
		}

		/// <summary>Vérifie si une formule est valide en vérifiant son résultat en booléen</summary>
		/// <param name="condition">La condition à tester</param>
		/// <returns>True si la condition est valide</returns>
		public bool IsValidFormula(Condition condition)
		{
			// Any exception, whether from resolving or from the boolean conversion, is reported as
			// an invalid formula.
			try
			{
				// The formula is valid only if it resolves to text that Convert.ToBoolean accepts,
				// such as "true" or "false".
				bool result = Convert.ToBoolean(Resolve(condition.Formula));
				return true;
			}
			catch
			{
				return false;
			}
		}
	}
}
