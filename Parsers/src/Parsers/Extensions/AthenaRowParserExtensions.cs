/*
 * Helpers over the AthenaRowParser parse tree that detect nested type definitions and read them
 * into AthenaParameter objects. GetNestedParameters walks each param of a data type's type_set and
 * recurses into any param whose own data type has a type_set, so nesting depth follows the tree.
 * Names and data types are taken from node text and lowercased.
 */
using Parsers.Domain;

namespace Parsers.Extensions;

public static class AthenaRowParserExtensions
{
    public static bool IsNested(this AthenaRowParser.ParamContext context)
    {
        return context.Parent.Parent is AthenaRowParser.Data_typeContext ;
    }

    public static bool HasNestedParameters(this AthenaRowParser.Data_typeContext context)
    {
        return context.type_set() is not null;
    }
    public static List<AthenaParameter> GetNestedParameters(this AthenaRowParser.Data_typeContext context)
    {
        var parameters = new List<AthenaParameter>();

        // Precondition: type_set() must be non-null, as checked by HasNestedParameters, or this
        // dereference fails.
        foreach (var param in context.type_set().param())
        {
            var column = new AthenaParameter();
            var nameParts = new List<string>();
            foreach (var id in  param.ID())
            {
                nameParts.Add(id.GetText().ToLowerInvariant());
            }
            
            // A param with a nested type_set gets its children first, and its DataType is the
            // lowercased text of the whole type_set; a param with no data_type is skipped.
            if (param.data_type()?.type_set() is not null)
            {
                column.NestedParameters.AddRange(GetNestedParameters(param.data_type()));
                column.DataType = param.data_type().type_set().GetText().ToLowerInvariant();
                foreach (var namePart in nameParts)
                {
                    // Each ID is appended with a trailing space, so IDs "Foo" and "Bar" give "foo
                    // bar ".
                    column.Name += namePart + " ";
                }
                parameters.Add(column);
            }
            else if (param.data_type() is not null)
            {
                column.DataType = param.data_type().GetText().ToLowerInvariant();
                foreach (var namePart in nameParts)
                {
                    column.Name += namePart + " ";
                }
                parameters.Add(column);
            }
        }
        return parameters;
    }
}
