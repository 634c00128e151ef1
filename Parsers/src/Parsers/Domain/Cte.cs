/*
 * Represents a common table expression as a Subquery with a name, an optional alias and its query,
 * tagged with the CTE subtype. ToEnumerableCte maps name-to-query entries lazily and turns a null
 * dictionary into null.
 */
using Parsers.Domain.Statements;
using System.Collections.Generic;
using System.Linq;

#nullable enable

namespace Parsers.Domain;

internal class Cte : Subquery
{
    internal Cte(string name, Query query)
    {
        Identifier = new ObjectIdentifier(name);
        Query = query;

        Subtype = "CTE";
    }

    internal Cte(string name, string alias, Query query)
    {
        Identifier = new ObjectIdentifier(name);
        Alias = alias;
        Query = query;

        Subtype = "CTE";
    }

    internal static IEnumerable<Cte>? ToEnumerableCte(Dictionary<string, Query>? cteData)
    {
        return cteData?.Select(cte => new Cte(cte.Key, cte.Value));
    }
}
