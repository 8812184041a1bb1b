/*
 * Text 0, Numeric 1 and Boolean 2 match the first three PaseoCustomType codes.
 */
using System;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Mitanor.MelnoRen.XML
{
    public enum GroupType
    {
        Application,
        Service
    }

    public enum ParameterType
    {
        Text,
        Numeric,
        Boolean
    }
}
