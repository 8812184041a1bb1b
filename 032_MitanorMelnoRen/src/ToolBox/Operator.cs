/*
 * Represents a binary operator as its symbol and a precedence number, where a smaller number binds
 * tighter: multiplicative 0, additive 1, shifts 2, comparisons 3, equality 4, then &, ^, |, && and
 * || from 5 to 9. Both constructors store the symbol and compute the priority through
 * GetOperatorPriority, so an instance has no setters and does not change once built. The string
 * constructor throws ArgumentException for text not in the table, while the enum constructor first
 * maps each Operators member to its symbol. ToString gives the symbol back, so an instance can be
 * written out into an expression again.
 */
using System;
using Mitanor.MelnoRen.Exceptions;

namespace Mitanor.MelnoRen.ToolBox
{
    /// <summary>
    /// Summary description for Operator.
    /// </summary>
    public class Operator
    {
        #region Attributes
        /// <summary>
        /// Lower value means higher precedence; the full table is in GetOperatorPriority.
        /// </summary>
        private int priority;
        private string binaryOperator;
        #endregion

        #region Properties
        /// <summary>
        /// Compare two instances by this to order evaluation: in a + b * c, '*' has 0 and '+' has
        /// 1, so the product is taken first.
        /// </summary>
        public int Priority
        {
            get
            {
                return this.priority;
            }
        }
        public string BinaryOperator
        {
            get
            {
                return this.binaryOperator;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="Operator"/>.
        /// </summary>
        /// <param name="Operator">Opérateur auquel est associé cette instance d'<see cref="Operator"/>.</param>
        public Operator(string Operator)
        {
            // The lookup below throws on unknown text, so the constructor fails and no instance is
            // left with an unset priority.
            this.binaryOperator = Operator;
            this.priority = this.GetOperatorPriority(Operator);
        }
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="Operator"/>.
        /// </summary>
        /// <param name="Operator">Opérateur auquel est associé cette instance d'<see cref="Operator"/>.</param>
        public Operator(Operators Operator)
        {
            // Each case sets the symbol and then looks up its priority from that symbol, keeping
            // both constructors on one table. A value outside the listed members matches no case
            // and leaves the symbol null and the priority 0.
            switch (Operator)
            {
                case Operators.Multiply:
                    this.binaryOperator = "*";
                    this.priority = GetOperatorPriority(this.binaryOperator);
                    break;

                case Operators.Divide:
                    this.binaryOperator = "/";
                    this.priority = GetOperatorPriority(this.binaryOperator);
                    break;

                case Operators.Modulo:
                    this.binaryOperator = "%";
                    this.priority = GetOperatorPriority(this.binaryOperator);
                    break;

                case Operators.Add:
                    this.binaryOperator = "+";
                    this.priority = GetOperatorPriority(this.binaryOperator);
                    break;

                case Operators.Substract:
                    this.binaryOperator = "-";
                    this.priority = GetOperatorPriority(this.binaryOperator);
                    break;

                // ShiftLeft maps to '<<' and ShiftRight to '>>'; both share priority 2.
                case Operators.ShiftLeft:
                    this.binaryOperator = "<<";
                    this.priority = GetOperatorPriority(this.binaryOperator);
                    break;

                case Operators.ShiftRight:
                    this.binaryOperator = ">>";
                    this.priority = GetOperatorPriority(this.binaryOperator);
                    break;

                case Operators.LesserThan:
                    this.binaryOperator = "<";
                    this.priority = GetOperatorPriority(this.binaryOperator);
                    break;

                case Operators.GreaterThan:
                    this.binaryOperator = ">";
                    this.priority = GetOperatorPriority(this.binaryOperator);
                    break;

                case Operators.LesserOrEquals:
                    this.binaryOperator = "<=";
                    this.priority = GetOperatorPriority(this.binaryOperator);
                    break;

                case Operators.GreaterOrEquals:
                    this.binaryOperator = ">=";
                    this.priority = GetOperatorPriority(this.binaryOperator);
                    break;

                // Equals maps to '=='; the single '=' can only come through the string
                // constructor, also at priority 4.
                case Operators.Equals:
                    this.binaryOperator = "==";
                    this.priority = GetOperatorPriority(this.binaryOperator);
                    break;

                case Operators.Different:
                    this.binaryOperator = "!=";
                    this.priority = GetOperatorPriority(this.binaryOperator);
                    break;
                // The bitwise operators get separate levels, so '&' at 5 binds tighter than '^' at
                // 6, which binds tighter than '|' at 7.
                case Operators.BinaryAnd:
                    this.binaryOperator = "&";
                    this.priority = GetOperatorPriority(this.binaryOperator);
                    break;

                case Operators.BinaryXor:
                    this.binaryOperator = "^";
                    this.priority = GetOperatorPriority(this.binaryOperator);
                    break;

                case Operators.BinaryOr:
                    this.binaryOperator = "|";
                    this.priority = GetOperatorPriority(this.binaryOperator);
                    break;

                // '&&' at 8 binds tighter than '||' at 9, so a || b && c groups as a || (b && c).
                case Operators.LogicalAnd:
                    this.binaryOperator = "&&";
                    this.priority = GetOperatorPriority(this.binaryOperator);
                    break;

                case Operators.LogicalOr:
                    this.binaryOperator = "||";
                    this.priority = GetOperatorPriority(this.binaryOperator);
                    break;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Permet de retourner la priorité de l'oprérateur passé en paramètre
        /// </summary>
        /// <param name="Operator"></param>
        /// <returns></returns>
        private int GetOperatorPriority(string Operator)
        {

            // Matching is exact and case-sensitive on the whole string, so text with surrounding
            // spaces such as ' + ' or a swapped form such as '=<' is not found.
            switch (Operator)
            {
                case "*":
                    return 0;
                case "/":
                    return 0;
                case "%":
                    return 0;
                case "+":
                    return 1;
                case "-":
                    return 1;
                case ">>":
                    return 2;
                case "<<":
                    return 2;
                case "<":
                    return 3;
                case "<=":
                    return 3;
                case ">":
                    return 3;
                case ">=":
                    return 3;
                case "==":
                    return 4;
                // '=' shares level 4 with '==' and '!='; no Operators member produces it.
                case "=":
                    return 4;
                case "!=":
                    return 4;
                case "&":
                    return 5;
                case "^":
                    return 6;
                case "|":
                    return 7;
                case "&&":
                    return 8;
                case "||":
                    return 9;

                // Unknown text, null included, ends here with an ArgumentException, which
                // propagates out of the string constructor.
                default:
                    throw new System.ArgumentException("Operator " + Operator + "not defined.");
            }
        }

        /// <summary>
        /// Retourne la représentation textuelle de l'opérateur.
        /// </summary>
        /// <returns>Opérateur associé à cette instance d'<see cref="Operator"/>.</returns>
        public override string ToString()
        {
            // Returns the stored symbol, which is null only for an enum value that matched no
            // case.
            return this.binaryOperator;
        }
        #endregion

        /// <summary>
        /// Enumeration of handled operators.
        /// </summary>
        public enum Operators
        {
            /// <summary>
            /// Représente l'opérateur '*'.
            /// </summary>
            Multiply,
            /// <summary>
            /// Représente l'opérateur '/'.
            /// </summary>
            Divide,
            /// <summary>
            /// Représente l'opérateur '%'.
            /// </summary>
            Modulo,
            /// <summary>
            /// Représente l'opérateur '+'.
            /// </summary>
            Add,
            /// <summary>
            /// Représente l'opérateur '-'.
            /// </summary>
            Substract,
            /// <summary>
            /// Représente l'opérateur '<<'.
            /// </summary>
            ShiftLeft,
            /// <summary>
            /// Représente l'opérateur '>>'.
            /// </summary>
            ShiftRight,
            /// <summary>
            /// Représente l'opérateur '<'.
            /// </summary>
            LesserThan,
            /// <summary>
            /// Représente l'opérateur '>'.
            /// </summary>
            GreaterThan,
            /// <summary>
            /// Représente l'opérateur '<='.
            /// </summary>
            LesserOrEquals,
            /// <summary>
            /// Représente l'opérateur '>='.
            /// </summary>
            GreaterOrEquals,
            /// <summary>
            /// Représente l'opérateur '=='.
            /// </summary>
            Equals,
            /// <summary>
            /// Représente l'opérateur '!='.
            /// </summary>
            Different,
            /// <summary>
            /// Représente l'opérateur '&'.
            /// </summary>
            BinaryAnd,
            /// <summary>
            /// Représente l'opérateur '^'.
            /// </summary>
            BinaryXor,
            /// <summary>
            /// Représente l'opérateur '|'.
            /// </summary>
            BinaryOr,
            /// <summary>
            /// Représente l'opérateur '&&'.
            /// </summary>
            LogicalAnd,
            /// <summary>
            /// Représente l'opérateur '||'.
            /// </summary>
            LogicalOr

        }
    }
}
