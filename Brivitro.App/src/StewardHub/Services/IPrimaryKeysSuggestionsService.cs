/*
 * Contract that inserts primary keys for a list of table suggestion rows asynchronously, with
 * cancellation.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.StewardHub.Models;
using System.Collections.Generic;

namespace Brivitro.App.StewardHub.Services;

public interface IPrimaryKeysSuggestionsService
{
    Task InsertPrimaryKeysAsync(List<TableSuggestionRow> tableSuggestionRows, CancellationToken cancellationToken);
}
