/*
 * Converts a CREATE TABLE node into a domain CreateTable statement. The table definition is either
 * a select whose result becomes a Query, or a relational definition with columns and key
 * constraints. TableData carries one of these two shapes, and GetStatement picks the CreateTable
 * constructor by whether Query is set. A definition of any other kind gives null.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.PlSql;

internal static class CreateTable
{
    internal static Domain.Statements.CreateTable? GetStatement(this PlSqlParser.Create_tableContext context)
    {
        var tableData = context.table_definition().GetTableData();

        if (tableData == null)
        {
            return null;
        }

        // The table name is resolved with an empty string as the second argument, and Table.Empty
        // is used when nothing is resolved.
        var table = TableViewName.GetTable(context.tableview_name(), string.Empty) ?? Table.Empty;

        // For the query form the table's columns and keys are left as they are.
        if (tableData.Query != null)
        {
            return new Domain.Statements.CreateTable(context.GetPosition(), context.GetFullText(), table, tableData.Query);
        }

        // These lists are set only for the relational form, where TableData was built with the
        // list constructor.
        table.PrimaryKeys = tableData.PrimaryKeys;
        table.ForeignKeys = tableData.ForeignKeys;
        table.Columns = tableData.Columns;

        return new Domain.Statements.CreateTable(table, context.GetPosition(), context.GetFullText());
    }


    /// <summary>
    /// A select that does not yield a Query becomes Query.Empty, so every CTAS TableData has a
    /// non-null Query.
    /// </summary>
    private static TableData? GetTableData(this PlSqlParser.Table_definitionContext context)
        => context switch
        {
            PlSqlParser.CtasContext ctas => new TableData((SelectStatement.GetStatement(ctas.select_statement()) as Query) ?? Query.Empty),
            PlSqlParser.RelationContext relation => relation.relational_table().GetRelationalTableData(),
            _ => null
        };

    /// <summary>
    /// Holds either a query or the three lists. Columns, PrimaryKeys and ForeignKeys are null when
    /// the query constructor was used, so read them only after checking that Query is null.
    /// </summary>
    private record TableData
    {
        private readonly Query? query;

        private readonly List<Column>? columns;

        private readonly List<PrimaryKey>? primaryKeys;

        private readonly List<ForeignKey>? foreignKeys;

        internal Query? Query
            => query;

        internal List<Column> Columns
            => columns!;

        internal List<PrimaryKey> PrimaryKeys
            => primaryKeys!;

        internal List<ForeignKey> ForeignKeys
            => foreignKeys!;

        internal TableData(Query query)
            => this.query = query;

        internal TableData(List<Column> columns, List<PrimaryKey> pks, List<ForeignKey> fks)
        {
            this.columns = columns;
            primaryKeys = pks;
            foreignKeys = fks;
        }
    }


    /// <summary>
    /// Inline column definitions supply the columns and their keys. Out-of-line constraints are
    /// then split into those with a foreign key clause and all the rest, and the rest are handed to
    /// GetPrimaryKeys.
    /// </summary>
    private static TableData GetRelationalTableData(this PlSqlParser.Relational_tableContext context)
    {
        var columnContexts = context.relational_property()
            ?.Where(static c => c.column_definition() != null)
            .Select(static c => c.column_definition())
            .ToArray();

        // A table without relational properties gives an empty array, so GetColumnDefinitions
        // never receives null.
        columnContexts ??= [];

        var (columns, primaryKeys, foreignKeys) = ColumnDefinition.GetColumnDefinitions(columnContexts);

        var outOfLineConstraintContexts = context.relational_property()
                ?.Where(static c => c.out_of_line_constraint() != null)
                .Select(c => c.out_of_line_constraint())
                .ToArray()
            ?? [];

        var outOfLineWithForeignKeys = outOfLineConstraintContexts
            .Where(static c => c.foreign_key_clause() != null)
            .ToArray();

        foreignKeys.AddRange(outOfLineWithForeignKeys.GetForeignKeys());

        // Except removes the foreign-key constraints from the full set, leaving every other
        // out-of-line constraint.
        var outOfLineWithPrimaryKeys = outOfLineConstraintContexts
            .Except(outOfLineWithForeignKeys)
            .ToArray();

        primaryKeys.AddRange(outOfLineWithPrimaryKeys.GetPrimaryKeys());

        return new TableData(columns, primaryKeys, foreignKeys);
    }
}
