/*
 * Dispatches a PostgreSQL select-list target to the GetColumn overload for its concrete node type.
 * Any other kind of target, including null, returns null.
 */
using Parsers.Domain;
using static PostgreSQLParser;

namespace Parsers.Extensions.Postgres;

internal static class TargetEl
{
    internal static Column GetColumn(this Target_elContext ctx) => ctx switch
    {
        ColumnTargetContext c => c.GetColumn(),
        ExprTargetContext c => c.GetColumn(),
        FuncTargetContext c => c.GetColumn(),
        StarTargetContext c => c.GetColumn(),
        SubqueryTargetContext c => c.GetColumn(),
        SequenceValTargetContext c => c.GetColumn(),
        _ => null
    };
}
