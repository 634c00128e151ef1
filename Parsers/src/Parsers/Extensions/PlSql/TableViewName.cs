/*
 * Builds a Table identifier from a possibly qualified table or view name, such as hr.emp, giving
 * schema hr and name emp.
 */
using Parsers.Domain;

namespace Parsers.Extensions.PlSql;

internal static class TableViewName
{
    /// <summary>
    /// When there is a second part, it is the name; otherwise the lone first identifier is the
    /// name, so emp gives name emp.
    /// </summary>
    internal static string GetName(this PlSqlParser.Tableview_nameContext context)
        => context.id_expression()?.GetText().RemoveWrapping()
           ?? context?.first_iden?.GetText().RemoveWrapping()
           ?? string.Empty;

    /// <summary>
    /// A schema exists only when there is a second part; for plain emp it is empty.
    /// </summary>
    internal static string GetSchema(this PlSqlParser.Tableview_nameContext context)
    {
        if (context.id_expression() == null)
            return string.Empty;
        
        return context.first_iden?.GetText().RemoveWrapping() ?? string.Empty;
    }

    internal static Table GetTable(this PlSqlParser.Tableview_nameContext context, string alias = "")
    {
        if (context == null)
            return null;

        var name = context.GetName();
        var schema = context.GetSchema();
        // The server name, when present, becomes the database name; otherwise it is null.
        var dbName = context.server_name()?.GetFullText().RemoveWrapping();

        var objectIdentifier = new ObjectIdentifier(name, schema, null, dbName);
        return new Table { Identifier = objectIdentifier, Alias = alias };
    }
}
