/*
 * Manages suggested links between lookups and glossary terms for steward review. A refresh method
 * clears the details table and then runs two SQL scripts. The query methods count or list lookups
 * that have open suggestions, list the open terms for one lookup, and compute review progress. A
 * suggestion is open while Approved is null and its term has no glossary mapping to that lookup
 * with object type "LOOKUP".
 */
using AutoMapper;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper.QueryableExtensions;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.Sql.SqlServer.Helpers;

namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub;
using Lookups = Brivitro.Repository.EntityFrameworkModel.Models.Lookups;

public sealed class LookupsTermsSuggestionsRepository : Repository<SuggestionsLookupsTermLinks>,
    ILookupsTermsSuggestionsRepository
{
    /// <summary>
    /// Script names given to SqlFileReader by the refresh method, which runs them in this order.
    /// </summary>
    private const string SQLFILE_LOOKUPS_TERM_LINKS_DETAILS = "Manipulation.Suggestions.LoadLookupsTermLinksDetails.sql";
    private const string SQLFILE_LOOKUPS_TERM_LINKS_FROM_DETAILS = "Manipulation.Suggestions.LoadLookupsTermLinksFromDetails.sql";
    private readonly IMapper mapper;

    public LookupsTermsSuggestionsRepository(
        RepositoryDbContext context,
        IMapper mapper)
        : base(context)
    {
        this.mapper = mapper;
    }

    public async Task LoadLookupsTermLinkDetailsSuggestionsAsync(CancellationToken cancellationToken)
    {
        // Empties the details table first, so the scripts below fill it from an empty state.
        await context.SuggestionsLookupsTermLinksDetails.DeleteFromQueryAsync(cancellationToken);
        await context.Database.ExecuteSqlRawAsync(new SqlFileReader().ReadSqlFile(SQLFILE_LOOKUPS_TERM_LINKS_DETAILS).GetQuery(), cancellationToken);
        await context.Database.ExecuteSqlRawAsync(new SqlFileReader().ReadSqlFile(SQLFILE_LOOKUPS_TERM_LINKS_FROM_DETAILS).GetQuery(), cancellationToken);
    }

    public async Task<int> GetLookupsWithTermLinksSuggestionsCounterAsync(
        CancellationToken cancellationToken)
    {
        // Counts the same filtered lookups that GetLookupsWithTermsSuggestionsAsync projects, so
        // the count and the list agree.
        return await GetLookupsWithTermLinksSuggestions()
            .CountAsync(cancellationToken);
    }

    public async Task<IList<LookupWithTermLinksSuggestionsForStewardHub>> GetLookupsWithTermsSuggestionsAsync(
        CancellationToken cancellationToken)
    {
        return await GetLookupsWithTermLinksSuggestions()
            .ProjectTo<LookupWithTermLinksSuggestionsForStewardHub>(mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    public async Task<IList<TermForLinkingSuggestion>> GetSuggestedTermsByLookupIdAsync(
        int lookupId, CancellationToken cancellationToken)
    {
        // Returns an empty list when the lookup has no open suggestions.
        return await table
                .Where(s => s.LookupId == lookupId && s.Approved == null && 
                            !s.Term.GlossaryMappings.Any(m => m.ObjectId == lookupId && m.ObjectType == "LOOKUP"))
                .ProjectTo<TermForLinkingSuggestion>(mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    public async Task<IList<int>> GetLookupTermLinksSuggestionsProgressDataAsync()
    {
        // Fetches reviewed rows plus unreviewed rows whose term is still unmapped, then counts
        // them in memory. No cancellation token is passed.
        var result = await context.SuggestionsLookupsTermLinks.Where(x => x.Approved != null || 
                          !x.Term.GlossaryMappings.Any(y => y.ObjectId == x.LookupId && y.ObjectType == "LOOKUP"))
            .ToArrayAsync();
        var approved = result.Count(x => x.Approved == true);
        var declined = result.Count(x => x.Approved == false);
        // Returns total, approved and declined: for example, 10 rows with 3 true and 2 false give
        // [10, 3, 2], leaving 5 open.
        return new[] { result.Length, approved, declined };
    }

    private IQueryable<Lookups> GetLookupsWithTermLinksSuggestions()
    {
        // Keeps a lookup only if it has an open, unmapped suggestion and also a details row whose
        // term is unmapped for that same lookup id.
        return context.Lookups.Where(x => x.SuggestionsLookupsTermLinks.Any(y => y.Approved == null && !y.Term.GlossaryMappings.Any(z => z.ObjectId == x.LookupId && z.ObjectType == "LOOKUP")) &&
                                          x.SuggestionsLookupsTermLinksDetails.Any(y => !y.TermNavigation.GlossaryMappings.Any(z => z.ObjectId == x.LookupId && z.ObjectType == "LOOKUP")));
    }
}
