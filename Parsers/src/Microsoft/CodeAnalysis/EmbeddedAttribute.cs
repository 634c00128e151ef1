/*
 * Declares an internal marker attribute without data, usable on classes, structs, modules, enums,
 * interfaces and delegates, and hidden from editor browsing.
 */
namespace Microsoft.CodeAnalysis
{
    using System;
    using System.ComponentModel;

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Module | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class EmbeddedAttribute : Attribute
    {
        public EmbeddedAttribute()
        {
        }
    }
}
