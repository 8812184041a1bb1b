/*
 * Declares settings enums; all but ProfileRight give each member an XML name equal to its
 * identifier, so serialized settings hold the word rather than the number.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Mitanor.MelnoRen.SettingsObjects
{
    #region Enums
    /// <summary>
    /// Implicit values run from Large 0 to Small 2.
    /// </summary>
    public enum TextSize
    {
        [XmlEnum("Large")]
        Large,
        [XmlEnum("Medium")]
        Medium,
        [XmlEnum("Small")]
        Small,
    }
    /// <summary>
    /// Rights are distinct powers of two, so Read plus Write is 3 and all four give 15; no member
    /// is zero.
    /// </summary>
    public enum ProfileRight
    {
        Read = 1,
        Write = 2,
        Execute = 4,
        List = 8
    }
    public enum WrappersBarView
    {
        [XmlEnum("SmallIcons")]
        SmallIcons,
        [XmlEnum("LargeIcons")]
        LargeIcons
    }
    public enum AddFlowGridStyle
    {
        [XmlEnum("Pixels")]
        Pixels,
        [XmlEnum("Lines")]
        Lines,
        [XmlEnum("DottedLines")]
        DottedLines
    }
    #endregion
}
