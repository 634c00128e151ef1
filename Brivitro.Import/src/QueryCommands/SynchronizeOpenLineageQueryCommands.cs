/*
 * Builds one import query with empty text for each object type in the inherited IncludedTypes set.
 * The list always follows the fixed order Primary, Function, StoredProcedure. Listing reuses the
 * counting method, so both calls produce the same list.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Import.QueryCommands
{
    public class SynchronizeOpenLineageQueryCommands : SynchronizeDatabaseQueryCommands
    {
        public SynchronizeOpenLineageQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        public override List<ImportQuery> CountObjectsQuery()
        {
            List<ImportQuery> queries = new List<ImportQuery>();
            // If IncludedTypes holds Function and Primary, the result is [Primary, Function]. An
            // empty set gives an empty list.
            if (IncludedTypes.Contains(FilterObjectType.Primary))
            {
                queries.Add(new ImportQuery(FilterObjectType.Primary, string.Empty));
            }
            if (IncludedTypes.Contains(FilterObjectType.Function))
            {
                queries.Add(new ImportQuery(FilterObjectType.Function, string.Empty));
            }
            if (IncludedTypes.Contains(FilterObjectType.StoredProcedure))
            {
                queries.Add(new ImportQuery(FilterObjectType.StoredProcedure, string.Empty));
            }
            return queries;
        }

        public override List<ImportQuery> GetObjectsQuery()
        {
            // Each call builds a fresh list, so callers may change it freely.
            return CountObjectsQuery();
        }
    }
}
