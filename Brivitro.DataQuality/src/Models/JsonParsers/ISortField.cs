/*
 * Exposes a field's sort direction as SqlClient's SortOrder: Ascending, Descending or Unspecified.
 */
#nullable enable
using Microsoft.Data.SqlClient;

namespace Brivitro.DataQuality.Models.JsonParsers;

public interface ISortField
{
    SortOrder SortOrder { get; }
}
