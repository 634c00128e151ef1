/*
 * Describes one join: its type text, the joined table, the full condition text and the column
 * pairs of its condition. The fields are set once, a null condition list becomes empty, and
 * DefaultJoinType supplies "INNER".
 */
using System.Collections.Generic;

#nullable enable

namespace Parsers.Domain;

public class Join
{
    public readonly string Type;
    public readonly Table JoinedTable;
    public readonly string FullCondition;
    public readonly List<JoinCondition> JoinConditions;

    public Join(string type, Table joinedTable, string fullCondition, List<JoinCondition>? joinConditions)
    {
        Type = type;
        JoinedTable = joinedTable;
        FullCondition = fullCondition;
        JoinConditions = joinConditions ?? [];
    }

    internal const string DefaultJoinType = "INNER";
}
