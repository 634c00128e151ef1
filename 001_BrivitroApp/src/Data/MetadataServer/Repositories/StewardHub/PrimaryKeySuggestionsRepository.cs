using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.Sql.SqlServer.Helpers;
using Brivitro.Data.Helpers.Extensions;
using Brivitro.Data.Base.Tools;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Extensions.QueryableExtensions;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub;

/// <summary>
/// Repository for suggested primary keys; the table it wraps holds the suggestions, while the
/// details set is rebuilt wholesale by the stored script.
/// </summary>
public sealed class PrimaryKeySuggestionsRepository : Repository<SuggestionsPrimaryKeys>, IPrimaryKeySuggestionsRepository
{
    private const string SQLFILE_PRIMARY_KEYS_LINKS_DETAILS = "Manipulation.Suggestions.LoadPrimaryKeysDetails.sql";
    public PrimaryKeySuggestionsRepository(RepositoryDbContext context) : base(context)
    {
    }

    public async Task LoadPrimaryDetailsSuggestionsAsync(System.Threading.CancellationToken cancellationToken)
    {
        // Details are deleted before the script runs so a reload replaces the set instead of
        // adding rows next to the old ones.
        await context.SuggestionsPrimaryKeysDetails.DeleteFromQueryAsync(cancellationToken);
        var script = new SqlFileReader().ReadSqlFile(SQLFILE_PRIMARY_KEYS_LINKS_DETAILS).GetQuery();
        await context.Database.ExecuteSqlRawAsync(script, cancellationToken);
    }
    public async Task<IEnumerable<SuggestionsColumns>?> GetSuggestionsColumnsAsync(
        HashSet<string> objectTypes, List<int> databaseIds, System.Threading.CancellationToken cancellationToken)
    {
        // An empty objectTypes or databaseIds set matches nothing, so an empty list comes back,
        // not the full set.
        return await GetSuggestionsQuery()
            ?.Where(x =>
                databaseIds.Contains(x.ObjectDocumentationId) &&
                objectTypes.Contains(x.ObjectType))
            .ToListAsync(cancellationToken);
    }

    public void ApproveSuggestion(int suggestionId)
    {
        ProcessSuggestion(suggestionId, true);
    }

    public void RejectSuggestion(int suggestionId)
    {
        ProcessSuggestion(suggestionId, false);
    }

    private void ProcessSuggestion(int suggestionId, bool isApproved)
    {
        // Loaded with tracking so the field changes below are picked up by the context; this
        // method does not save them.
        var suggestion = table
            .AsTracking()
            .FirstOrDefault(x => x.SuggestionId == suggestionId);

        // An unknown id is ignored without error.
        if (suggestion == null)
        {
            return;
        }
        suggestion.Approved = isApproved;
        // ApprovedBy and ApprovedAt are set for rejections too, so they record who decided and
        // when, not only approvals.
        suggestion.ApprovedBy = LoginStrategy.GetUserName();
        suggestion.ApprovedAt = DateTime.UtcNow;

    }
    public async Task<int> GetSuggestionsCounterAsync(CancellationToken cancellationToken)
    {
        var counter = 0;
        // The count adds the suggestion rows and the detail rows, e.g. 5 suggestions and 12
        // details give 17.
        counter += (await table.ToListAsync(cancellationToken: cancellationToken)).Count;
        counter += (await context.SuggestionsPrimaryKeysDetails.ToListAsync(cancellationToken)).Count;

        return counter;
    }
    public async Task<List<SuggestionsColumns>?> GetSuggestionsForDashboardAsync(System.Threading.CancellationToken cancellationToken)
    {
        var query = GetSuggestionsQuery();

        return await query?.ToListAsync(cancellationToken);
    }
}
