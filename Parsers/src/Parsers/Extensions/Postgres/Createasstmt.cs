/*
 * Builds a create-table model from CREATE TABLE AS. Three cases are checked in order. If the first
 * simple select reads from a relation, the new table is recorded as copied from that table. If it
 * is a VALUES list, the table gets an empty query. Otherwise the select is parsed into a query,
 * and an explicit column list renames its result columns.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;
using Antlr4.Runtime;


namespace Parsers.Extensions.Postgres
{

    internal static class Createasstmt
    {
        private static void AssignDefinedColumnNames(this PostgreSQLParser.ColumnlistContext context, IList<Domain.Column> resultColumns)
        {
            IList<PostgreSQLParser.ColidContext>? columnAliases = context.GetEveryChild<PostgreSQLParser.ColidContext>()
                    ?? Array.Empty<PostgreSQLParser.ColidContext>();

            // Renaming happens only when the alias count equals the result column count; for
            // example, two names over three columns leave all three unchanged.
            if (columnAliases.Count != resultColumns.Count)
                return;

            int idx = 0;
            
            foreach (PostgreSQLParser.ColidContext item in columnAliases)
            {
                string? colName = item.GetText()?.RemoveWrapping();
                resultColumns[idx].Name = colName;
                idx++;
            }
        }
        
        internal static CreateTable? GetCreateTable(this PostgreSQLParser.CreateasstmtContext context)
        {
            if (context is null)
                return null;

            var qualifiedName = context.create_as_target()?.qualified_name();
            // True only when the data clause contains NO, as in WITH NO DATA; this flag is passed
            // on in all three cases.
            bool withNoData = context.with_data_clause()?.NO() is not null;

            // when a select with an aggregate function is assigned the new name of the mapped table is assigned to the expression field;
            // therefore we can exploite that.
            if (context.TryGetTableDataCopiedFrom(out Table? tableFrom))
            {
                string? tmpTableName = qualifiedName?.GetTableName();
                // The schema falls back to an empty string here, while the other two cases pass it
                // through as possibly null.
                string tmpTableSchema = qualifiedName?.GetTableSchema() ?? string.Empty;
                return CreateTable.NewTableCopiedFrom(tmpTableName, tmpTableSchema, tableFrom, context.GetPosition(), context.GetFullText(), withNoData, string.Empty);
            }

            if (context.HasValuesClause())
                return new CreateTable(context.GetPosition(), context.GetFullText(), qualifiedName?.GetTableName(), Query.Empty, withNoData, qualifiedName?.GetTableSchema(), string.Empty);

            Query query = context.selectstmt()?.GetQuery() ?? Query.Empty;
            context.create_as_target()?.opt_column_list()?.columnlist()?.AssignDefinedColumnNames(query.ResultColumns);

            return new CreateTable(context.GetPosition(), context.GetFullText(), qualifiedName?.GetTableName(), query, withNoData, qualifiedName?.GetTableSchema(), string.Empty);
        }


        private static bool TryGetTableDataCopiedFrom(this PostgreSQLParser.CreateasstmtContext context, out Table? table)
        {
            // Only the first simple select is inspected; if it has no relation_expr, the method
            // returns false and the other cases are tried.
            var relationExpr = context.GetFirstDescendant<PostgreSQLParser.Simple_selectContext>()?.relation_expr();
            
            if (relationExpr is null)
            {
                table = null;
                return false;
            }
            var tableSchema = relationExpr.qualified_name()?.GetTableSchema();
            var tableName = relationExpr.qualified_name()?.GetTableName();

            table = Table.New(tableName, null, tableSchema);
            return true;
        }

        private static bool HasValuesClause(this PostgreSQLParser.CreateasstmtContext context)
            => context.GetFirstDescendant<PostgreSQLParser.Simple_selectContext>()?.values_clause() is not null;
    }
}
