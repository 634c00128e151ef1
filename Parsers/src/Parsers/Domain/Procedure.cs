using Parsers.Domain.Statements;
using System.Collections.Generic;

#nullable enable

namespace Parsers.Domain;

/// <summary>
/// A parsed stored procedure (or package) with its parameters, inner statements and raw body.
/// </summary>
public class Procedure
{
    public ObjectIdentifier Identifier { get; internal set; } = ObjectIdentifier.Empty;

    public List<Parameter> Parameters { get; internal set; } = [];

    public List<IStatement> Statements { get; internal set; } = [];

    public string? Body { get; internal set; }

    public Position? Position { get; internal set; }

    public override string ToString() => Identifier.ToString();
}
