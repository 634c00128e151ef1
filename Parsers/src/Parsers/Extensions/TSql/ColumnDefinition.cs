/*
 * Builds a Column from a column definition and applies its inline constraints to a Table.
 * GetColumn reads name, data type and length, nullability, identity and default value, plus the
 * expression and its source columns for computed columns. The private helpers each scan the
 * column_constraint children for one token or clause. ApplyColumnDefinition adds the column to the
 * table, then adds primary, foreign and unique keys for matching inline constraints.
 */
using Parsers.Domain;

namespace Parsers.Extensions.TSql
{
    internal static class ColumnDefinition
    {
        /// <summary>
        /// Fallback text returned when a DEFAULT constraint has no readable value node.
        /// </summary>
        private const string Default = "DEFAULT";

        internal static Column GetColumn(this TSqlParser.Column_definitionContext context)
        {
            (string dtype, string dlength) = context.data_type()?.GetDataType() ?? (string.Empty, string.Empty);

            var column = new Column
            {
                Name = context.id_()?.FirstOrDefault()?.GetText()?.RemoveWrapping() ?? string.Empty,
                DataType = dtype,
                Length = dlength,
                Nullable = context.IsNullable(),
                Def = context.expression()?.GetFullText() ?? string.Empty,
                IsIdentity = context.IsIdentity(),
                DefaultValue = context.GetDefaultValue(),
            };

            if (column.IsIdentity)
            {
                // For identity columns the data type is replaced by the first identifier inside
                // data_type, dropping the value GetDataType returned.
                column.DataType = context.data_type()?.id_()?.First()?.GetText()?.RemoveWrapping() ?? string.Empty;
            }

            // A column with no data type but with an expression is computed. For example, Total AS
            // Price * Qty gets ComputedValue "Price * Qty", that expression's column as its
            // source, and type Expression.
            if (string.IsNullOrEmpty(column.DataType) && context.expression() is not null)
            {
                column.ComputedValue = context.expression().GetFullText();
                column.Source.Columns.AddIfNotNull(Expression.GetColumn(context.expression()));
                column.Type = ColumnType.Expression;
            }

            return column;
        }

        private static string GetDefaultValue(this TSqlParser.Column_definitionContext context)
        {
            foreach (TSqlParser.Column_constraintContext constraint in context.column_constraint() ?? Array.Empty<TSqlParser.Column_constraintContext>())
            {
                if (constraint.DEFAULT() is not null)
                {
                    // The first DEFAULT constraint decides. Its value text is passed through
                    // RemoveWrapping, or "DEFAULT" is returned when no value text exists, and no
                    // DEFAULT at all gives an empty string.
                    return constraint.table_constraint_default_value()?.GetFullText()?.RemoveWrapping() ?? Default;
                }
            }

            return string.Empty;
        }

        private static bool IsIdentity(this TSqlParser.Column_definitionContext context)
        {
            // Identity is checked in three places, in order: an IDENTITY token on the definition,
            // any column constraint with an IDENTITY token child, then IDENTITY inside the data
            // type.
            if (context.IDENTITY() is not null)
            {
                return true;
            }

            // find inline identity (deprecated)
            foreach (TSqlParser.Column_constraintContext constraint in context.column_constraint())
            {
                if (constraint.HasChildOfTokenType(TSqlParser.IDENTITY))
                {
                    return true;
                }
            }

            return context.data_type()?.IDENTITY() is not null;
        }

        /// <summary>
        /// The primary, unique and foreign checks each look only at the column constraints, for a
        /// child token of the matching type.
        /// </summary>
        internal static bool HasPrimaryConstraint(this TSqlParser.Column_definitionContext context)
        {
            // find inline primary key
            foreach (TSqlParser.Column_constraintContext constraint in context.column_constraint())
            {
                if (constraint.HasChildOfTokenType(TSqlParser.PRIMARY))
                {
                    return true;
                }
            }

            return false;
        }

        internal static bool HasUniqueConstraint(this TSqlParser.Column_definitionContext context)
        {
            // find inline unique key
            foreach (TSqlParser.Column_constraintContext constraint in context.column_constraint())
            {
                if (constraint.HasChildOfTokenType(TSqlParser.UNIQUE))
                {
                    return true;
                }
            }

            return false;
        }

        internal static bool HasForeignConstraint(this TSqlParser.Column_definitionContext context)
        {
            // find inline foreign key
            foreach (TSqlParser.Column_constraintContext constraint in context.column_constraint())
            {
                if (constraint.HasChildOfTokenType(TSqlParser.FOREIGN))
                {
                    return true;
                }
            }

            return false;
        }

        private static bool IsNullable(this TSqlParser.Column_definitionContext context)
        {
            if (context.null_notnull() is not null)
            {
                // An explicit NULL/NOT NULL on the definition decides first, then the first
                // constraint carrying one; a NOT token means not nullable.
                return context.null_notnull().NOT() is null;
            }

            foreach (TSqlParser.Column_constraintContext constraint in context.column_constraint() ?? Array.Empty<TSqlParser.Column_constraintContext>())
            {
                if (constraint.null_notnull() is not null)
                {
                    return constraint.null_notnull().NOT() is null;
                }
            }

            // With no explicit marker, a column without an expression is nullable and a computed
            // column is not.
            return context.expression() is null;
        }

        internal static void ApplyColumnDefinition(this TSqlParser.Column_definitionContext context, Table table)
        {
            if (context is null)
            {
                return;
            }

            // The column is added before keys are examined, and the steps below change this same
            // object, so the table sees the Nullable changes.
            Column column = context.GetColumn();

            table.Columns.Add(column);

            // PRIMARY
            if (context.HasPrimaryConstraint())
            {
                var pk = new PrimaryKey();

                pk.Columns.Add(column.Name);
                // Each inline primary key becomes its own single-column key named
                // PK_<table>_<random int>, e.g. PK_Orders_184732, so the name can differ between
                // runs.
                pk.Name = $"PK_{table.Identifier.Name}_{new Random().Next()}";

                table.PrimaryKeys.Add(pk);
                // Primary key columns are forced to non-nullable whatever IsNullable returned; the
                // unique branch below does the same.
                column.Nullable = false;
            }

            // FOREIGN KEY
            if (context.HasForeignConstraint())
            {
                // The referenced side comes from GetForeignConstraint, and this column is appended
                // as the key's local column.
                ForeignKey fk = context.GetForeignConstraint();
                fk.Columns.Add(column.Name);
                table.ForeignKeys.Add(fk);
            }

            // UNIQUE
            if (!context.HasUniqueConstraint())
            {
                return;
            }

            var uk = new UniqueKey();

            uk.Columns.Add(column.Name);
            table.UniqueKeys.Add(uk);
            column.Nullable = false;
        }
    }
}
