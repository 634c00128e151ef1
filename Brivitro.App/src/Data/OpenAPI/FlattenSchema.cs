using System.Collections.Generic;
using Microsoft.OpenApi.Models;

namespace Brivitro.App.Data.OpenAPI;

/// <summary>
/// A schema with its allOf members merged in: their properties, anyOf and oneOf alternatives and
/// required names gathered in one place. The collections are copies, so merging never changes the
/// document's own schemas.
/// </summary>
internal class FlattenSchema
{
    public FlattenSchema(IDictionary<string, OpenApiSchema> properties, IList<OpenApiSchema> anyOf, IList<OpenApiSchema> oneOf, ISet<string> required)
    {
        Properties = new Dictionary<string, OpenApiSchema>(properties);
        AnyOf = new List<OpenApiSchema>(anyOf);
        OneOf = new List<OpenApiSchema>(oneOf);
        Required = new HashSet<string>(required);
    }

    public IDictionary<string, OpenApiSchema> Properties { get; }

    public IList<OpenApiSchema> AnyOf { get; set; }

    public IList<OpenApiSchema> OneOf { get; set; }

    public ISet<string> Required { get; }
}
