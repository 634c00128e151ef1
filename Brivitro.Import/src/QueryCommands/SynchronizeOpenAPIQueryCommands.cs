/*
 * Supplies the synchronization query set for an OpenAPI source, which has no SQL catalog. The
 * table, column, dependency, relation, trigger and unique-constraint methods each return one empty
 * query string. The parameter query returns no entries. Asking to count or list functions,
 * procedures or views throws NotSupportedException, so callers must leave those object kinds out
 * for this source.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using System;
using System.Collections.Generic;

namespace Brivitro.Import.QueryCommands
{
    public class SynchronizeOpenAPIQueryCommands : SynchronizeDatabaseQueryCommands
    {
        public SynchronizeOpenAPIQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            // A one-element sequence makes a caller that loops over the queries run exactly one
            // pass, even though the pass has no query text.
            return new string[] { "" };
        }

        public override IEnumerable<string> CountFunctionsQuery()
        {
            // This throws rather than returning nothing, so a call here fails at once instead of
            // reporting zero functions.
            throw new NotSupportedException();
        }

        public override IEnumerable<string> CountProceduresQuery()
        {
            throw new NotSupportedException();
        }

        public override IEnumerable<string> CountTablesQuery()
        {
            return new string[] { "" };
        }

        public override IEnumerable<string> CountViewsQuery()
        {
            throw new NotSupportedException();
        }

        public override IEnumerable<string> DependenciesQuery()
        {
            return new string[] { "" };
        }

        public override IEnumerable<string> GetFunctionsQuery()
        {
            throw new NotSupportedException();
        }

        public override IEnumerable<string> GetProceduresQuery()
        {
            throw new NotSupportedException();
        }

        public override IEnumerable<string> GetTablesQuery()
        {
            return new string[] { "" };
        }

        public override IEnumerable<string> GetViewsQuery()
        {
            throw new NotSupportedException();
        }

        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            // This is empty, unlike the one-element results elsewhere, so a loop over the
            // parameter queries runs no passes.
            return Array.Empty<string>();
        }

        public override IEnumerable<string> RelationsQuery()
        {
            return new string[] { "" };
        }

        public override IEnumerable<string> TriggersQuery()
        {
            return new string[] { "" };
        }

        public override IEnumerable<string> UniqueConstraintsQuery()
        {
            return new string[] { "" };
        }
    }
}
