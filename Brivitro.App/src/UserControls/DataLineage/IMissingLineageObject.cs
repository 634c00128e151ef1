/*
 * Defines the kinds of problem that lineage resolution reports. Each kind exposes a message and
 * whether it concerns a column rather than a whole object.
 */
namespace Brivitro.App.UserControls.DataLineage;

public interface IMissingLineageObject
{
    public string Message { get; }
    public bool IsColumn { get; }
}

public class RecursionLevelExceeded : IMissingLineageObject
{
    /// <summary>
    /// A shared instance is enough because this case has a fixed message and is never column-level.
    /// </summary>
    public static RecursionLevelExceeded Instance { get; } = new ();

    public string Message => "Recursion level exceeded";
    public bool IsColumn => false;
}

public class UnexpectedValue : IMissingLineageObject
{
    /// <summary>
    /// isColumn defaults to false, so callers must flag column-level problems explicitly.
    /// </summary>
    public UnexpectedValue(string message, bool isColumn = false)
    {
        Message = message;
        IsColumn = isColumn;
    }

    public string Message { get; }
    public bool IsColumn { get; }
}

public class MissingObjects : IMissingLineageObject
{
    public MissingObjects(string message, bool isColumn = false)
    {
        Message = message;
        IsColumn = isColumn;
    }

    public string Message { get; }
    public bool IsColumn { get; }
}
