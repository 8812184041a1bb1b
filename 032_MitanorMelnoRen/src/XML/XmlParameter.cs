/*
 * Holds one configuration parameter: key, value kept as a string, display label and type, plus
 * bounds or a text length depending on the type. The constructor overloads pick the type from
 * their arguments: a single int length means Text, min and max mean Numeric, and no extra argument
 * means Boolean. The four-argument constructor sets any type and leaves min, max and text length
 * at 0.
 */
using System;

namespace Mitanor.MelnoRen.XML
{	
	/// <summary>
	/// XmlParameter
	/// </summary>
	public class XmlParameter
	{
        #region Member variables

		private string			key;
		private string			_value;
		private string			label;
		private ParameterType	type;
		private int				min;
		private int				max;
		private int				textLength;

        #endregion

		#region properties

		public string Key
		{
			get{ return key; }
			set{ key = value; }
		}
			
		public string Value
		{
			get{ return _value; }
			set{ _value= value; }
		}

		public string Label
		{
			get{ return label; }
			set{ label = value; }
		}

		public ParameterType Type
		{
			get{ return type; }
			set{ type = value; }
		}

		public int Min
		{
			get{ return min; }
			set{ min = value; }
		}

		public int Max
		{
			get{ return max; }
			set{ max = value; }
		}

		public int TextLength
		{
			get{ return textLength; }
			set{ textLength = value; }
		}

        #endregion
               
        #region Constructors

		public XmlParameter()
		{
		}

		public XmlParameter(string key, string Value, string label, ParameterType type)
		{
			this.key	= key;
			this._value = Value;
			this.label	= label;
			this.type	= type;
		}

		public XmlParameter(string key, string Value, string label, int textLength): 
			this(key, Value, label, ParameterType.Text)
		{
			// TextLength is set only by this Text constructor; other constructors leave it at 0.
			this.textLength	= textLength;
		}

		public XmlParameter(string key, string Value, string label, int min, int max): 
			this(key, Value, label, ParameterType.Numeric)
		{
			this.min= min;
			// No check that min is not above max; the values are stored as given.
			this.max= max;
		}

		public XmlParameter(string key, string Value, string label): 
			this(key, Value, label, ParameterType.Boolean)
		{
		}

		#endregion
    }
}
