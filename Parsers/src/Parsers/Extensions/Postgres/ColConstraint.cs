/*
 * Tells whether a column constraint has a REFERENCES clause, which makes it a foreign key.
 */
using Parsers.Domain.Statements;

namespace Parsers.Extensions.Postgres
{

    internal static class ColConstraint
    {
        internal static bool HasForeignConstraint(this PostgreSQLParser.ColconstraintContext context)
            => context.colconstraintelem()?.references_constraint() is not null;
    }


}
