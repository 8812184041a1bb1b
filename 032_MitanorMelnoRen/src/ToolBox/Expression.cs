/*
 * Holds one binary expression parsed from a regex match with LeftMember, Operator and RightMember
 * groups, and evaluates it on demand. The constructor trims the members and classifies each one
 * once through GetMemberType. ComputedValue calls ComputeExpression on every read, which checks
 * the pair of types with TestMembersCompatibility and then hands the strings and the operator to
 * the matching ComputationalTools routine. Type errors surface as exceptions, either at
 * construction or at evaluation.
 */
using System;
using System.Text.RegularExpressions;
using Mitanor.MelnoRen.Exceptions;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.ToolBox
{
	public class Expression
	{	
		#region Constructeurs
		public Expression(Match expressionMatch)
		{
			// Created before the members are classified, because GetMemberType uses its patterns.
			regexEngine						= new PaseoRegexObjects();

			// Keeps the untrimmed matched text for ToString and for the exception message.
			originalExpression				= expressionMatch.ToString();					
			if (expressionMatch.Groups["LeftMember"] != null)
			{				
				leftMember					= expressionMatch.Groups["LeftMember"].Value.Trim();					
				leftMemberType				= GetMemberType(leftMember);
			}
			else
				leftMember					= string.Empty;

			if (expressionMatch.Groups["Operator"] != null)
				_operator					= new Operator(expressionMatch.Groups["Operator"].Value.Trim());					
			else
				_operator					= new Operator(Operator.Operators.Add);				

			if (expressionMatch.Groups["RightMember"] != null)
			{
				rightMember					= expressionMatch.Groups["RightMember"].Value.Trim();					
				rightMemberType				= GetMemberType(rightMember);
			}
			else
				RightMember					= string.Empty;			
		}		
		#endregion

		#region M閜odes publiques
		/// <summary>
		/// Obtient le type de cha卬e pass饠en param鑼re. Ex: texte par defaut, syst鑝e pour ${sys:identifiant}, dateetheure/dateouheure/heure pour ${date:format} etc...
		/// </summary>
		public PaseoCustomType GetMemberType(string memberValue)
		{			
			// An empty member counts as text without testing any pattern.
			if (memberValue == string.Empty)
				return PaseoCustomType.Text;

			// Patterns are tried in a fixed order and the first match wins, so a value matched by
			// the Text pattern is never tested as a date or number. A value matching none raises
			// InvalidTypeException, which also makes the constructor throw.
			if (regexEngine.Text.IsMatch(memberValue))
				return PaseoCustomType.Text;
			else if (regexEngine.SystemEnumeration.IsMatch(memberValue))
				return PaseoCustomType.System;
			else if (regexEngine.Date.IsMatch(memberValue))
				return PaseoCustomType.Date;
			else if (regexEngine.Boolean.IsMatch(memberValue))
				return PaseoCustomType.Boolean;
			else if (regexEngine.Number.IsMatch(memberValue))
				return PaseoCustomType.Numeric;

			throw new InvalidTypeException(memberValue);
		}

		/// <summary>
		/// Test la compatibilit閞n expression avec les operations arith鴕iques
		/// </summary>
		public bool TestMembersCompatibility()
		{			
			/// Si left membre est de type numeric				
			if (leftMemberType == PaseoCustomType.Numeric)
			{
				// Each of the four known left types accepts Text or its own type on the right, so
				// Numeric with Date returns false.
				switch (rightMemberType)  
				{
					case PaseoCustomType.Text	:							
					case PaseoCustomType.Numeric :							
														return true;

					default :														return false;						
				}
			}
				/// Si left membre est de type boolean
			else if (leftMemberType == PaseoCustomType.Boolean)
			{
				switch (rightMemberType)  
				{
					case PaseoCustomType.Text		:							
					case PaseoCustomType.Boolean	:							
															return true;

					default :															return false;						
					}
			}				
				/// Si left membre est de type Date
			else if (leftMemberType == PaseoCustomType.Date)
			{
				switch (rightMemberType)  
				{
					case PaseoCustomType.Text :							
					case PaseoCustomType.Date :							
												return true;

					default :													return false;
				}
			}
			/// Si left membre est de type System
			else if (leftMemberType == PaseoCustomType.System)
			{
				switch (rightMemberType)  
				{
					case PaseoCustomType.Text :							
					case PaseoCustomType.System :							
													return true;

					default :														return false;
				}
			}
			/// Si left ou right membre est de type Text et qu'aucun n'est de type Password
			else if (leftMemberType == PaseoCustomType.Text || rightMemberType == PaseoCustomType.Text)
			{
				// Reached when the left type is none of the four above. For example, left Text
				// with right Numeric gives true, while a Password on either side falls through to
				// false.
				if (leftMemberType != PaseoCustomType.Password && rightMemberType != PaseoCustomType.Password)
					return true;
			}				

			/// Si left membre est de type password et que le right membre est de type password
			if (leftMemberType == PaseoCustomType.Password && rightMemberType == PaseoCustomType.Password)
				return false;

			// Any pair not accepted above ends here, such as left Password with right Text.
			return false;
		}			

		#endregion		

		#region D閑larations des variables
		private string originalExpression;
		private string leftMember;
		private PaseoCustomType leftMemberType;
		private string rightMember;
		private PaseoCustomType rightMemberType;
		private Operator _operator;
		private PaseoRegexObjects regexEngine;
		#endregion
		#region Propri閠閟
		/// <summary>
		/// Recomputed on each read, and the result is always a string.
		/// </summary>
		public  object			ComputedValue		{	get	{	return ComputeExpression(); }}		
		public  string			OriginalExpression	{	get	{	return originalExpression; }}
		public  string			LeftMember			{	get	{	return leftMember; }}		
		public PaseoCustomType LeftMemberType		{	get	{	return leftMemberType; }}
		public  Operator		Operator			{	get	{	return _operator; }}
		public  string			RightMember			{	get	{	return rightMember; }
														// Setting this replaces the string only, and
														// rightMemberType keeps the type found in the
														// constructor.
														set	{	rightMember	= value; }}		
		public PaseoCustomType RightMemberType		{	get	{	return rightMemberType; }}
		#endregion
		#region M閜odes priv闯s
		private string ComputeExpression()
		{			
			// An empty side yields an empty result rather than an exception.
			if (leftMember == string.Empty || rightMember == string.Empty)
				return string.Empty;

			if (TestMembersCompatibility())
			{
				// Text on either side decides the routine, so Numeric with Text is computed as
				// strings even though the types differ.
				if (leftMemberType == PaseoCustomType.Text	|| rightMemberType == PaseoCustomType.Text)
				{
					if (leftMemberType != PaseoCustomType.Password && rightMemberType != PaseoCustomType.Password)
						return ComputationalTools.ComputeString(leftMember, Operator.BinaryOperator, rightMember);
				}
				
				// Only identical types reach a typed routine; for example, Numeric with Numeric
				// goes to ComputeNumber.
				if (leftMemberType == rightMemberType)
				{
					switch (LeftMemberType)  
					{
						case PaseoCustomType.Text		:	return ComputationalTools.ComputeString(leftMember, Operator.BinaryOperator, rightMember);							
						case PaseoCustomType.Numeric	:	return ComputationalTools.ComputeNumber(leftMember, Operator.BinaryOperator, rightMember);							
						case PaseoCustomType.Boolean	:	return ComputationalTools.ComputeBoolean(leftMember, Operator.BinaryOperator, rightMember);
						case PaseoCustomType.Password	:	return ComputationalTools.ComputePassword(leftMember, Operator.BinaryOperator, rightMember);							
						case PaseoCustomType.System		:	return ComputationalTools.ComputeSystem(leftMember, Operator.BinaryOperator, rightMember);
						case PaseoCustomType.Date		:	return ComputationalTools.ComputeDate(leftMember, Operator.BinaryOperator, rightMember);
						default							:	return string.Empty;
					}						
				}
				// Thrown when the pair passed the compatibility check yet matched neither branch
				// above.
				throw new InvalidExpressionException(originalExpression);
			}
			// Reports both type names, for example Numeric and Date.
			throw new VariableTypeMismatchException(leftMemberType.ToString(), rightMemberType.ToString());
		}		
		#endregion

		#region ToString
		public override string ToString()
		{
			return originalExpression;			
		}		

		public string ToString(bool formatExpression)
		{
			// The formatted form rebuilds the text from the trimmed members and the operator's
			// string form, separated by single spaces, instead of returning the matched text.
			if (!formatExpression)
				return ToString();
			else
				return string.Format("{0} {1} {2}", leftMember, _operator, rightMember);
		}
		#endregion
	}
}
