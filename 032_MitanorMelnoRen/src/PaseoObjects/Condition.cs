using System;
using System.Xml.Serialization;

namespace Mitanor.MelnoRen.PaseoObjects
{
	[Serializable]
	public abstract class Condition: ICloneable
	{
		private string formula;
		private bool edited;

		public Condition()
		{
			this.formula = string.Empty;
		}

		#region Methods
		public abstract object Clone();
		#endregion

		#region Properties

		/// <summary>
		/// Gets/Sets the condition's formula.
		/// </summary>
		[XmlAttribute("formula")]
		public string Formula
		{
			get 
			{ 
				// Reverses the setter. For example, a stored "a &lt; 3" is returned as "a < 3".
				string formulaXML = this.formula;
				formulaXML = formulaXML.Replace("&lt;", "<");
				formulaXML = formulaXML.Replace("&gt;", ">");

				return formulaXML;
			}
			set 
			{ 
				// Escapes the value before storing it. A null value would fail on Replace.
				string formulaXML = value;
				formulaXML = formulaXML.Replace("<", "&lt;");
				formulaXML = formulaXML.Replace(">", "&gt;");

				this.formula = formulaXML; 	
			}
		}

		/// <summary>
		/// Gets/Sets whether the condition has been edited.
		/// </summary>
		[XmlAttribute("edited")]
		public bool Edited
		{
			get { return edited; }
			set { edited = value; }
		}
		#endregion

		#region Methods

		/// <summary>
		/// Adds a new formula to the existing one
		/// </summary>
		/// <param name="newMember">formula to add</param>
		/// <returns>new formula</returns>
		public string AppendFormula(string newMember)
		{
			if (formula != null)
			{
				if (formula == string.Empty)
				{
					formula = newMember;
				}
				else
				{
					formula = formula + " && " + newMember;
				}
			}
			return formula;
		}
		#endregion
	}
}
