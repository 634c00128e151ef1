
/*
 * Walks a CREATE TABLE element list and gathers columns plus primary, foreign and unique keys from
 * both table constraints and per-column constraints. Each key getter first sorts elements into
 * table constraints and column definitions and then builds keys from each group in turn, so output
 * order follows the groups, not source order. Column-level primary and unique keys carry no name.
 */
using Parsers.Domain;
using static PostgreSQLParser;

namespace Parsers.Extensions.Postgres;

internal static class TableElementList
{
    /// <summary>
    /// Always returns a list, empty when the table declares no primary key.
    /// </summary>
    internal static List<PrimaryKey> GetPrimaryKeys(this TableelementlistContext context)
    {
        var tableConstraintContexts = new List<TableconstraintContext>();

        var columnsWithConstraints = new List<ColumnDefContext>();
        var primaryKeys = new List<PrimaryKey>();

        // A null element array is treated as empty.
        foreach (var tableElement in context.tableelement() ?? Array.Empty<TableelementContext>())
        {
            // An element is either a table constraint or a column definition; only the latter is
            // checked for inline constraints.
            if (tableElement.tableconstraint() is not null)
            {
                tableConstraintContexts.Add(tableElement.tableconstraint());
            }
            else if (tableElement.columnDef()?.colquallist()?.colconstraint() is not null)
            {
                foreach (var constraint in tableElement.columnDef()?.colquallist()?.colconstraint() ?? Array.Empty<ColconstraintContext>())
                {
                    // Only inline PRIMARY KEY constraints mark the column; other inline
                    // constraints are ignored here.
                    if (constraint.colconstraintelem()?.primary_constraint() is not null)
                    {
                        columnsWithConstraints.Add(tableElement.columnDef()!);
                    }
                }
            }
        }

        foreach (var constraintCtx in tableConstraintContexts)
        {
            // Table constraints of other kinds, such as UNIQUE or FOREIGN KEY, are skipped here
            // and handled by the other getters.
            if (constraintCtx.constraintelem().PRIMARY() is null) continue;

            // One PrimaryKey holds all listed columns, so PRIMARY KEY (a, b) gives one entry.
            var primaryKey = new PrimaryKey()
            {
                Name = constraintCtx.name()?.GetText().RemoveWrapping()
            };

            foreach (var column in constraintCtx.constraintelem()?.columnlist()?.columnElem() ??
                                   Array.Empty<ColumnElemContext>())
            {
                // Table-level column names come from the full columnElem text, while column-level
                // keys below use colid.
                primaryKey.Columns.Add(column.GetText().RemoveWrapping());
            }

            primaryKeys.Add(primaryKey);
        }

        // Column-level keys come after all table-level ones, e.g. id int PRIMARY KEY gives one
        // unnamed key with Columns [id].
        foreach (var column in columnsWithConstraints)
        {
            var primaryKey = new PrimaryKey()
            {
                Columns = { column.colid()?.GetText().RemoveWrapping() }
            };

            primaryKeys.Add(primaryKey);
        }

        return primaryKeys;
    }

    internal static List<Column>? GetColumns(this TableelementlistContext context)
    {
        if (context is null) return null;

        var columnDefinitionCtxs = new List<ColumnDefContext>();
        var columns = new List<Column>();


        foreach (var tableElement in context.tableelement())
        {
            if (tableElement.columnDef() is not null)
            {
                columnDefinitionCtxs.Add(tableElement.columnDef());
            }
        }

        foreach (var columnDef in columnDefinitionCtxs)
        {
            var column = new Column
            {
                Name = columnDef.colid().GetText().RemoveWrapping()
            };

            // A column definition whose name text is exactly CONSTRAINT, compared
            // case-sensitively, is dropped before any type or constraint is read.
            if (column.Name.Equals("CONSTRAINT"))
                continue;

            // Type and length are split by GetColumnDataTypeAndLength; Nullable and IsIdentity
            // keep the values Column gives them unless a constraint below changes them.
            var (dataType, length) = columnDef.GetColumnDataTypeAndLength();

            column.DataType = dataType;
            column.Length = length;

            foreach (var constraint in columnDef.colquallist().colconstraint())
            {
                // Default and generated expressions are tested apart from this NOT NULL/IDENTITY
                // branch, so one generated constraint can both set IsIdentity and record its
                // expression.
                if (constraint.colconstraintelem()?.not_nullable() is not null)
                    column.Nullable = false;
                else if (constraint.colconstraintelem()?.generated_constraint()?.IDENTITY_P() is not null)
                    column.IsIdentity = true;

                if (constraint.colconstraintelem()?.default_constraint() is not null)
                    column.DefaultValue = constraint.colconstraintelem().default_constraint().b_expr().GetFullText();

                if (constraint.colconstraintelem()?.generated_constraint()?.a_expr() is not null)
                    column.ComputedValue = constraint.colconstraintelem().generated_constraint().a_expr().GetFullText();
            }

            columns.Add(column);
        }

        return columns;
    }

