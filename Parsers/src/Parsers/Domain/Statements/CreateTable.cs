/*
 * Describes a table-creating statement, built either from an explicit column list or from a query
 * whose result columns become the table's columns. IsStatic is set true by the table-variable and
 * column-list constructors and left false by those built from a query. NewTableCopiedFrom covers
 * creating a table as a copy of another one.
 */
using System.Collections.Generic;
using Parsers.Extensions;

namespace Parsers.Domain.Statements;

public class CreateTable : IStatement
{
    public bool IsStatic { get; internal set; }
    public bool WithNoData { get; internal set; }
    public Table CreatedTable { get; internal set; }
    public Query Query { get; internal set; }
    public Position Position { get; internal set; }
    public string Body { get; internal set; }

    /// <summary>
    /// Shared base for the named-table constructors: it builds a fresh Table whose identifier
    /// combines the name, schema and database.
    /// </summary>
    private CreateTable(Position position, string body, string tableName, string schema, string database)
    {
        Position = position;
        Body = body;
        CreatedTable = new Table
        {
            Identifier = new ObjectIdentifier(tableName, schema, database)
        };
    }
    
    internal CreateTable(Table table, Position position, string body)
    {
        // for table variables definition
        CreatedTable = table;
        Position = position;
        Body = body;
        IsStatic = true;
    }

    internal CreateTable(Position position, string body, 
        string tableName, Query query, bool withNoData = false, string schema = "", string database = "")
        : this(position, body, tableName, schema, database)
    {
        WithNoData = withNoData;
        Query = query;
        // The table's column list is the same List object as Query.ResultColumns, so a later
        // change to one shows in the other.
        CreatedTable.Columns = Query.ResultColumns;
    }

    internal CreateTable(Position position, string body,
        string tableName, List<Column> columns, bool withNoData = false, string schema = "", string database = "")
        : this(position, body, tableName, schema, database)
    {
        WithNoData = withNoData;
        IsStatic = true;
        CreatedTable.Columns = columns;
    }

    // for temporary table, cte, and subquery as table
    internal CreateTable(Position position, string body, Table table, Query query) 
    {
        Position = position;
        Body = body;
        IsStatic = false;
        CreatedTable = table;
        Query = query;
        // This mutates the caller's table, replacing its columns with the query's result columns.
        table.Columns = query.ResultColumns;
    }

    public override string ToString() => $"CREATE TABLE {CreatedTable} ; {Position}";

    internal static CreateTable NewTableCopiedFrom(string createdTableName, string createdTableSchema, Table copiedFromTable,
        Position position, string body, bool withNoData, string createdTableDatabase = "")
    {
        // Returns null instead of a statement when no target name is given, so callers must handle
        // null.
        if(string.IsNullOrEmpty(createdTableName)) return null;
        var query = Query.FromCopiedTable(copiedFromTable);

        return new CreateTable(position, body, createdTableName, query, withNoData, createdTableSchema, createdTableDatabase);
    }
}
