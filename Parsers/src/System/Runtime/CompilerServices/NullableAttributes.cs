using System;
using System.ComponentModel;

namespace System.Runtime.CompilerServices;

/// <summary>
/// Reserved for use by a compiler for tracking metadata.
/// This class should not be used by developers in source code.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[AttributeUsage(AttributeTargets.Class |
                AttributeTargets.Event |
                AttributeTargets.Field |
                AttributeTargets.Parameter |
                AttributeTargets.Property |
                AttributeTargets.ReturnValue |
                AttributeTargets.GenericParameter,
                AllowMultiple = false,
                Inherited = false)]
internal sealed class NullableAttribute : Attribute
{
    /// <summary>Internal use.</summary>
    public readonly byte[] NullableFlags;

    /// <summary>Initializes the attribute with a single byte.</summary>
    /// <param name="c">The single byte representing the nullability information.</param>
    public NullableAttribute(byte c)
    {
        // A single byte is wrapped in a one-element array so that NullableFlags always has the
        // same array shape.
        NullableFlags = new[] { c };
    }

    /// <summary>Initializes the attribute with an array of bytes.</summary>
    /// <param name="c">The array of bytes representing the nullability information.</param>
    public NullableAttribute(byte[] c)
    {
        // The array is stored as given, not copied.
        NullableFlags = c;
    }
}

/// <summary>
/// Reserved for use by a compiler for tracking metadata.
/// This class should not be used by developers in source code.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[AttributeUsage(
    AttributeTargets.Class |
    AttributeTargets.Method |
    AttributeTargets.Delegate |
    AttributeTargets.Interface |
    AttributeTargets.Struct,
    AllowMultiple = false,
    Inherited = false)]
internal sealed class NullableContextAttribute : Attribute
{
    /// <summary>Internal use.</summary>
    public readonly byte Flag;

    /// <summary>Initializes the attribute with the specified parameter.</summary>
    /// <param name="c">Specifies the default nullability for the members of an annotated type.</param>
    public NullableContextAttribute(byte c)
    {
        // Flag gives the default nullability for members that carry no NullableAttribute of their
        // own.
        Flag = c;
    }
}
