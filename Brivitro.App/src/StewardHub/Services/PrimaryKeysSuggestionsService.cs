/*
 * Stores suggested primary keys in two saved steps: the key records are inserted and saved, then
 * their unique key columns are inserted against the returned keys and saved again.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.StewardHub.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.StewardHub.Services;

public class PrimaryKeysSuggestionsService : IPrimaryKeysSuggestionsService
{
    private readonly IUnitOfWork unitOfWork;

    public PrimaryKeysSuggestionsService(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task InsertPrimaryKeysAsync(List<TableSuggestionRow> tableSuggestionRows, CancellationToken cancellationToken)
    {
        var primaryKeys = await unitOfWork.StewardHub.PrimaryKeys.InsertPrimaryKeysAsync(tableSuggestionRows, cancellationToken);
        // This save comes before the column insert, which takes the keys returned above; the
        // cancellation token is passed to neither save.
        unitOfWork.Save();
        await unitOfWork.StewardHub.PrimaryKeys.InsertUniqueKeysColumnsAsync(tableSuggestionRows, primaryKeys, cancellationToken);
        unitOfWork.Save();
    }
}
