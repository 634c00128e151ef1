/*
 * Reduces a T-SQL data type node to a pair of type text and optional length text. The type name
 * comes from the node's full text or from its extended or unscaled type token. NATIONAL and
 * VARYING keywords are then wrapped around it, and identity types return no length.
 */
using System;
using System.Linq;

namespace Parsers.Extensions.TSql;

internal static class DataType
{
    private const string DatatypeSeparator = " ";

    internal static (string DataType, string? Length) GetDataType(this TSqlParser.Data_typeContext? context)
    {
        if (context is null)
        {
            return (null!, null);
        }

        // When name is set, or when there are no id_ parts, the whole node text is used; only when
        // name is null and id_ parts exist is the ext_type token preferred, then unscaled_type.
        var dataType = context
                      ?.name is null
                           ? context
                            ?.id_()
                            ?.FirstOrDefault()
                           is null
                               ? context.GetFullText()
                               : context
                                        ?.ext_type
                                        ?.GetText()
                                        ?.RemoveWrapping()
                                 ?? context
                                   ?.unscaled_type
                                   ?.GetText()
                                   ?.RemoveWrapping()
                          : context.GetFullText();

        // string.Join treats missing keywords as empty slots, so Trim removes the leftover spaces;
        // for example null, INT, null joins to " INT " and trims to "INT".
        dataType = string.Join(
                           DatatypeSeparator,
                           context?.NATIONAL()
                               ?.GetText(),
                           dataType,
                           context
                              ?.VARYING()
                              ?.GetText()
                       )
                      .Trim();

        if (context?.IDENTITY() is not null)
        {
            return (dataType, Length: null);
        }

        // Length comes from MAX first, then the scale value, then the identity values text; with
        // no length part all three are null.
        var length = context
                    .length()
                   ?.MAX()
                   ?.GetText()
                     ?? context
                       .length()
                      ?.scale_noparen
                      ?.Text
                       ?? context
                         .length()
                        ?.identity_values()
                        ?.GetFullText();

        return (dataType, length);
    }
}
