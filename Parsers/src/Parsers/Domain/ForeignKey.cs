/*
 * Describes a foreign key: its name, its local columns, and the table, schema and columns it
 * refers to. The string setters store null as empty, both column lists start empty, and ToString
 * returns the key name.
 */
using System.Collections.Generic;

#nullable enable

namespace Parsers.Domain;

public class ForeignKey
{
    private string? _name;
    private string? _fTableName;
    private string? _fTableSchema;

    public string Name
    {
        get => _name!;
        set => _name = value ?? string.Empty;
    }

    public List<string> Columns { get; set; }

    public string ForeignTable
    {
        get => _fTableName!;
        set => _fTableName = value ?? string.Empty;
    }

    public string ForeignTableSchema
    {
        get => _fTableSchema!;
        set => _fTableSchema = value ?? string.Empty;
    }

    public List<string> ForeignColumns { get; set; }

    internal ForeignKey()
    {
        Columns = [];
        ForeignColumns = [];
    }

    public override string ToString() => Name;
}
