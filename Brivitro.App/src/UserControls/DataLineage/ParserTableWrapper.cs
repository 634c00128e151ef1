using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;

namespace Brivitro.App.UserControls.DataLineage;

/// <summary>
/// Reads the name parts of a parsed table. In dialects where a schema is a database (MySQL), a
/// table written as "db.table" gets its schema as database when no database is written. A null
/// table gives empty parts and no columns.
/// </summary>
public class ParserTableWrapper
{
    public ParserTableWrapper(Table table, bool treatSchemaAsDatabase)
    {
        Table = table;
        var identifier = table?.Identifier ?? ObjectIdentifier.Empty;
        Name = identifier.Name ?? string.Empty;
        Schema = identifier.Schema ?? string.Empty;
        Database = identifier.Database ?? string.Empty;
        Server = identifier.Server ?? string.Empty;

        if (treatSchemaAsDatabase && string.IsNullOrEmpty(Database))
        {
            Database = Schema;
        }
    }

    public Table Table { get; }

    public string Name { get; }

    public string Schema { get; }

    public string Database { get; }

    public string Server { get; }

    /// <summary>
    /// The written parts joined with dots, e.g. "db.dbo.table".
    /// </summary>
    public string FullName => string.Join(".", new[] { Server, Database, Schema, Name }.Where(p => !string.IsNullOrEmpty(p)));

    public List<Column> Columns => Table?.Columns ?? new List<Column>();

    public override string ToString()
    {
        return FullName;
    }
}
