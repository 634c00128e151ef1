/*
 * Holds a parsed function: schema, name, parameters, body text, position and parsed statements.
 * ToString qualifies the name: schema dbo and name f give "dbo.f", while an empty schema gives
 * just "f".
 */
using Parsers.Domain.Statements;
using System.Collections.Generic;

#nullable enable

namespace Parsers.Domain;

public class Function
{
    public string Schema { get; internal set; } = string.Empty;
    public string Name { get; internal set; } = string.Empty;

    public List<Parameter> Parameters { get; internal set; } = [];

    public List<IStatement> Statements { get; internal set; } = [];

    public string? Body { get; internal set; }

    public Position? Position { get; internal set; }

    public override string ToString()
    {
        if (!string.IsNullOrEmpty(Schema))
        {
            return Schema + '.' + Name;
        }

        return Name;
    }
}
