using System.Collections;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

using Mitanor.MelnoRen.RegistryOps;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.ToolBox
{
  /// <summary>
  /// Gère l'analyse d'expressions mathématiques (arithmétique et logique booléenne).
  /// </summary>
  internal class MathStringParser
  {
    #region Constants
    // Constantes pour les calculs de date
    private const double OA_YEAR = 365;
    private const double OA_MONTH = 30;
    private const double OA_DAY = 1;
    // Constantes pour les tests de syntaxe
    private const string ALIAS_TEXT = "TEST";
    private const string ALIAS_BOOL = "true";
    private const string ALIAS_NUMBER = "0.0";
    private const string ALIAS_DATE = "@TEST@";
    // Les patterns d'expression régulière
    private const string PATTERN_TEXT = "([\\w\\s]+)";
    /// <summary>
    /// An optional sign, then digits with at most one "," or "." separator. For example, "-3,5" and
    /// ".5" both match.
    /// </summary>
    private const string PATTERN_NUMBER = @"([-+]?[0-9]*[,\.]?[0-9]+)";
    private const string PATTERN_BOOL = "([Tt][Rr][Uu][Ee]|[Ff][Aa][Ll][Ss][Ee])";
    private const string PATTERN_NUMBER_DATE = @"(\d+[\.,]?\d*)";
    // Le pattern pour les variables
    private const string PATTERN_VARIABLE = "(@(?<VarName>[\\w\\s]+)@)";
    /// <summary>
    /// This pattern includes "@", so in Text mode a member containing a variable token can also be
    /// taken as plain text.
    /// </summary>
    private const string PATTERN_SPECIAL_TEXT = "([\\w\\s\\\\:\\.%$,;#*\\?!()@/]+)";
    // Les patterns qui gèrent les opérations mathematiques que peut traiter le parser
    private const string PATTERN_NUMERIC_OPERATOR = @"\s*(?<Operator>[\-\+/*])\s*";
    private const string PATTERN_TEXT_OPERATOR = @"\s*(?<Operator>[\-\+])\s*";
    private const string PATTERN_BOOL_OPERATOR = @"\s*(?<Operator>&&|\|\|)\s*";

    // Mes Patterns (dd/mm/yyyy hh:mm:ss); day, month and hour may have one digit, and the time an AM/PM mark
    private const string PATTERN_DATE_SEPARATOR = @"[-/.]";
    private const string PATTERN_YEAR = @"((19|20)\d\d)";
    private const string PATTERN_MONTH = @"(0?[1-9]|1[012])";
    private const string PATTERN_DAY = @"(0?[1-9]|[12][0-9]|3[01])";
    private const string PATTERN_TIME = @"(([01]?\d|2[0-3]):[0-5]\d:[0-5]\d(\s*[AaPp][Mm])?)?";
    private const string PATTERN_FUNC_NOW = "[Nn]ow\\(\\)";
    /// <summary>
    /// The argument width limits the shift per call. For example, Year allows up to 99, Day up to
    /// 999 and Second up to 9999, unless the argument comes from a variable.
    /// </summary>
    private const string PATTERN_FUNC_YEAR = @"[Yy]ear\(((\d{1,2})|(@(?<VarName>[\w\s]+)@))\)";
    private const string PATTERN_FUNC_MONTH = @"[Mm]onth\(((\d{1,2})|(@(?<VarName>[\w\s]+)@))\)";
    private const string PATTERN_FUNC_DAY = @"[Dd]ay\(((\d{1,3})|(@(?<VarName>[\w\s]+)@))\)";
    private const string PATTERN_FUNC_HOUR = @"[Hh]our\(((\d{1,3})|(@(?<VarName>[\w\s]+)@))\)";
    private const string PATTERN_FUNC_MINUTE = @"[Mm]inute\(((\d{1,3})|(@(?<VarName>[\w\s]+)@))\)";
    private const string PATTERN_FUNC_SECOND = @"[Ss]econd\(((\d{1,4})|(@(?<VarName>[\w\s]+)@))\)";

    #endregion
    private string scenarioName;

    public string ScenarioName { get { return scenarioName; } }

    public MathStringParser(string scenarioName)
    {
        this.scenarioName = scenarioName;
    }
    #region Méthode Resolve
    /// <summary>
    /// Calcule une expresssion.
    /// </summary>
    /// <param name="expression">L'expression à calculer</param>
    /// <param name="expressionType">Le type de l'expression à calculer</param>
    /// <returns>Le résultat de l'évaluation</returns>
    public string Resolve(string expression, PaseoCustomType expressionType)
    {
        string returnValue = expression;
        // Pour commencer, on vérifie s'il y a une fonction Now() dans l'expression
        Regex nowRegExp = new Regex(PATTERN_FUNC_NOW);
        // Only the first match is looked up, but Replace then substitutes every identical
        // occurrence of that text. Now() is replaced before the variables so the date pattern sees
        // a concrete date.
        Match match = nowRegExp.Match(expression);
        if (match.Success)
        {
            // DateTime.ToString() uses the current culture, which is why GetDateTimeRegularExp
            // picks the field order from the same culture.
            returnValue = returnValue.Replace(match.Groups[0].Value, System.DateTime.Now.ToString());
        }
        // Ensuite, on calcule les variables
        string computedVariables = ComputeVariables(returnValue);
        return Evaluate(computedVariables, expressionType);
    }
    #endregion
    #region Méthode ComputeVariables
    /// <summary>
    /// Renvoie le résultat du calcul des variables présentes
    /// dans l'expression passée en paramètre.
    /// </summary>
    /// <param name="expression">L'expression contenant la variable à évaluer</param>
    /// <returns>Le résultat de l'expression après évaluation des variables</returns>
    public string ComputeVariables(string expression)
    {
        RegistryManager registryManager = new RegistryManager();
        Regex variableRegularExpression = new Regex(PATTERN_VARIABLE);
        if (expression != null)
        {
            // On commence par remplacer les variables par leur valeur

            Match match = variableRegularExpression.Match(expression);
            while (match.Success)
            {
                Group overallMatch = match.Groups[0];
                Group variableName = match.Groups["VarName"];
                Capture varName = variableName.Captures[0];
                string varNameStr = varName.ToString();

                // A variable unknown to the registry is left in the text as @name@ and the search
                // moves to the next one.
                Variable var = registryManager.GetVariable(scenarioName, varNameStr);
                if (var != null)
                {
                    Capture fullMatch = overallMatch.Captures[0];
                    // Every occurrence of the same variable is replaced at once. The match objects
                    // come from the original string, so later NextMatch calls still walk the
                    // positions of the unmodified input.
                    expression = expression.Replace(fullMatch.ToString(), var.ToString()); // on remplace la variable par sa valeur

                    match = match.NextMatch(); // on passe à la variable suivante s'il en reste une
                }
                else // On n'a pas la variable, on passe à la suivante s'il en reste une
                {
                    match = match.NextMatch();
                }
            }
            return expression;
        }
        else
            throw new System.ApplicationException("Le moteur d'expression régulière a reçu une entrée nulle a analyser. Cela provient probablement d'une erreur XML.");
    }
    #endregion
    #region Méthode FindVariables
    /// <summary>
    /// Renvoie la liste des variables qui composent l'expression.
    /// </summary>
    /// <param name="expression">L'expression devant être analysée</param>
    /// <returns>La liste des variables trouvées dans l'expression</returns>
    public ArrayList FindVariables(string expression)
    {
        ArrayList list = new ArrayList();
        Regex variableRegularExpression = new Regex(PATTERN_VARIABLE);
        if (expression != null)
        {
            Match match = variableRegularExpression.Match(expression);
            while (match.Success)
            {
                // Duplicates are kept, so a variable used twice appears twice in the list.
                list.Add(match.Groups["VarName"].Value);
                match = match.NextMatch();
            }
            return list;
        }
        else
            throw new System.ApplicationException("Le moteur d'expression régulière a reçu une entrée nulle a analyser. Cela provient probablement d'une erreur XML.");
    }
    #endregion

    #region Méthode Evaluate
    /// <summary>
    /// Evalue une expression du type donné.
    /// </summary>
    /// <param name="expression">L'expression à calculer</param>
    /// <returns>Le résultat de l'évaluation</returns>
    private string Evaluate(string expression, PaseoCustomType type)
    {
        // Setup the schema pattern.
        Regex parser = SetupParser(type);
        if (expression != null)
        {
            string strIn = expression;
            // Parse and evaluate all matches.
            Match match = parser.Match(strIn);
            // Each pass needs LeftMember, Operator and RightMember captures, which every pattern
            // built by SetupParser defines.
            while (match.Success)
            {
                Group overallMatch = match.Groups[0];
                Group leftMember = match.Groups["LeftMember"];
                Group op = match.Groups["Operator"];
                Group rightMember = match.Groups["RightMember"];
                Capture left = leftMember.Captures[0];
                Capture _operator = op.Captures[0];
                Capture right = rightMember.Captures[0];
                string strResult = "";

                switch (type)
                {
                    case PaseoCustomType.Text:
                        strResult = ComputeStringOperations(left.ToString(), _operator.ToString(), right.ToString());
                        break;
                    case PaseoCustomType.Numeric:
                        strResult = ComputeNumberOperations(left.ToString(), _operator.ToString(), right.ToString());
                        break;
                    case PaseoCustomType.Boolean:
                        strResult = ComputeBooleanOperations(left.ToString(), _operator.ToString(), right.ToString());
                        break;
                    case PaseoCustomType.Date:
                        strResult = ComputeDateOperations(left.ToString(), _operator.ToString(), right.ToString());
                        break;
                    case PaseoCustomType.Password:
                        strResult = ComputeStringOperations(left.ToString(), _operator.ToString(), right.ToString());
                        break;
                    default:
                        strResult = ComputeStringOperations(left.ToString(), _operator.ToString(), right.ToString());
                        break;
                }
                // Only the leading pair is swapped for its result, so an identical pair later in
                // the expression is left for a later step.
                expression = expression.Remove(overallMatch.Index, overallMatch.Length).Insert(overallMatch.Index, strResult);
                // The patterns are anchored with ^, so each pass re-matches from the start and
                // reduces strictly left to right with no operator precedence. For example "2 + 3 *
                // 4" becomes "5 * 4", then "20". The loop ends when the leading pair no longer
                // matches, and any unreduced tail is returned as is.
                match = parser.Match(expression);
            }
            return expression;
        }
        else
            return "";

    }
    #endregion

    #region Méthode SetupParser
    /// <summary>
    /// Création du pattern (schéma de syntaxe) du parser.
    /// </summary>
    /// <param name="type">Le type de l'expression (i.e le type de donnée qu'elle manipule)</param>
    /// <returns>Une instance de type Regex</returns>
    private Regex SetupParser(PaseoCustomType type)
    {
        Regex parser = new Regex(string.Empty);
        string strPattern = "";
        switch (type)
        {
            case PaseoCustomType.Text:
                strPattern = string.Format("^(?<LeftMember>{0}|{1}){2}(?<RightMember>{0}|{1})",
                         PATTERN_SPECIAL_TEXT,
                         PATTERN_VARIABLE,
                         PATTERN_TEXT_OPERATOR);
                parser = new Regex(strPattern);
                break;
            case PaseoCustomType.Numeric:
                strPattern = string.Format("^(?<LeftMember>{0}|{1}){2}(?<RightMember>{0}|{1})",
                         PATTERN_NUMBER,
                         PATTERN_VARIABLE,
                         PATTERN_NUMERIC_OPERATOR);
                parser = new Regex(strPattern);
                break;
            case PaseoCustomType.Boolean:
                strPattern = string.Format("^(?<LeftMember>{0}|{1}){2}(?<RightMember>{0}|{1})",
                         PATTERN_BOOL,
                         PATTERN_VARIABLE,
                         PATTERN_BOOL_OPERATOR);
                parser = new Regex(strPattern);
                break;
            case PaseoCustomType.Date:
                // A date can only be shifted by one of the unit functions or a variable. A date
                // minus another date is not a form this pattern accepts.
                strPattern = string.Format("^(?<LeftMember>({0}|{1}|{2})){3}(?<RightMember>{1}|{4}|{5}|{6}|{7}|{8}|{9})",
                          GetDateTimeRegularExp(),
                          PATTERN_VARIABLE,
                          PATTERN_FUNC_NOW,
                          PATTERN_TEXT_OPERATOR,
                          PATTERN_FUNC_YEAR,
                          PATTERN_FUNC_MONTH,
                          PATTERN_FUNC_DAY,
                          PATTERN_FUNC_HOUR,
                          PATTERN_FUNC_MINUTE,
                          PATTERN_FUNC_SECOND);
                parser = new Regex(strPattern);
                break;
            default:
                strPattern = string.Format("^(?<LeftMember>{0}|{1}){2}(?<RightMember>{0}|{1})",
                         PATTERN_SPECIAL_TEXT,
                         PATTERN_VARIABLE,
                         PATTERN_TEXT_OPERATOR);
                parser = new Regex(strPattern);
                break;
        }
        return parser;
    }
    #endregion
    #region Méthode GetDateTimeRegularExp - NOUVEAU
    private string GetDateTimeRegularExp()
    {
        // On récupère le format de date
        string shortDatePattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        // The field order of the date regex must match the order in which DateTime.Now.ToString()
        // and DateTime.Parse read dates for the current culture.
        string strPattern = shortDatePattern;
        switch (strPattern)
        {
            case "dd/MM/yyyy":
            case "dd/MM/yy":
            case "dd-MM-yyyy":
            case "dd-MM-yy":
            case "dd.MM.yyyy":
            case "dd.MM.yy":
                // Year accepts only four digits from 1900 to 2099, even for cultures whose short
                // pattern uses "yy". The time part is optional.
                return string.Format("({0}{1}{2}{1}{3}\\s*{4})", PATTERN_DAY, PATTERN_DATE_SEPARATOR, PATTERN_MONTH, PATTERN_YEAR, PATTERN_TIME);
            case "MM/dd/yyyy":
            case "M/d/yyyy":
            case "MM-dd-yyyy":
            case "MM.dd.yyyy":
                return string.Format("({0}{1}{2}{1}{3}\\s*{4})", PATTERN_MONTH, PATTERN_DATE_SEPARATOR, PATTERN_DAY, PATTERN_YEAR, PATTERN_TIME);
            case "yyyy/MM/dd":
            case "yyyy-MM-dd":
            case "yyyy.MM.dd":
            case "yyyy/M/d":
            case "yyyy-M-d":
                return string.Format("({0}{1}{2}{1}{3}\\s*{4})", PATTERN_YEAR, PATTERN_DATE_SEPARATOR, PATTERN_MONTH, PATTERN_DAY, PATTERN_TIME);
            // Any unlisted culture pattern falls back to day-month-year order.
            default:
                return string.Format("({0}{1}{2}{1}{3}\\s*{4})", PATTERN_DAY, PATTERN_DATE_SEPARATOR, PATTERN_MONTH, PATTERN_YEAR, PATTERN_TIME);
        }
    }
    #endregion

    #region Méthode GetTestExpression
    /// <summary>
    /// Renvoie une expression de test dépandant du type passé en paramètre.
    /// </summary>
    /// <param name="type">Le type de l'expression pour laquelle on souhaite tester la syntaxe</param>
    /// <returns>Une chaîne représentant une expression pour le type</returns>
    private string GetTestExpression(PaseoCustomType type)
    {
        switch (type)
        {
            case PaseoCustomType.Text:
                return ALIAS_TEXT;
            case PaseoCustomType.Date:
                return ALIAS_DATE;
            case PaseoCustomType.Numeric:
                return ALIAS_NUMBER;
            case PaseoCustomType.Boolean:
                return ALIAS_BOOL;
            default:
                return ALIAS_TEXT;
        }
    }
    #endregion
    #region Méthode GetTestOperator
    /// <summary>
    /// Renvoie l'opérateur à utiliser dépandant du type passé en paramètre.
    /// </summary>
    /// <param name="type">Le type de l'expression pour laquelle on souhaite tester la syntaxe</param>
    /// <returns>Une chaîne représentant l'opérateur à utiliser</returns>
    private string GetTestOperator(PaseoCustomType type)
    {
        switch (type)
        {
            case PaseoCustomType.Text:
                return "+";
            case PaseoCustomType.Date:
                return "+";
            case PaseoCustomType.Numeric:
                return "+";
            case PaseoCustomType.Boolean:
                return "&&";
            default:
                return "+";
        }
    }
    #endregion

    #region Méthode IsValidExpression
    /// <summary>
    /// Indique si une expression est valide. 
    /// </summary>
    /// <param name="expression">L'expression donc on souhaite tester la validité</param>
    /// <param name="type">Le type de l'expression à tester</param>
    /// <returns>True si l'expression est valide, false sinon</returns>
    public bool IsValidExpression(string expression, PaseoCustomType type)
    {
        Regex parser = SetupParser(type);
        // Null or empty input is reported as invalid instead of throwing, unlike ComputeVariables.
        if (expression != null && expression != string.Empty)
        {
            string strIn;
            // On détermine une expression de test en fonction du type de l'expression passée en paramètre
            if (type == PaseoCustomType.Date)
                strIn = string.Format("{0} {1} {2}", expression, GetTestOperator(type), GetTestExpression(type));
            else
                strIn = string.Format("{0} {1} {2}", GetTestExpression(type), GetTestOperator(type), expression);

            // Parse and evaluate all matches.
            Match match = parser.Match(strIn);
            while (match.Success)
            {
                Group group = match.Groups[0];
                // Sauvegardons le match.
                string strOut = group.Captures[0].ToString();
                // Réévaluer l'entrée
                strIn = strIn.Replace(strOut, GetTestExpression(type));
                // Each match is replaced by the alias rather than computed, so only syntax is
                // checked and no variable or number is evaluated.
                match = parser.Match(strIn);
            }
            // Supprimons les espaces en début
            strIn = strIn.TrimStart(new char[] { });
            // Si l'equation résultante est égale à l'expression de test, l'expression est valide
            return (strIn.Equals(GetTestExpression(type)));
        }
        else
            return false;
    }
    #endregion

    #region Méthode ComputeStringOperations
    /// <summary>
    /// Calcule une opération logique sur les chaînes de caractères.
    /// </summary>
    /// <param name="leftMember">Le membre gauche de l'opération</param>
    /// <param name="_operator">L'opérateur</param>
    /// <param name="rightMember">Le membre droit de l'opération</param>
    /// <returns>Le résultat de l'opération</returns>
    private string ComputeStringOperations(string leftMember, string _operator, string rightMember)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(leftMember);
        switch (_operator)
        {
            case "+":
                sb.Append(rightMember);
                break;
            case "-":
                // "-" removes every occurrence of the right member from the left. For example,
                // "abcab" - "ab" gives "c", and a member not found leaves the left unchanged.
                sb.Replace(rightMember, string.Empty);
                break;
        }
        return sb.ToString();
    }
    #endregion
    #region Méthode ComputeNumberOperations
    /// <summary>
    /// Calcule une opération arithmétique.
    /// </summary>
    /// <param name="leftMember">Le membre gauche de l'opération</param>
    /// <param name="_operator">L'opérateur</param>
    /// <param name="rightMember">Le membre droit de l'opération</param>
    /// <returns>Le résultat de l'opération</returns>
    private string ComputeNumberOperations(string leftMember, string _operator, string rightMember)
    {
        // Convert.ToDecimal parses with the current culture, so whether "," or "." is read as the
        // decimal mark depends on the machine, even though PATTERN_NUMBER accepts both.
        decimal left = System.Convert.ToDecimal(leftMember);
        decimal right = System.Convert.ToDecimal(rightMember);
        decimal dcmResult = 0;
        switch (_operator)
        {
            case "+":
                dcmResult = left + right;
                break;
            case "-":
                dcmResult = left - right;
                break;
            case "/":
                // Dividing by zero returns the left operand unchanged instead of throwing. For
                // example, "8 / 0" gives "8".
                if (right != 0)
                    dcmResult = left / right;
                else
                    dcmResult = left;
                break;
            case "*":
                dcmResult = left * right;
                break;
        }
        // The result is written with the current culture, so it can be parsed again on the next
        // pass of Evaluate.
        return dcmResult.ToString();
    }
    #endregion
    #region Méthode ComputeBooleanOperations
    /// <summary>
    /// Calcule une opération logique booléenne.
    /// </summary>
    /// <param name="leftMember">Le membre gauche de l'opération</param>
    /// <param name="_operator">L'opérateur</param>
    /// <param name="rightMember">Le membre droit de l'opération</param>
    /// <returns>Le résultat de l'opération</returns>
    private string ComputeBooleanOperations(string leftMember, string _operator, string rightMember)
    {
        // Convert.ToBoolean accepts "true" or "false" in any letter case. Both operands are
        // converted before the operator is applied, and the result is written as "True" or
        // "False".
        bool left = System.Convert.ToBoolean(leftMember);
        bool right = System.Convert.ToBoolean(rightMember);
        bool boolResult = false;
        switch (_operator)
        {
            case "&&":
                boolResult = left ? right : false;
                break;
            case "||":
                boolResult = left ? true : right;
                break;
        }
        return boolResult.ToString();
    }
    #endregion
    #region Méthode ComputeDateOperations
    /// <summary>
    /// Calcule une opération mathématique sur les dates.
    /// </summary>
    /// <param name="leftMember">Le membre gauche de l'opération</param>
    /// <param name="_operator">L'opérateur</param>
    /// <param name="rightMember">
    /// Le membre droit de l'opération, il peut comporter une ou plusieurs variables.
    /// </param>
    /// <returns>Le résultat de l'opération</returns>
    private string ComputeDateOperations(string leftMember, string _operator, string rightMember)
    {
        System.DateTime left = System.DateTime.Parse(leftMember);
        int factor = 0;
        // This value is returned unchanged when the right member matches none of the functions.
        System.DateTime result = System.DateTime.Now;

        // The parser only offers "+" or "-" for dates. For any other operator the factor stays at
        // 0 and the date is not shifted.
        switch (_operator)
        {
            case "+":
                factor = 1;
                break;
            case "-":
                factor = -1;
                break;
        }
        if (RegExpTools.RegexEvaluate(PATTERN_FUNC_YEAR, rightMember))
        {
            // function is Year()
            int nbYear = ExtractParamFromFunction(PATTERN_FUNC_YEAR, rightMember);
            // AddYears and AddMonths clamp to the last valid day of the month. For example, 31/01
            // + Month(1) gives 28/02 or 29/02.
            result = left.AddYears(nbYear * factor);
        }
        else if (RegExpTools.RegexEvaluate(PATTERN_FUNC_MONTH, rightMember))
        {
            // function is Month()
            int nbMonth = ExtractParamFromFunction(PATTERN_FUNC_MONTH, rightMember);
            result = left.AddMonths(nbMonth * factor);
        }
        else if (RegExpTools.RegexEvaluate(PATTERN_FUNC_DAY, rightMember))
        {
            // function is Day()
            int nbDay = ExtractParamFromFunction(PATTERN_FUNC_DAY, rightMember);
            result = left.AddDays(nbDay * factor);
        }
        else if (RegExpTools.RegexEvaluate(PATTERN_FUNC_HOUR, rightMember))
        {
            // function is Hour()
            int nbHour = ExtractParamFromFunction(PATTERN_FUNC_HOUR, rightMember);
            result = left.AddHours(nbHour * factor);
        }
        else if (RegExpTools.RegexEvaluate(PATTERN_FUNC_MINUTE, rightMember))
        {
            // function is Minute()
            int nbMinute = ExtractParamFromFunction(PATTERN_FUNC_MINUTE, rightMember);
            result = left.AddMinutes(nbMinute * factor);
        }
        else if (RegExpTools.RegexEvaluate(PATTERN_FUNC_SECOND, rightMember))
        {
            // function is Seconde()
            int nbSeconde = ExtractParamFromFunction(PATTERN_FUNC_SECOND, rightMember);
            result = left.AddSeconds(nbSeconde * factor);
        }
        else
        {
            System.Console.WriteLine("ERREUR!!!! dans la fonction 'ComputeDateOperations()'");
        }

        return result.ToString();
    }


    /// <summary>
    /// Extraie le paramètre d'une fonction donnée.
    /// ex: extraire 5 de Day(5) ou le résultat de la variable sous jacente :
    /// Tous les scénarios sont gérés : Day(cinq) ---> Day("Day(@cinq@)") ---->Day(5)
    /// </summary>
    /// <param name="pattern">Le pattern Regex de la fonction pour laquelle on souhaite extraire son paramètre</param>
    /// <param name="member">La chaîne contenant la fonction et éventuellement ses variables</param>
    /// <returns>La valeur entière du paramètre, 0 si la fonction n'est pas trouvée</returns>
    private int ExtractParamFromFunction(string pattern, string member)
    {
        Regex parser = new Regex(pattern);
        Match match = parser.Match(member);

        int intResult = 0;
        // Parse and evaluate all matches.

        while (match.Success)
        {
            // Group 1 is the whole content between the parentheses, either the digits or the
            // @name@ variable.
            string strParam = match.Groups[1].Value;
            if (RegExpTools.RegexEvaluate(PATTERN_VARIABLE, strParam))
            {
                // on a trouvé la variable dans la fonction
                intResult = System.Convert.ToInt32(ComputeVariables(strParam));
            }
            else
            {
                intResult = System.Convert.ToInt32(strParam);
            }
            // Only the first function call found in the member is used.
            return intResult;
        }
        return 0;
    }

    #endregion
  }
}
