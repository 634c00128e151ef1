using Parsers.Domain.Statements;

namespace Parsers.Domain;

/// <summary>
/// A subquery is modelled as a table so it can sit in table reference lists.
/// </summary>
internal abstract class Subquery : Table
{
	internal Query Query { get; init; } // the query inside the subquery e.g SELECT * FROM (SELECT * FROM TABLE)
}
