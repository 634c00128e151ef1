/*
 * Resolves a column's linked lookup, which is null when there is none, and only then that lookup's
 * approved values.
 */
#nullable enable
using System.Collections.Generic;

namespace Brivitro.DataQuality.Interfaces;

public interface ILookupValuesVariableProcessorRepositoryDataProvider
{
    int? GetLinkedLookupId(int columnId);

    List<string> GetLookupApprovedValues(int lookupId);
}