    internal static List<ForeignKey>? GetForeignKeys(this TableelementlistContext context)
    {
        var foreignKeys = new List<ForeignKey>();
        var tableConstraintContexts = new List<TableconstraintContext>();
        // Here every column definition with a qualifier list is kept, and filtering to references
        // happens later through HasForeignConstraint.
        var columnsWithConstraints = new List<ColquallistContext>();

        foreach (var tableElement in context.tableelement())
        {
            if (tableElement.tableconstraint() is not null)
            {
                tableConstraintContexts.Add(tableElement.tableconstraint());
            }
            else if (tableElement.columnDef()?.colquallist() is not null)
            {
                columnsWithConstraints.Add(
                    tableElement.columnDef().colquallist());
            }
        }


        // Column-level foreign keys are emitted before table-level ones, the reverse of the order
        // used for primary and unique keys.
        foreach (var colquallistCtx in columnsWithConstraints)
        {
            foreach (var columnConstraint in colquallistCtx.colconstraint())
            {
                if (columnConstraint.HasForeignConstraint())
                {
                    var foreignKey = columnConstraint
                        .colconstraintelem()
                        ?.references_constraint()
                        ?.GetForeignKey();

                    // A null result from GetForeignKey is dropped without adding an entry.
                    if (foreignKey is not null) foreignKeys.Add(foreignKey);
                }
            }
        }

        foreach (var tableConstraintCtx in tableConstraintContexts)
        {
            if (!tableConstraintCtx.IsForeignConstraint()) continue;

            {
                var foreignKey = tableConstraintCtx.GetForeignKey();
                if (foreignKey is not null) foreignKeys.Add(foreignKey);
            }
        }


        return foreignKeys;
    }

    internal static List<UniqueKey>? GetUniqueKeys(this TableelementlistContext context)
    {
        var tableConstraintContexts = new List<TableconstraintContext>();

        var columnsWithConstraints = new List<ColumnDefContext>();
        var uniqueKeys = new List<UniqueKey>();

        foreach (var tableElement in context.tableelement())
        {
            if (tableElement.tableconstraint() is not null)
            {
                tableConstraintContexts.Add(tableElement.tableconstraint());
            }
            else if (tableElement.columnDef()?.colquallist()?.colconstraint() is not null)
            {
                foreach (var constraint in tableElement.columnDef().colquallist().colconstraint())
                {
                    if (constraint.colconstraintelem()?.unique_constraint() is not null)
                    {
                        columnsWithConstraints.Add(tableElement.columnDef());
                    }
                }
            }
        }

        foreach (var constraintCtx in tableConstraintContexts)
        {
            if (constraintCtx.constraintelem().UNIQUE() is null) continue;

            // As in GetUniqueConstraints, each column in a UNIQUE (a, b) list gives its own
            // single-column key, both named after the constraint.
            foreach (
                var columnCtx in constraintCtx.constraintelem()?.columnlist()?.columnElem()!)
            {
                var uniqueKey = new UniqueKey()
                {
                    Name = constraintCtx.name()?.GetText().RemoveWrapping()
                };

                uniqueKey.Columns.Add(columnCtx.GetText().RemoveWrapping());
                uniqueKeys.Add(uniqueKey);
            }
        }

        foreach (var column in columnsWithConstraints)
        {
            // Inline UNIQUE keys are unnamed and come after all table-level ones.
            var uniqueKey = new UniqueKey()
            {
                Columns = { column.colid()?.GetText().RemoveWrapping() }
            };

            uniqueKeys.Add(uniqueKey);
        }

        return uniqueKeys;
    }
}
