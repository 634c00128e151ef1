/*
 * Reads PL/SQL column definitions into Column objects, along with the primary and foreign keys
 * declared inline on them. For each definition, helpers split the data type from its length,
 * derive nullability from the inline constraints, and build a single-column key from a PRIMARY or
 * REFERENCES constraint. The three lists are returned together, or three nulls when there are no
 * definitions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using static PlSqlParser;

namespace Parsers.Extensions.PlSql;

internal static class ColumnDefinition
{
    internal static (List<Column> columns, List<PrimaryKey> primaryKeys, List<ForeignKey>
        foreignKeys)
        GetColumnDefinitions(this Column_definitionContext[] contexts)
    {
        // Null or empty input gives three nulls rather than empty lists, so callers must check
        // each element.
        if (contexts is null || contexts.Length == 0)
        {
            return (null, null, null);
        }

        var columns = new List<Column>(contexts.Length);
        // Each primary key holds only its own column, so two inline PRIMARY columns produce two
        // keys rather than one composite key.
        var primaryKeys = new List<PrimaryKey>(1);
        var foreignKeys = new List<ForeignKey>(contexts.Length);
        foreach (var columnDefinition in contexts)
        {
            var (dataType, length) = columnDefinition.GetColumnDataTypeAndLength();

            var column = new Column
            {
                Name = columnDefinition.column_name().GetText().RemoveWrapping(),
                DataType = dataType,
                Length = length,
                Nullable = columnDefinition.IsNullable()
            };

            columns.Add(column);

            if (columnDefinition.IsPrimaryKey())
            {
                var primaryKey = new PrimaryKey();
                primaryKey.Columns.Add(column.Name);

                primaryKeys.Add(primaryKey);
            }

            foreignKeys.AddIfNotNull(columnDefinition.GetForeignKey());
        }

        return (columns, primaryKeys, foreignKeys);
    }

    private static (string dataType, string length) GetColumnDataTypeAndLength(this Column_definitionContext context)
    {
        // The datatype node wins over type_name, and with neither the type is an empty string.
        var columnDataType = context.datatype()?.GetText().RemoveWrapping()
                             ?? context.type_name?.GetText().RemoveWrapping()
                             ?? string.Empty;

        var separateDataTypeAndLength = columnDataType.SeparateDataTypeAndLength();

        // When splitting yields no data type, the unsplit text is kept whole as the type and the
        // length is empty.
        return string.IsNullOrEmpty(separateDataTypeAndLength.dataType)
            ? (dataType: columnDataType, length: string.Empty)
            : separateDataTypeAndLength;
    }

    /// <summary>
    /// Only the first inline constraint is checked: NOT there makes the column non-nullable, while
    /// no constraints at all leaves it nullable.
    /// </summary>
    private static bool IsNullable(this Column_definitionContext context) =>
        context.inline_constraint()?.FirstOrDefault()?.NOT() is null;

    private static bool IsPrimaryKey(this Column_definitionContext context) =>
        context.inline_constraint()?.Length > 0 &&
        context.inline_constraint().Any(inlineConstraintContext => inlineConstraintContext.PRIMARY() is not null);

    private static bool IsForeignKey(this Column_definitionContext context) =>
        context.inline_constraint()?.Length > 0 &&
        context.inline_constraint().Any(inlineConstraintContext =>
            inlineConstraintContext.references_clause() is not null);

    private static ForeignKey GetForeignKey(this Column_definitionContext context)
    {
        if (!IsForeignKey(context))
        {
            return null;
        }

        // The first REFERENCES constraint is used, and any further ones on the same column are
        // ignored.
        var constraint = context.inline_constraint().FirstOrDefault(c => c.references_clause() is not null);

        if (constraint is null)
        {
            return null;
        }

        var foreignKey = new ForeignKey
        {
            Columns =
            {
                context.column_name().GetText().RemoveWrapping()
            },
            ForeignTable = constraint.references_clause().tableview_name().GetName(),
            ForeignTableSchema = constraint.references_clause().tableview_name().GetSchema()
        };

        // The whole text of the referenced column list becomes one foreign column entry.
        var columnName = constraint.references_clause().paren_column_list().column_list().GetText().RemoveWrapping();

        foreignKey.ForeignColumns.Add(columnName);

        return foreignKey;
    }
}
