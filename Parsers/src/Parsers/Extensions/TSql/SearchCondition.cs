using Parsers.Domain;
using System.Collections.Generic; 
using static TSqlParser;

namespace Parsers.Extensions.TSql;

/// <summary>
/// Wrapper with methods on Search Condition.
/// <br>Search Condition is a complex rule that has many children, with all of them containing data
/// relevant to joins.</br>
/// <br><see href="https://learn.microsoft.com/pl-pl/sql/t-sql/queries/search-condition-transact-sql?view=sql-server-ver16">Search Condition</see></br> 
/// </summary>
public static class SearchCondition
{
    /// <summary>
    /// Returns one inner list per search condition, holding every column reference found anywhere
    /// inside it. A condition with no column references adds no entry, so the outer indexes need
    /// not match the input array.
    /// </summary>
    internal static List<List<JoinSource>> GetJoinSources(this Search_conditionContext[] contexts)
    {
        var result = new List<List<JoinSource>>();
        foreach (Search_conditionContext context in contexts)
        {
            var joinColumnContexts = context.GetEveryChild<Full_column_nameContext>();
            // Covers both a null child list and an empty one.
            if (joinColumnContexts?.Count is null or 0)
            {
                continue;
            }
            var list = new List<JoinSource>();
            foreach (Full_column_nameContext item in joinColumnContexts)
            {
                // The table name stays null when it is absent, while schema and database default
                // to empty strings. The column name is read without a null check, so every matched
                // context must carry one.
                var joinSource = new JoinSource
                {
                    Name = item.tablename?.GetText()?.RemoveWrapping(),
                    Column = item.column_name.GetText().RemoveWrapping(),
                    Schema = item.schema?.GetText()?.RemoveWrapping() ?? string.Empty,
                    Database = item.server?.GetText()?.RemoveWrapping() ?? string.Empty,
                };
                list.Add(joinSource);
            }
            result.Add(list);
        }
        return result;
    }
}
