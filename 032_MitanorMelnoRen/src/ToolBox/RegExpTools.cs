using System;
using System.Text.RegularExpressions;

namespace Mitanor.MelnoRen.ToolBox
{
    public class RegExpTools
    {
        #region Attributes
        /// <summary>
        /// Approximate day counts for a year and a month, expressed in days.
        /// </summary>
        private const double OA_YEAR = 365.0;
        private const double OA_MONTH = 30.0;
        private const double OA_DAY = 1.0;
        #endregion

        #region Regular Expression Patterns
        #region Common
        /// <summary>
        /// Pattern describing a text string
        /// </summary>
        public const string PATTERN_TEXT = @"([\w\s]+)";

        /// <summary>
        /// Pattern describing a numeric value
        /// </summary>
        public const string PATTERN_NUMBER = @"([-+]?[0-9]*[,\.]?[0-9]+)";

        /// <summary>
        /// Pattern describing a boolean value
        /// </summary>
        public const string PATTERN_BOOL = @"([Tt][Rr][Uu][Ee]|[Ff][Aa][Ll][Ss][Ee])";

        /// <summary>
        /// Pattern describing a decimal number
        /// </summary>
        public const string PATTERN_NUMBER_DATE = @"(\d+[\.,]?\d*)";

        /// <summary>
        /// Pattern describing a variable
        /// </summary>
        public const string PATTERN_VARIABLE = @"(@(?<VarName>[\w\s]+)@)";

        /// <summary>
        /// Pattern describing a text with special characters
        /// </summary>
        public const string PATTERN_SPECIAL_TEXT = "([\\w\\d \"\\\\:\\.%$,;#*\\?!()@/]+)";
        #endregion

        #region Date and Time
        /// <summary>
        /// Pattern describing a date separator
        /// </summary>
        public const string PATTERN_DATE_SEPARATOR = @"[-/.]";

        /// <summary>
        /// Pattern describing the year part of the date
        /// </summary>
        public const string PATTERN_YEAR = @"((19|20)\d\d)";

        /// <summary>
        /// Pattern describing the month part of the date
        /// </summary>
        public const string PATTERN_MONTH = @"(0[1-9]|1[012])";

        /// <summary>
        /// Pattern describing the day part of the date
        /// </summary>
        public const string PATTERN_DAY = @"(0[1-9]|[12][0-9]|3[01])";

        /// <summary>
        /// Pattern describing the time part of the date
        /// </summary>
        public const string PATTERN_TIME = @"(([01]\d|2[0-3]):[0-5]\d:[0-5]\d)?";

        #endregion

        #region Forbidden Characters

        /// <summary>
        /// Pattern describing forbidden chars for Names
        /// </summary>
        public const string FORBIDDEN_CHARS_FOR_NAME_PATTERN = "[<>\\?!,;|'\"&%:{}~\\[\\]@\\.\\/]";

        /// <summary>
        /// Pattern describing forbidden chars for Values
        /// </summary>
        public const string FORBIDDEN_CHARS_FOR_VALUE_PATTERN = "[<>\\+\\-*]"; 
        #endregion
        #endregion

        #region Constructors

        /// <summary>
        /// Private constructor : do not create this object 
        /// </summary>
        private RegExpTools()
        {
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Method to see if a string match a types
        /// </summary>
        /// <param name="type">Type reference to use as comparition</param>
        /// <param name="Value">The value tested</param>
        public static bool IsMatchingType(PaseoObjects.PaseoCustomType type, String Value)
        {
            // PaseoCustomType is a value type, so this comparison with null never succeeds and the
            // method goes on to the checks below.
            if (type.Equals(null))
                return false;
            // An empty or null value counts as matching any type, so optional fields pass
            // validation.
            if ((Value == null) || (Value == string.Empty))
                return true;
            try
            {
                switch (type)
                {
                    case PaseoObjects.PaseoCustomType.All:
                    case PaseoObjects.PaseoCustomType.Text:
                        return true;
                    case PaseoObjects.PaseoCustomType.Boolean:
                        return RegexEvaluate("^" + RegExpTools.PATTERN_BOOL + "$", Value);
                    case PaseoObjects.PaseoCustomType.Date:
                        // The date pattern follows the current culture's short date format, so the
                        // same string can pass on one machine and fail on another.
                        return RegexEvaluate(PaseoRegexObjects.GetDateTimeRegularExp(), Value);
                    case PaseoObjects.PaseoCustomType.Numeric:
                        // The pattern is anchored, so the whole string must be a number; white
                        // space around it is allowed, as the numeric parse allows it.
                        return RegexEvaluate(@"^\s*" + RegExpTools.PATTERN_NUMBER + @"\s*$", Value);
                    case PaseoObjects.PaseoCustomType.Password:
                        return true;
                    default:
                        return false;
                }
            }
            catch (Exception)
            {
                // Any exception, such as from building a regex, is reported as a mismatch instead
                // of being thrown.
                return false;
            }

        }

        /// <summary>
        /// Check if an expression match a regular expression
        /// </summary>
        /// <param name="pattern">Regular expression pattern to use</param>
        /// <param name="expression">Expression to evaluate</param>
        /// <returns>True if the expression matches</returns>
        public static bool RegexEvaluate(string pattern, string expression)
        {
            // A new Regex is built on every call; an invalid pattern throws ArgumentException
            // here, before the null check.
            Regex parser = new Regex(pattern);
            if(expression != null)
            {
                Match m = parser.Match(expression);
                return m.Success;
            }
            return false;
        }
        /// <summary>
        /// Evaluate if an expression match a regular expression
        /// </summary>
        /// <param name="parser">Object of type Regex that define the regular expression to use</param>
        /// <param name="expression">Expression to evaluate</param>
        /// <returns>True if the expression matches</returns>
        public static bool RegexEvaluate(Regex parser, string expression)
        {
            if(expression != null)
            {
                Match m = parser.Match(expression);
                return m.Success;
            }
            return false;
        }

        /// <summary>
        /// there is at least one forbidden character in this definition
        /// </summary>
        /// <param name="type">Kind of validation</param>
        /// <param name="expression">Expression to check</param>
        /// <returns>True if a forbidden character is found</returns>
        public static Boolean HasForbiddenCharacters(ExpressionValidation type, string expression)
        {
            // Type checks, and any unlisted kind, never report forbidden characters.
            switch(type)
            {
                case ExpressionValidation.Name:
                    return RegexEvaluate(FORBIDDEN_CHARS_FOR_NAME_PATTERN, expression);
                case ExpressionValidation.Value:
                    return RegexEvaluate(FORBIDDEN_CHARS_FOR_VALUE_PATTERN, expression);
                case ExpressionValidation.Type:
                default:
                    return false;
            }
        }

        #endregion
    }
}
