/*
 * Supplies the QlikSense query set by overriding the base query methods with no SQL at all.
 * Tables, columns, relations, parameters and table counts yield a single empty string. Views,
 * functions, procedures, unique constraints, triggers, dependencies and their counts yield an
 * empty sequence. The two groups therefore differ in whether any element reaches the caller.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools;
using System.Collections.Generic;

namespace Brivitro.Import.QueryCommands
{
    public class SynchronizeQlikSenseQueryCommands : SynchronizeDatabaseQueryCommands
    {
        public SynchronizeQlikSenseQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        public override IEnumerable<string> GetTablesQuery()
        {
            // This yields one element, so a loop over the sequence runs once with an empty query
            // text rather than not at all.
            yield return string.Empty;
        }

        public override IEnumerable<string> GetViewsQuery()
        {
            // This yields no elements at all, unlike the methods that yield a single empty string.
            yield break;
        }

        public override IEnumerable<string> RelationsQuery()
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> UniqueConstraintsQuery()
        {
            yield break;
        }

        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> GetFunctionsQuery()
        {
            yield break;
        }

        public override IEnumerable<string> GetProceduresQuery()
        {
            yield break;
        }

        public override IEnumerable<string> CountFunctionsQuery()
        {
            yield break;
        }

        public override IEnumerable<string> CountProceduresQuery()
        {
            yield break;
        }

        public override IEnumerable<string> TriggersQuery()
        {
            yield break;
        }

        public override IEnumerable<string> CountTablesQuery()
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> CountViewsQuery()
        {
            yield break;
        }

        public override IEnumerable<string> DependenciesQuery()
        {
            yield break;
        }
    }
}
