using System;

namespace Brivitro.App.Data.EventArgsDef;

/// <summary>
/// Event data carrying one value (e.g. the import task the user canceled).
/// </summary>
public class GenericEventArgs<T> : EventArgs
{
    public GenericEventArgs(T value)
    {
        Value = value;
    }

    public T Value { get; }
}
