using System;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Mitanor.MelnoRen.ToolBox
{
    /// <summary>
    /// Class containing the regular expressions used to parse expressions
    /// </summary>
    public class PaseoRegexObjects
    {
        #region Attributes
        #region Keywords
        public const string KEY_VARIABLE_NAME = "VarName";
        public const string KEY_TREATMENT_NAME = "TreatmentName";
        public const string KEY_CONTENT = "Content";
        public const string KEY_OPERATOR = "Operator";
        public const string KEY_NUMBER = "Number";
        public const string KEY_BOOLEAN = "Boolean";
        public const string KEY_SYSTEM = "System";
        public const string KEY_FUNCTION = "Function";
        public const string KEY_PARAMETERS = "Parameters";
        public const string KEY_LEFT_MEMBER = "LeftMember";
        public const string KEY_RIGHT_MEMBER = "RightMember";
        #endregion
        #region RegexPatterns
        #region Members
        #region MemberTypes
        /// <summary>
        /// Parser of deepest brackets pair
        /// </summary>
        private const string PATTERN_DEEPEST_BRACKETS = @"\((?<Content>[^\(\)]+)\)";

        /// <summary>
        /// Parser of surrounded text
        /// </summary>
        private const string PATTERN_SURROUNDED_TEXT = "\"(?<Content>[^\"]*)\"";
        #endregion
        #region Common

        /// <summary>
        /// Parser of members
        /// </summary>
        private const string PATTERN_AUTHORIZED_CHARS = @"[\w\d \""\\:\.$,;#\?@£µ'}{¤~]+";
        #endregion
        #endregion

        #region Operators
        /// <summary>
        /// Parser of operators with priority 0
        /// </summary>
        private const string PATTERN_OPERATORS_PRIORITY_0 = @"(?<" + KEY_OPERATOR + @">\*|/|%)";

        /// <summary>
        /// Parser of operators with priority 1
        /// </summary>
        private const string PATTERN_OPERATORS_PRIORITY_1 = @"(?<" + KEY_OPERATOR + @">\+|\-)";
        /// <summary>
        /// Parser of operators with priority 2
        /// </summary>
        private const string PATTERN_OPERATORS_PRIORITY_2 = @"(?<" + KEY_OPERATOR + @">>>|<<)";

        /// <summary>
        /// Parser of operators with priority 3
        /// </summary>
        private const string PATTERN_OPERATORS_PRIORITY_3 = @"(?<" + KEY_OPERATOR + @"><|<=|>|>=)";

        /// <summary>
        /// Parser of operators with priority 4
        /// </summary>
        private const string PATTERN_OPERATORS_PRIORITY_4 = @"(?<" + KEY_OPERATOR + @">==|=|!=)";

        /// <summary>
        /// Parser of operators with priority 5
        /// </summary>
        private const string PATTERN_OPERATORS_PRIORITY_5 = @"(?<" + KEY_OPERATOR + @">&)";
        /// <summary>
        /// Parser of operators with priority 6
        /// </summary>
        private const string PATTERN_OPERATORS_PRIORITY_6 = @"(?<" + KEY_OPERATOR + @">\^)";
        /// <summary>
        /// Parser of operators with priority 7
        /// </summary>
        private const string PATTERN_OPERATORS_PRIORITY_7 = @"(?<" + KEY_OPERATOR + @">\|)";

        /// <summary>
        /// Parser of operators with priority 8
        /// </summary>
        private const string PATTERN_OPERATORS_PRIORITY_8 = @"(?<" + KEY_OPERATOR + @">&&)";

        /// <summary>
        /// Parser of operators with priority 9
        /// </summary>
        private const string PATTERN_OPERATORS_PRIORITY_9 = @"(?<" + KEY_OPERATOR + @">\|\|)";
        #endregion

        #region For Operators
        /// <summary>
        /// Parser of common members
        /// </summary>
        private const string PATTERN_MEMBER = @"[\w\d]+";

        /// <summary>
        /// Parser of spaces
        /// </summary>
        private const string PATTERN_WHITE_SPACE = @"\s*";
        #endregion

        #region Variables

        /// <summary>
        /// Parser of Paseo variables
        /// </summary>
        private const string PATTERN_VARIABLE = @"@(?<" + KEY_VARIABLE_NAME + @">[\w\s-\.\+]+)@";

        /// <summary>
        /// Parser of Paseo's variables name
        /// </summary>
        private const string PATTERN_VARIABLE_NAME = @"(?<VarName>[_\+\w$#*\/\s-]+)\.?(?<Property>\w+)?";

        /// <summary>
        /// Parser of Paseo's variables property
        /// </summary>
        private const string PATTERN_PROPERTY = @"([Ss][Tt][Aa][Tt][Uu][Ss]|[Hh][Aa][Ss][Rr][Ee][Ss][Uu][Ll][Tt]|[Ii][Tt][Ee][Rr][Aa][Tt][Ii][Oo][Nn])";
        #endregion

        #region Treatments

        /// <summary>
        /// Parser of Treatments
        /// </summary>
        private const string PATTERN_TREATMENT = @"@(?<TreatmentName>[\w\s\-]+)";
        #endregion

        #region Specified types

        /// <summary>
        /// Parser of numbers
        /// </summary>
        private const string PATTERN_NUMBER = @"(?<Number>[\-\+]?(?<![\w""])[0-9]*[,\.]?[0-9]+(?![\w""])(?!\s))";
        /// <summary>
        /// Parser of Boolean keywords
        /// </summary>
        private const string PATTERN_BOOL = @"(?<!""\s*)(?<Boolean>[Tt][Rr][Uu][Ee]|[Ff][Aa][Ll][Ss][Ee])(?!\s*"")";

        /// <summary>
        /// Parser of system status keywords
        /// </summary>
        private const string PATTERN_SYSTEM = @"(?<System>[Ss][Tt][Aa][Nn][Dd][Bb][Yy]|[Rr][Uu][Nn][Nn][Ii][Nn][Gg]|[Cc][Oo][Mm][Pp][Ll][Ee][Tt][Ee]|[Ee][Rr][Rr][Oo][Rr]|[Dd][Ii][Ss][Aa][Bb][Ll][Ee]|[Ww][Aa][Ii][Tt][Ii][Nn][Gg])";
        #endregion

        #region Date
        #region Common

        /// <summary>
        /// Parser of date separator
        /// </summary>
        private const string PATTERN_DATE_SEPARATOR = @"[-/.¤]";
        #endregion

        #region format YYYYMMDD
        private const string PATTERN_YEAR = @"((19|20)\d\d)";
        private const string PATTERN_MONTH = @"(0[1-9]|1[012])";
        private const string PATTERN_DAY = @"(0[1-9]|[12][0-9]|3[01])";
        private const string PATTERN_TIME = @"(([01]\d|2[0-3]):[0-5]\d:[0-5]\d)?";
        #endregion
        #endregion
        #endregion
        #region Functions

        /// <summary>
        /// Parser of Functions
        /// </summary>
        private const string PATTERN_FUNCTIONS = @"\$(?<Function>\w+)\((?<Parameters>[^\(\)]*)\)";
        #endregion

        #region Links

        /// <summary>
        /// Parser of success link
        /// </summary>
        private const string PATTERN_SUCCESS_LINK = @"@(?<TreatmentName>[\w\s\-]+).[Ss]tatus@\s*=\s*[Cc]omplete";
        /// <summary>
        /// PArser of error link
        /// </summary>
        private const string PATTERN_ERROR_LINK = @"@(?<TreatmentName>[\w\s\-]+).[Ss]tatus@\s*=\s*[Ee]rror";
        /// <summary>
        /// Parser of finish link
        /// </summary>
        private const string PATTERN_FINISH_LINK = @"@(?<TreatmentName>[\w\s\-]+).[Ss]tatus@\s*=\s*[Cc]omplete\s*\|\|\s*@(?<TreatmentName>[\w\s\-]+).[Ss]tatus@\s*=\s*[Ee]rror";

        /// <summary>
        /// Parser of HasResult = true
        /// </summary>
        private const string PATTERN_HASRESULT_TRUE = @"@(?<TreatmentName>[\w\s\-]+).[Hh]asResult@\s*=\s*[Tt]rue";

        /// <summary>
        /// Parser of HasResult = false
        /// </summary>
        private const string PATTERN_HASRESULT_FALSE = @"@(?<TreatmentName>[\w\s\-]+).[Hh]asResult@\s*=\s*[Ff]alse";

        /// <summary>
        /// Parser of trigger link
        /// </summary>
        private const string PATTERN_TRIGGER_LINK = @"@(?<TreatmentName>[\w\s\-]+).[Ss]tatus@\s*=\s*[Cc]omplete\s*&&\s*@(?<TreatmentName>[\w\s\-]+).[Hh]asResult@\s*=\s*[Tt]rue";

        /// <summary>
        /// Parser of untrigger link
        /// </summary>
        private const string PATTERN_UNTRIGGER_LINK = @"@(?<TreatmentName>[\w\s\-]+).[Ss]tatus@\s*=\s*[Cc]omplete\s*&&\s*@(?<TreatmentName>[\w\s\-]+).[Hh]asResult@\s*=\s*[Ff]alse";
        #endregion

        #region Expression objects
        /// <summary>
        /// Object used to parse deepest brackets pair
        /// </summary>
        private Regex regexDeepestBracketPair;

        /// <summary>
        /// Object used to parse text
        /// </summary>
        private Regex regexText;

        /// <summary>
        /// Object used to parse Member
        /// </summary>
        private Regex regexMember;

        /// <summary>
        /// Object used to parse Numbers
        /// </summary>
        private Regex regexNumber;

        /// <summary>
        /// Object used to parse Booleans
        /// </summary>
        private Regex regexBoolean;

        /// <summary>
        /// Object used to parse system enumeration keywords
        /// </summary>
        private Regex regexSystemEnumeration;

        /// <summary>
        /// Object used to parse Paseo's variables
        /// </summary>
        private Regex regexPaseoVariable;

        /// <summary>
        /// Object used to parse functions
        /// </summary>
        private Regex regexFunctions;

        /// <summary>
        /// Object used to parse expressions
        /// </summary>
        private Regex[] regexExpressions;

        /// <summary>
        /// Object used to parse Date
        /// </summary>
        private Regex regexDate;
        #endregion
        #endregion
        #region Methods
        #region Properties
        /// <summary>
        /// Gets an object used to parse surrounded text
        /// </summary>
        public Regex Text
        {
            get
            {
                return regexText;
            }
        }

        /// <summary>
        /// Gets an object used to parse deepest brackets pair
        /// </summary>
        public Regex DeepestBracketPair
        {
            get
            {
                return regexDeepestBracketPair;
            }
        }

        /// <summary>
        /// Gets an object used to parse members
        /// </summary>
        public Regex Member
        {
            get
            {
                return regexMember;
            }
        }

        /// <summary>
        /// Gets an object used to parse numbers
        /// </summary>
        public Regex Number
        {
            get
            {
                return regexNumber;
            }
        }

        /// <summary>
        /// Gets an object used to parse boolean
        /// </summary>
        public Regex Boolean
        {
            get
            {
                return regexBoolean;
            }
        }

        /// <summary>
        /// Gets an object used to parse enumerator of System keyword
        /// </summary>
        public Regex SystemEnumeration
        {
            get
            {
                return regexSystemEnumeration;
            }
        }

        /// <summary>
        /// Gets an object used to parse paseos variables
        /// </summary>
        public Regex PaseoVariable
        {
            get
            {
                return regexPaseoVariable;
            }
        }

        /// <summary>
        /// Gets an object used to parse Paseo's variables
        /// </summary>
        public static Regex PaseoVariableNameOnly
        {
            get
            {
                // Each access of these static properties builds and compiles a new Regex; callers
                // that use one repeatedly should keep the instance.
                return new Regex(PATTERN_VARIABLE_NAME, RegexOptions.Compiled);
            }
        }

        /// <summary>
        /// Gets an object used to parse functions
        /// </summary>
        public Regex Functions
        {
            get
            {
                return regexFunctions;
            }
        }

        /// <summary>
        /// Gets an object used to parse success link
        /// </summary>
        public static Regex LinkSuccess
        {
            get
            {
                return new Regex(PATTERN_SUCCESS_LINK, RegexOptions.Compiled);
            }
        }

        /// <summary>
        /// Gets an object used to parse error link
        /// </summary>
        public static Regex LinkError
        {
            get
            {
                return new Regex(PATTERN_ERROR_LINK, RegexOptions.Compiled);
            }
        }

        /// <summary>
        /// Gets an object used to parse finish link
        /// </summary>
        public static Regex LinkFinish
        {
            get
            {
                return new Regex(PATTERN_FINISH_LINK, RegexOptions.Compiled);
            }
        }

        /// <summary>
        /// Gets an object used to parse trigger link
        /// </summary>
        public static Regex LinkTrigger
        {
            get
            {
                return new Regex(PATTERN_TRIGGER_LINK, RegexOptions.Compiled);
            }
        }

        /// <summary>
        /// Gets an object used to parse untrigger link
        /// </summary>
        public static Regex LinkUnTrigger
        {
            get
            {
                return new Regex(PATTERN_UNTRIGGER_LINK, RegexOptions.Compiled);
            }
        }

        /// <summary>
        /// Gets an object used to parse Paseo's properties
        /// </summary>
        public static Regex Property
        {
            get
            {
                return new Regex(PATTERN_PROPERTY, RegexOptions.Compiled);
            }
        }

        /// <summary>
        /// Gets an object used to parse treatment keyWord
        /// </summary>
        public static Regex Treatment
        {
            get
            {
                return new Regex(PATTERN_TREATMENT, RegexOptions.Compiled);
            }
        }

        /// <summary>
        /// Gets an object used to parse dates
        /// </summary>
        public Regex Date
        {
            get
            {
                return regexDate;
            }
        }

        /// <summary>
        /// Gets an object used to parse expressions
        /// </summary>
        public Regex[] Expressions
        {
            get
            {
                return regexExpressions;
            }
        }

        /// <summary>
        /// Gets an object used to parse short list operators
        /// </summary>
        public static string[] OperatorsShortList
        {
            get
            {
                // Ordered from tightest to loosest binding; the index into this array is the
                // priority passed to GetOperatorsRegexByPriority with fullList false.
                string[] returned =
                                new[] {
						"<|<=|>|>=",
						"==|=|!=",
                        "&&",
                        @"\|\|"};
                return returned;
            }
        }
         
        /// <summary>
        /// Gets an object used to parse operators
        /// </summary>
        public static string[] Operators
        {
            get
            {
                // Ordered from tightest to loosest binding; the index is the priority, so
                // reordering changes how expressions are split. Valid indices are 0 to 5.
                string[] returned =
                                new[] {
						@"\*|/|%",
						@"\+|-",
						"<|<=|>|>=",
						"==|=|!=",
                        "&&",
                        @"\|\|"};
                return returned;
            }
        }

        /// <summary>
        /// Gets the lowest operator priority
        /// </summary>
        public static int LowestPriority
        {
            get
            {
                // The value is the last index of Operators, which the constructor uses to build
                // Expressions.
                return Operators.Length - 1;
            }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public PaseoRegexObjects()
        {
            #region regexObjetcs
            regexBoolean = new Regex(PATTERN_BOOL, RegexOptions.Compiled);
            regexDate = new Regex(GetDateTimeRegularExp(), RegexOptions.Compiled);
            regexDeepestBracketPair = new Regex(PATTERN_DEEPEST_BRACKETS, RegexOptions.Compiled);
            regexFunctions = new Regex(PATTERN_FUNCTIONS, RegexOptions.Compiled);
            regexMember = new Regex(PATTERN_AUTHORIZED_CHARS, RegexOptions.Compiled);
            regexNumber = new Regex(PATTERN_NUMBER, RegexOptions.Compiled);
            regexPaseoVariable = new Regex(PATTERN_VARIABLE, RegexOptions.Compiled);
            regexSystemEnumeration = new Regex(PATTERN_SYSTEM, RegexOptions.Compiled);
            regexText = new Regex(PATTERN_SURROUNDED_TEXT, RegexOptions.Compiled);
            #endregion
            #region expressions
            // One compiled regex per Operators entry, so Expressions[i] matches the operators at
            // priority i of the full list.
            regexExpressions = new Regex[Operators.Length];
            for(int priority = 0 ; priority < Operators.Length ; priority++)
            {
                regexExpressions[priority] = GetOperatorsRegexByPriority(priority);
            }
            #endregion
        }
        #endregion

        public static Regex GetOperatorsRegexByPriority(int priority)
        {
            return GetOperatorsRegexByPriority(priority, true);
        }

        public static Regex GetOperatorsRegexByPriority(int priority, Boolean fullList)
        {
            string[] operators;
            if (fullList)
            {
                operators = Operators;
            }
            else
            {
                operators = OperatorsShortList;
            }

            // Both operands use the same allowed character set; it has no operator symbols except
            // within quoted text, which keeps the match to one operator between two members.
            string leftOperand = PATTERN_AUTHORIZED_CHARS,
				operatorPattern,
                rightOperand = PATTERN_AUTHORIZED_CHARS;

            // Bounds depend on the chosen list: 0 to 5 for the full list, 0 to 3 for the short
            // one.
            if (priority >= operators.Length || priority < 0)
            {
                throw new ArgumentException(String.Format("priority value '{0}' isn't correct", priority));
            }

            operatorPattern = operators[priority];

            // Builds "(?<LeftMember>chars)\s*(?<Operator>ops)\s*(?<RightMember>chars)"; for
            // priority 1 the operator group is "\+|-".
            return new Regex(String.Format(@"(?<{0}>{1}){2}(?<{3}>{4}){2}(?<{5}>{6})", KEY_LEFT_MEMBER, leftOperand, PATTERN_WHITE_SPACE, KEY_OPERATOR, operatorPattern, KEY_RIGHT_MEMBER, rightOperand), RegexOptions.Compiled);
        }

        #region static methods
        public static string GetDateTimeRegularExp()
        {
            // Depends on the culture of the calling thread, so regexes built here in the
            // constructor keep the format in force when the object was created.
            string dateFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            switch(dateFormat)
            {
                case "dd/MM/yyyy":
                case "dd/MM/yy":
                case "dd-MM-yyyy":
                case "dd-MM-yy":
                case "dd.MM.yyyy":
                case "dd.MM.yy":
                    // Day-first cultures: "25/12/2023 10:30:00" matches, and the time part is
                    // optional after any amount of white space.
                    return String.Format(@"({0}{1}{2}{1}{3}\s*{4})", PATTERN_DAY, PATTERN_DATE_SEPARATOR, PATTERN_MONTH, PATTERN_YEAR, PATTERN_TIME);
                case "MM/dd/yyyy":
                case "MM/dd/yy":
                case "M/d/yyyy":
                case "M/d/yy":
                case "MM-dd-yyyy":
                case "MM.dd.yyyy":
                    return String.Format(@"({0}{1}{2}{1}{3}\s*{4})", PATTERN_MONTH, PATTERN_DATE_SEPARATOR,PATTERN_DAY, PATTERN_YEAR, PATTERN_TIME);
                case "yyyy/MM/dd":
                case "yyyy-MM-dd":
                case "yyyy.MM.dd":
                    // Year-first cultures: "2023-12-25" matches.
                    return String.Format(@"({0}{1}{2}{1}{3}\s*{4})", PATTERN_YEAR, PATTERN_DATE_SEPARATOR,PATTERN_MONTH, PATTERN_DAY, PATTERN_TIME);
                default:
                    // Any unlisted format falls back to day-first order.
                    return String.Format(@"({0}{1}{2}{1}{3}\s*{4})", PATTERN_DAY, PATTERN_DATE_SEPARATOR,PATTERN_MONTH, PATTERN_YEAR, PATTERN_TIME);
            }
        }
        #endregion
        #endregion
    }
}
