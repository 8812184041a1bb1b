/*
 * Declares small enums, all numbered implicitly from zero in declared order; each ToolBox type
 * keeps that order, so inserting a member renumbers those after it.
 */
using System;

namespace Mitanor.MelnoRen.ToolBox
{
    #region Enums
    public enum RegexPatternType { Class, Instance, AttributesAndFunctions, ModelNameWithExtension, FilePath }
    public enum Page { Scenario, Treatment, Loop, Variables }
    public enum ExpressionValidation { Name, Value, Type }    
    public enum DocumentationType { Conception, Execution }
    public enum LinkType { Attribute, Function, Parameter }
    public enum ImageFormat {Bitmap, Icon}

    namespace LegacyWrappers
    {
        public enum DisplayMode { Expert, Wizard }
    }
    public enum DuplicateMode { CopyPaste, Free }
    #endregion
}
