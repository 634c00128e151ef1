using Parsers.Domain;

namespace Brivitro.App.UserControls.DataLineage;

/// <summary>
/// A column of a declared table (table variable, temporary table or SELECT INTO target); a column
/// added only by name has no parsed column.
/// </summary>
public class DeclaredColumnWrapper
{
    private readonly string name;

    public DeclaredColumnWrapper(Column column)
    {
        Column = column;
        name = column?.Name;
    }

    public DeclaredColumnWrapper(string name)
    {
        this.name = name;
    }

    public Column Column { get; }

    public string Name => Column?.Name ?? name;

    public override string ToString()
    {
        return Name;
    }
}
