/*
 * Builds a sequence Column from a sequence reference with an optional schema; the value-type
 * keyword is upper-cased, so its source casing makes no difference.
 */
using Parsers.Domain;

namespace Parsers.Extensions.PlSql;

internal static class SequenceValue
{
    internal static Column GetColumn(this PlSqlParser.Sequence_valueContext context)
    {
        var schemaName = context.schema?.GetFullText();
        var seqName = context.seqName.GetFullText();
        
        return Column.NewSequence(context.valueType.Text.ToUpper(), seqName, schemaName, null, null, null, context.GetPosition());
    }
}
