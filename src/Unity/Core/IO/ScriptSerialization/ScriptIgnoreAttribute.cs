/*
 * Marker attribute with no members, allowed only on fields and properties.
 */
using System;

namespace Unity.Core.IO.ScriptSerialization
{
    #region attributes

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class ScriptIgnoreAttribute : Attribute
    {
    }
    #endregion
}
