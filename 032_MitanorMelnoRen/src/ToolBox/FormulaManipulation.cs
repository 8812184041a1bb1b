/*
 * Builds condition formulas that test the status of an earlier treatment. The pattern strings hold
 * a placeholder for the treatment name, and one of them also holds a placeholder for the status.
 * ComputeFormula substitutes the origin name and AppendFormula joins terms with &&. The Hashtable
 * overload turns each link descriptor's model into one term and chains the terms, skipping models
 * that have no pattern.
 */
using System;
using System.Collections;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.ToolBox
{
    public class FormulaManipulation
    {
        public const string PREVIOUS_TREATMENT_PATTERN = "$PRV_TRT$";
        public const string PREVIOUS_TREATMENT = "@$PRV_TRT$";
        public const string STATUS_PATTERN = "$STATUS$";

        public const string FORMULA_STATUS_PATTERN = "@$PRV_TRT$.Status@ = $STATUS$";
        public const string FORMULA_SUCCESS_PATTERN = "@$PRV_TRT$.Status@ = Complete";
        public const string FORMULA_ERROR_PATTERN = "@$PRV_TRT$.Status@ = Error";
        public const string FORMULA_FINISH_PATTERN = "(@$PRV_TRT$.Status@ = Complete || @$PRV_TRT$.Status@ = Error)";
        public const string FORMULA_TRIGGER_PATTERN = "(@$PRV_TRT$.Status@ = Complete && @$PRV_TRT$.HasResult@ = true)";
        public const string FORMULA_UNTRIGGER_PATTERN = "(@$PRV_TRT$.Status@ = Complete && @$PRV_TRT$.HasResult@ = false)";

        private FormulaManipulation() { }

        /// <summary>
        /// A null formula stays null and newMember is dropped. An empty formula becomes newMember
        /// alone. For example, "A" plus "B" gives "A &amp;&amp; B".
        /// </summary>
        public static string AppendFormula(string formula, string newMember)
        {
            if (formula != null)
            {
                if (formula == string.Empty)
                    formula = newMember;
                else formula += " && " + newMember;
            }
            return formula;
        }

        public static string ComputeFormula(string patternFormula, string sourceTreatmentName)
        {
            // Only the name placeholder is replaced, and the status placeholder is left as is. For
            // example, the success pattern with "T1" gives "@T1.Status@ = Complete".
            return patternFormula.Replace(PREVIOUS_TREATMENT_PATTERN, sourceTreatmentName);
        }

        /// <summary>
        /// Hashtable iteration order is not defined, so the terms may come out in any order.
        /// Because they are joined with &amp;&amp;, the order does not change the meaning. With no
        /// descriptors, or with none of the five handled models, the result is the empty string.
        /// </summary>
        public static string ComputeFormula(string sourceTreatmentName, Hashtable linkDescriptors)
        {
            string formula = string.Empty;
            string member;
            foreach (LinkDescriptor descriptor in linkDescriptors.Values)
            {
                member = string.Empty;
                switch (descriptor.Model)
                {
                    case LinkModelType.Success:
                        member = FORMULA_SUCCESS_PATTERN;
                        break;
                    case LinkModelType.Finish:
                        member = FORMULA_FINISH_PATTERN;
                        break;
                    case LinkModelType.Error:
                        member = FORMULA_ERROR_PATTERN;
                        break;
                    case LinkModelType.UnTrigger:
                        member = FORMULA_UNTRIGGER_PATTERN;
                        break;
                    case LinkModelType.Trigger:
                        member = FORMULA_TRIGGER_PATTERN;
                        break;
                }
                // Models outside the five cases leave member empty and add nothing.
                if (member != string.Empty)
                    formula = AppendFormula(formula, ComputeFormula(member, descriptor.Origin));
            }
            return formula;
        }

        public static string ComputeStatusFormula(string statusName, string sourceTreatmentName)
        {

            // The name is replaced first, then the status. For example, status "Running" with
            // treatment "T1" gives "@T1.Status@ = Running".
            return FORMULA_STATUS_PATTERN.Replace(PREVIOUS_TREATMENT_PATTERN, sourceTreatmentName).Replace(STATUS_PATTERN, statusName);
        }


    }
}
