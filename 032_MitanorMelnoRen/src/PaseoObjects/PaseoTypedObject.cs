/*
 * Stores a named value as a string together with a PaseoCustomType that decides how the string is
 * checked and normalized. The Value setter converts input by type: dates become OLE Automation day
 * numbers and numbers become current-culture text. The Value getter turns the stored text into
 * invariant-culture text. GetStringValue produces the display form: current-culture numbers,
 * formatted dates and decrypted passwords. Because both accessors switch on Type, Type must be set
 * before Value, as the three-argument constructor does.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using System.Globalization;
using System.Windows.Forms;
using Mitanor.MelnoRen.Exceptions;
using Mitanor.MelnoRen.Cryptography;
using Mitanor.MelnoRen.ToolBox;


namespace Mitanor.MelnoRen.PaseoObjects
{
    /// <summary>
    /// Classe de base des variables du gestionnaire de processus 
    /// </summary>
    public abstract class PaseoTypedObject
    {
        #region Déclarations

		/// <summary>
		/// Nom de la variable
		/// </summary>
        string name;

		/// <summary>
		/// Type de la variable
		/// </summary>
        PaseoCustomType type;

		/// <summary>
		/// Valeur de la variable
		/// </summary>
        string paseoValue;
        #endregion

        #region Properties

		/// <summary>
		/// Nom de la variable
		/// </summary>
        [XmlAttribute("name")]
        public string Name 
        {
            get { return name; }
            set { name = value; }
        }

		/// <summary>
		/// Type de la variable
		/// </summary>
        [XmlAttribute("type")]
        public PaseoCustomType Type
        {
            get { return type; }
            set { type = value; }
        }
		 
		/// <summary>
		/// Valeur de la variable
		/// </summary>
        [XmlAttribute("value")]
        public string Value
        {
            get
			{
				// Reads the stored text back in a culture-neutral form; All throws, and Text,
				// Password and System return the text exactly as stored.
				switch (type)
				{
					case PaseoCustomType.All :
                        {
                            throw new InvalidTypeException();
                        }
                    case PaseoCustomType.Text :
                    case PaseoCustomType.Password :
                    case PaseoCustomType.System :
                        {
                            return paseoValue;
                        }
					// Numbers are tried first in current-culture format, which is what the setter
					// writes. For example, under a culture with a comma decimal separator, a
					// stored "3,5" parses to 3.5 and is returned as "3.5". The two invariant
					// attempts accept text that was written in invariant form, and text that none
					// of them accepts throws InvalidValueException.
					case PaseoCustomType.PInteger :
					case PaseoCustomType.Numeric :
						{
							double result;
                            //Cas numérique en format français
                            if (Double.TryParse(this.paseoValue, 
                                NumberStyles.Number,
                                CultureInfo.CurrentCulture,
                                out result))
							{
								return result.ToString(CultureInfo.InvariantCulture);
							}

                            //Cas numérique avec format invariant, mais des attributs séparateurs
                            if (Double.TryParse(this.paseoValue,
                                NumberStyles.AllowLeadingWhite |
                                NumberStyles.AllowLeadingSign |
                                NumberStyles.AllowTrailingSign |
                                NumberStyles.AllowDecimalPoint,
                                CultureInfo.InvariantCulture,
                                out result))
                            {
                                return result.ToString(CultureInfo.InvariantCulture);
                            }

                            //Cas numérique avec format invariant et sans les attributs séparateurs
                            if (Double.TryParse(this.paseoValue,
                                NumberStyles.Number,
                                CultureInfo.InvariantCulture,
                                out result))
                            {
                                return result.ToString(CultureInfo.InvariantCulture);
                            }

                            //Sinon on lève une exception
                            throw new InvalidValueException(); 
						}
					// For dates the stored text is an OLE Automation day number, normally written
					// by the setter in invariant form, e.g. "2" for 1900-01-01. It is returned as
					// an invariant number, not as a formatted date.
					case PaseoCustomType.Date :
						{
							double result;
							//Cas numérique en format français
							// Without group separators, so the decimal point of a date stored in
							// invariant format is never read as grouping.
							if (Double.TryParse(this.paseoValue, 
								NumberStyles.AllowLeadingWhite |
								NumberStyles.AllowLeadingSign |
								NumberStyles.AllowTrailingSign |
								NumberStyles.AllowDecimalPoint,
								CultureInfo.CurrentCulture,
								out result))
							{
								return result.ToString(CultureInfo.InvariantCulture);
							}

							//Cas numérique avec format invariant, mais des attributs séparateurs
							if (Double.TryParse(this.paseoValue,
								NumberStyles.AllowLeadingWhite |
								NumberStyles.AllowLeadingSign |
                                NumberStyles.AllowTrailingSign |
                                NumberStyles.AllowDecimalPoint,
								CultureInfo.InvariantCulture,
								out result))
							{
								return result.ToString(CultureInfo.InvariantCulture);
							}

							//Cas numérique avec format invariant et sans les attributs séparateurs
							if (Double.TryParse(this.paseoValue,
								NumberStyles.Number,
								CultureInfo.InvariantCulture,
								out result))
							{
								return result.ToString(CultureInfo.InvariantCulture);
							}

							//Sinon on lève une exception
							throw new InvalidValueException(); 
						}
					// Boolean text is returned lower-cased, so a stored "True" reads back as
					// "true".
					case PaseoCustomType.Boolean : 
						{
							return this.paseoValue.ToLower();
						}
					// Types without a case here return the stored text unchanged, while the
					// setter's default case throws for them.
					default : 
						return paseoValue;
				}
				
            }
            set
			{
				switch (type)
				{
					// All is rejected on write as on read, so a variable of type All cannot hold a
					// value through this property.
					case PaseoCustomType.All :
						{
							throw new InvalidTypeException();
						}
					case PaseoCustomType.Text :
                    case PaseoCustomType.Password :
                    case PaseoCustomType.System :
						{
							paseoValue = value;
							break;
						}
					// A date string is tried first, with current-culture rules and then invariant
					// rules, and its OLE Automation number is stored in invariant form; e.g.
					// "1900-01-01" is stored as "2".
					case PaseoCustomType.Date :
						{
							DateTime date;

							//Tentative en format français
							if (System.DateTime.TryParse(value, 
								CultureInfo.CurrentCulture, 
								System.Globalization.DateTimeStyles.None,
								out date))
							{
								paseoValue = date.ToOADate().ToString(CultureInfo.InvariantCulture);
								break;
							}
							//Tentative en format invariant
							if (System.DateTime.TryParse(value,
								CultureInfo.InvariantCulture,
								System.Globalization.DateTimeStyles.None,
								out date))
							{
								paseoValue = date.ToOADate().ToString(CultureInfo.InvariantCulture);
								break;
							}

							// Reached only when the text is not a date: numeric input is taken as
							// an OLE Automation number already and stored re-formatted in
							// invariant culture. Input that matches none of the five forms is not
							// rejected; the current local time is stored instead.
							double dt;
                            //Tentative en OADate français
							if (Double.TryParse(value,
								NumberStyles.AllowLeadingWhite |
                                NumberStyles.AllowLeadingSign |
                                NumberStyles.AllowTrailingSign |
                                NumberStyles.AllowDecimalPoint,
								CultureInfo.CurrentCulture,
								out dt))
							{
								paseoValue = dt.ToString(CultureInfo.InvariantCulture);
                                break;
							}
                            //Tentative en OADate invariant
                            if (Double.TryParse(value,
                                NumberStyles.AllowLeadingWhite |
                                NumberStyles.AllowLeadingSign |
                                NumberStyles.AllowTrailingSign |
                                NumberStyles.AllowDecimalPoint,
                                CultureInfo.InvariantCulture,
                                out dt))
                            {
                                paseoValue = dt.ToString(CultureInfo.InvariantCulture);
                                break;
                            }
                            //Tentative en OADate avec alphabet invariant
                            if (Double.TryParse(value,
                                NumberStyles.Number,
                                CultureInfo.InvariantCulture,
                                out dt))
                            {
                                paseoValue = dt.ToString(CultureInfo.InvariantCulture);
                                break;
                            }
							//Mise à jour avec la date courante
							paseoValue = DateTime.Now.ToOADate().ToString(CultureInfo.InvariantCulture);
                            break;
						}
					// Input is first checked by RegExpTools.IsMatchingType against the Numeric
					// pattern, also for PInteger. When the check fails, the stored value is left
					// unchanged and nothing is thrown.
					case PaseoCustomType.PInteger :
					case PaseoCustomType.Numeric :
						{
							if (RegExpTools.IsMatchingType(PaseoCustomType.Numeric, value))
							{
								double dblResult;
								// Invariant parsing without group separators comes first, so "3.5"
								// is read as three and a half even under a comma-decimal culture,
								// where it is then stored as "3,5".
								if (Double.TryParse(value,
									NumberStyles.AllowLeadingWhite |
									NumberStyles.AllowLeadingSign |
                                    NumberStyles.AllowTrailingSign |
                                    NumberStyles.AllowDecimalPoint,
									CultureInfo.InvariantCulture,
									out dblResult))
								{
									// Every branch stores the value in current-culture format,
									// which is the format the getter reads first.
									paseoValue = dblResult.ToString(CultureInfo.CurrentCulture);
									break;
								}
								if (Double.TryParse(value,
									NumberStyles.Number,
									CultureInfo.CurrentCulture,
									out dblResult))
								{
									paseoValue = dblResult.ToString(CultureInfo.CurrentCulture);
									break;
								}
								if (Double.TryParse(value,
									NumberStyles.Number,
									CultureInfo.InvariantCulture,
									out dblResult))
								{
									paseoValue = dblResult.ToString(CultureInfo.CurrentCulture);
									break;
								}
								// The pattern matched but none of the three parses succeeded, so
								// the value falls back to "0".
								paseoValue = "0";
							}
							break;
						}
					case PaseoCustomType.Boolean :
						{
							// Accepted Boolean text is stored as given, without lower-casing,
							// because the getter lower-cases on read. Rejected text throws
							// InvalidValueException and keeps the old value.
							if (RegExpTools.IsMatchingType(PaseoCustomType.Boolean, value))
							{
								paseoValue = value;
							}
							else
							{
								throw new InvalidValueException();
							}
							break;
						}
					// Any type not handled above throws InvalidTypeException, so such a variable
					// cannot take a value through this setter.
					default :
						{
							throw new InvalidTypeException();
						}
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Leaves the name, type and value at their defaults; the stored value stays null until
        /// Value is set.
        /// </summary>
        public PaseoTypedObject()
        {
        }
		
		/// <summary>
		/// Type is assigned before Value because the Value setter picks its conversion from Type;
		/// with these two lines swapped, the value would be converted under the type that was there
		/// before.
		/// </summary>
		public PaseoTypedObject(string name, string Value, PaseoCustomType type)
		{
			this.Name = name;
			this.Type = type;
			this.Value = Value;
		}
        #endregion

        #region virtual methods
        /// <summary>
        /// Retourne la valeur formatée sous forme de chaîne de caractère
        /// </summary>
        /// <returns>Chaîne de caractères représentant la variable selon son type</returns>
        public virtual string GetStringValue()
        {
			// Unlike the Value getter, All returns the raw text here instead of throwing, and
			// Boolean text is not lower-cased.
			switch (this.Type)
			{
				case PaseoCustomType.All :
				case PaseoCustomType.Text :
				case PaseoCustomType.Boolean : 
				case PaseoCustomType.System :
					{
						return paseoValue;
					}
				// Converts the stored number to current-culture text, trying invariant rules first
				// and current-culture rules second, and returns text that parses neither way
				// unchanged. For example, a stored "3,5" under a comma-decimal culture fails the
				// invariant attempt, because commas are not allowed there, and is read by the
				// second attempt.
				case PaseoCustomType.PInteger :
				case PaseoCustomType.Numeric :
					{
						double val;
						if (Double.TryParse(this.paseoValue, 
							System.Globalization.NumberStyles.AllowLeadingWhite |
							System.Globalization.NumberStyles.AllowLeadingSign |
							System.Globalization.NumberStyles.AllowTrailingSign |
							System.Globalization.NumberStyles.AllowDecimalPoint,
							CultureInfo.InvariantCulture,
							out val))
						{
							return val.ToString(CultureInfo.CurrentCulture);
						}

						if (Double.TryParse(this.paseoValue,
							System.Globalization.NumberStyles.Number,
							CultureInfo.CurrentCulture,
							out val))
						{
							return val.ToString(CultureInfo.CurrentCulture);
						}
						return paseoValue;
					}
				// Password values are stored as they are set and are decrypted only here, by
				// CryptographyManager.DecryptPassword; the Value getter returns them without
				// decryption.
				case PaseoCustomType.Password :
					{
						return CryptographyManager.DecryptPassword(paseoValue);
					}
				case PaseoCustomType.Date:
					{
						return DateTime.FromOADate(Convert.ToDouble(this.paseoValue,CultureInfo.InvariantCulture)).ToString();
					}
				default:
					{
						throw new InvalidTypeException();
					}
			}
        }
		#endregion
    }
}
