using System;
using System.ComponentModel;

namespace System.Runtime.CompilerServices;

/// <summary>
/// Reserved for use by a compiler for tracking metadata.
/// This class should not be used by developers in source code.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[AttributeUsage(
    AttributeTargets.Parameter |
    AttributeTargets.ReturnValue |
    AttributeTargets.Property,
    AllowMultiple = false,
    Inherited = false)]
internal sealed class IsReadOnlyAttribute : Attribute
{
}
