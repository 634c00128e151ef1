/*
 * Lazily maps procedure parameter declarations to Parameter objects, yielding nothing for a null
 * input.
 */
using System.Collections.Generic;
using Parsers.Domain;

namespace Parsers.Extensions.TSql;

internal static class ProcedureParamContext
{
    internal static IEnumerable<Parameter> GetParameters(this IEnumerable<TSqlParser.Procedure_paramContext>? contexts)
    {
        if (contexts is null)
        {
            yield break;
        }

        foreach (var paramCtx in contexts)
        {
            var paramName = paramCtx.LOCAL_ID()?.GetText().RemoveWrapping();
            // Without a declared data type, both the type and the length stay null.
            var (dataType, length) = paramCtx.data_type()?.GetDataType() ?? (null, null);
            // The mode is IN unless an OUT or OUTPUT keyword switches it to the out mode.
            var paramMode = "IN";
            if (paramCtx.OUT() != null || paramCtx.OUTPUT() != null)
            {
                paramMode = Parameter.ModeOut;
            }

            yield return new Parameter { Name = paramName, DataType = dataType, Length = length, Mode = paramMode };
        }
    }
}
