using System.Collections;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.ToolBox
{
	/// <summary>
	/// The functions that Function.Execute evaluates, each with its signatures. A call is written
	/// $name(parameters) with the parameters separated by ';'. Function.Execute splits them only
	/// for the first signature taking more than one parameter, so that one is listed after the
	/// one-parameter form. The return type decides how Function.Execute formats the result.
	/// </summary>
	public static class FunctionContextCollection
	{
		private static Hashtable contexts;
		private static ArrayList names;

		/// <summary>
		/// Context of a function by its lower-case name, or null when there is no such function.
		/// </summary>
		public static FunctionContext GetContext(string lowerName)
		{
			Initialize();
			return (FunctionContext)contexts[lowerName];
		}

		public static ArrayList GetFunctionNames()
		{
			Initialize();
			return (ArrayList)names.Clone();
		}

		private static void Initialize()
		{
			if (contexts != null)
				return;
			contexts = new Hashtable();
			names = new ArrayList();

			string[] oneNumber = { "sin", "cos", "tan", "sec", "csc", "cot", "asin", "acos", "atan", "sinh", "cosh", "tanh",
				"abs", "sqrt", "ceil", "floor", "exp", "log10" };
			foreach (string name in oneNumber)
				Add(name, PaseoCustomType.Numeric, "(number)", 1);
			Add("log", PaseoCustomType.Numeric, "(number)", 1);
			AddSignature("log", PaseoCustomType.Numeric, "(number;base)", 2);
			foreach (string name in new string[] { "max", "min" })
				Add(name, PaseoCustomType.Numeric, "(number1;number2)", 2);
			Add("pow", PaseoCustomType.Numeric, "(number;power)", 2);
			Add("round", PaseoCustomType.Numeric, "(number)", 1);
			AddSignature("round", PaseoCustomType.Numeric, "(number;decimals)", 2);
			foreach (string name in new string[] { "e", "pi", "year", "month", "day", "hours", "minutes", "seconds", "miliseconds", "dayofyear" })
				Add(name, PaseoCustomType.Numeric, "()", 0);
			foreach (string name in new string[] { "now", "today", "mindate", "maxdate" })
				Add(name, PaseoCustomType.Date, "()", 0);
			foreach (string name in new string[] { "time", "dayofweek" })
				Add(name, PaseoCustomType.Text, "()", 0);
			Add("monthname", PaseoCustomType.Text, "(month)", 1);
			Add("dayname", PaseoCustomType.Text, "(year;month;day)", 3);
			Add("fmtdate", PaseoCustomType.Text, "(date;format)", 2);
			foreach (string name in new string[] { "adddays", "addmonths", "addyears", "addhours", "addminutes", "addseconds" })
			{
				Add(name, PaseoCustomType.Date, "(number)", 1);
				AddSignature(name, PaseoCustomType.Date, "(date;number)", 2);
			}
			Add("evaluate", PaseoCustomType.All, "(formula)", 1);
			foreach (string name in new string[] { "cdbl", "cint", "clong", "cuint", "culong" })
				Add(name, PaseoCustomType.Numeric, "(value)", 1);
			Add("cdatetime", PaseoCustomType.Date, "(value)", 1);
			Add("coadate", PaseoCustomType.Numeric, "(date)", 1);
			Add("cstr", PaseoCustomType.Text, "(value)", 1);
			Add("substring", PaseoCustomType.Text, "(text;start;length)", 3);
			Add("left", PaseoCustomType.Text, "(text;length)", 2);
			Add("right", PaseoCustomType.Text, "(text;start)", 2);
			foreach (string name in new string[] { "trim", "ltrim", "rtrim", "ucase", "lcase" })
				Add(name, PaseoCustomType.Text, "(text)", 1);
			Add("chr", PaseoCustomType.Text, "(code)", 1);
			Add("ascii", PaseoCustomType.Numeric, "(character)", 1);
			Add("indexof", PaseoCustomType.Numeric, "(text;search)", 2);
			Add("replace", PaseoCustomType.Text, "(text;search;replacement)", 3);
			Add("length", PaseoCustomType.Numeric, "(text)", 1);
			Add("setvariable", PaseoCustomType.Boolean, "(name;type;value)", 3);
			Add("iif", PaseoCustomType.All, "(condition;valueIfTrue;valueIfFalse)", 3);
		}

		private static void Add(string name, PaseoCustomType returnType, string parameters, int parametersNumber)
		{
			FunctionContext context = new FunctionContext(name);
			contexts.Add(name, context);
			names.Add(name);
			AddSignature(name, returnType, parameters, parametersNumber);
		}

		private static void AddSignature(string name, PaseoCustomType returnType, string parameters, int parametersNumber)
		{
			((FunctionContext)contexts[name]).AddSignature(returnType, string.Format("${0}{1}", name, parameters), parametersNumber);
		}
	}
}
