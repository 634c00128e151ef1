/*
 * Serves suggestions that link lookups to columns for the steward hub. The load step clears the
 * details set and then runs four SQL files in a fixed order. The read methods keep links that are
 * pending (Approved null) and whose column has no LookupId, and project them with AutoMapper. The
 * progress method counts decided suggestions. A generic interface lets callers fetch and update
 * any suggestion type through the non-generic ISuggestedObjectRepository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.Sql.SqlServer.Helpers;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub;
using Lookups = Brivitro.Repository.EntityFrameworkModel.Models.Lookups;

/// <summary>
/// Default interface members route the non-generic suggestion calls to the typed
/// IRepository&lt;T&gt; members, so an implementer gets both just by declaring this interface.
/// </summary>
public interface ISuggestedObjectRepository<T> : IRepository<T>, ISuggestedObjectRepository
    where T : ApprovableSuggestion
{
    async Task<ApprovableSuggestion> ISuggestedObjectRepository.GetSuggestionAsync(int id)
    {
        return await GetAsync(id);
    }

    void ISuggestedObjectRepository.UpdateSuggestion(ApprovableSuggestion approvableSuggestion)
    {
        // The cast throws InvalidCastException when the argument is not a T, so callers must pass
        // the suggestion type this repository handles.
        Update((T)approvableSuggestion);
    }
}
    
public sealed class LookupsColumnsSuggestionsRepository : Repository<SuggestionsLookupsColumnLinks>, ILookupsColumnsSuggestionsRepository, ISuggestedObjectRepository<SuggestionsLookupsColumnLinks>
{
    /// <summary>
    /// SqlFileReader reads these SQL files; the three detail files run before the links file.
    /// </summary>
    private const string SQLFILE_LOAD_COLUMN_LINK_DETAILS_FROM_LOOKUPS = "Manipulation.Suggestions.LoadColumnLinkDetailsFromLookups.sql";
    private const string SQLFILE_LOAD_COLUMN_LINK_DETAILS_SAME_COLUMN_NAME = "Manipulation.Suggestions.LoadColumnLinkDetailsSameColumnName.sql";
    private const string SQLFILE_LOAD_COLUMN_LINK_DETAILS_SAME_TITLE = "Manipulation.Suggestions.LoadColumnLinkDetailsSameTitle.sql";
    private const string SQLFILE_LOAD_COLUMN_LINKS_FROM_DETAILS = "Manipulation.Suggestions.LoadColumnLinksFromDetails.sql";

    private readonly IMapper mapper;

    public LookupsColumnsSuggestionsRepository(RepositoryDbContext context, IMapper mapper) : base(context)
    {
        this.mapper = mapper;
    }

    public async Task LoadLookupsColumnLinksSuggestionsAsync(CancellationToken cancellationToken)
    {
        // Deletes from the whole, unfiltered details set before any script runs.
        await context.SuggestionsLookupsColumnLinksDetails.DeleteFromQueryAsync(cancellationToken);
        
        await context.Database.ExecuteSqlRawAsync(new SqlFileReader().ReadSqlFile(SQLFILE_LOAD_COLUMN_LINK_DETAILS_FROM_LOOKUPS).GetQuery(), cancellationToken);
        await context.Database.ExecuteSqlRawAsync(new SqlFileReader().ReadSqlFile(SQLFILE_LOAD_COLUMN_LINK_DETAILS_SAME_COLUMN_NAME).GetQuery(), cancellationToken);
        await context.Database.ExecuteSqlRawAsync(new SqlFileReader().ReadSqlFile(SQLFILE_LOAD_COLUMN_LINK_DETAILS_SAME_TITLE).GetQuery(), cancellationToken);

        // Runs only after the three detail scripts above have completed, because each call is
        // awaited in turn.
        await context.Database.ExecuteSqlRawAsync(new SqlFileReader().ReadSqlFile(SQLFILE_LOAD_COLUMN_LINKS_FROM_DETAILS).GetQuery(), cancellationToken);
    }

    public async Task<int> GetLookupsWithColumnLinksSuggestionsCounterAsync(CancellationToken cancellationToken)
    {
        // Uses the same query as GetLookupsAsync, so this count equals the number of lookups that
        // method returns.
        return await GetLookupsWithColumnLinksSuggestions().CountAsync(cancellationToken);
    }

    public async Task<IEnumerable<LookupForStewardHub>> GetLookupsAsync(CancellationToken cancellationToken)
    {
        // The projection runs inside the database query, and the list of the derived projection
        // type is returned through the base element type.
        return await GetLookupsWithColumnLinksSuggestions()
            .ProjectTo<LookupWithColumnLinksSuggestionsForStewardHub>(mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    public async Task<IList<ColumnForLinkingSuggestion>> GetSuggestedColumnsByLookupIdAsync(int lookupId,
        CancellationToken cancellationToken)
    {
        // Applies the same pending filter as GetLookupsWithColumnLinksSuggestions to a single
        // lookup; an unknown id gives an empty list.
        return await table
            .Where(x => x.LookupId == lookupId && x.Approved == null && x.Column.LookupId == null)
            .ProjectTo<ColumnForLinkingSuggestion>(mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    public async Task<IList<int>> GetLookupColumnLinksSuggestionsProgressDataAsync()
    {
        // Drops only rows that are still pending and whose column already has a lookup; decided
        // rows stay even when their column is linked.
        var countedSuggestions = await context.SuggestionsLookupsColumnLinks.Where(y => !(y.Column.LookupId != null && y.Approved == null)).Select(x =>
            new
            {
                SuggestionId = x.SuggestionId,
                Approved = x.Approved,
            }).ToArrayAsync();
        
        var recordsForReview = countedSuggestions.Count();
        var recordsMarkedAsApproved = countedSuggestions.Where(x => x.Approved.GetValueOrDefault()).Count();
        // Pending rows also land in this count because GetValueOrDefault gives false for null. For
        // Approved values true, false and null the method returns [3, 1, 2].
        var recordsMarkedAsRejected = countedSuggestions.Where(x => !x.Approved.GetValueOrDefault()).Count();

        return new [] { recordsForReview, recordsMarkedAsApproved, recordsMarkedAsRejected };
    }
        
    /// <summary>
    /// A lookup qualifies only if it has a pending link suggestion for an unlinked column and also
    /// a detail row for an unlinked column; either one alone is not enough.
    /// </summary>
    private IQueryable<Lookups> GetLookupsWithColumnLinksSuggestions()
    {
        return context.Lookups
            .Where(x => x.SuggestionsLookupsColumnLinks.Any(y => y.Approved == null && y.Column.LookupId == null) &&
                        x.SuggestionsLookupsColumnLinksDetails.Any(y => y.Column.LookupId == null));
    }

}
