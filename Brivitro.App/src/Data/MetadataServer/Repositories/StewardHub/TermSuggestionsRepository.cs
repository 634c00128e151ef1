/*
 * Serves glossary term suggestions: one method rebuilds suggestion data by clearing detail rows
 * and running an SQL script, while the others query SuggestionsGlossaryTerms and its details. A
 * suggestion is pending when Approved is null and no glossary term already has its title.
 * GetSuggestedTerms holds that filter for both the counter and the list, so the two agree.
 * AutoMapper is used only to project the columns linked to a chosen term.
 */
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
public class TermSuggestionsRepository : Repository<SuggestionsGlossaryTerms>, ITermSuggestionsRepository
{
    private const string SQLFILE_LOAD_GLOSSARY_TERM_SUGGESTIONS = "Manipulation.Suggestions.LoadGlossaryTermSuggestions.sql";

    private readonly IMapper mapper;

    public TermSuggestionsRepository(RepositoryDbContext context, IMapper mapper) : base(context)
    {
        this.mapper = mapper;
    }

    /// <summary>
    /// Deletes every SuggestionsGlossaryTermsDetails row before executing the script, so the script
    /// runs against empty details; the token reaches only the delete, not the raw SQL call.
    /// </summary>
    public async Task LoadGlossaryTermSuggestionsAsync(CancellationToken cancellationToken)
    {
        await context.SuggestionsGlossaryTermsDetails.DeleteFromQueryAsync(cancellationToken);
        var sqlReader = new SqlFileReader();
        var sqlFile = sqlReader.ReadSqlFile(SQLFILE_LOAD_GLOSSARY_TERM_SUGGESTIONS);
        await context.Database.ExecuteSqlRawAsync(sqlFile.GetQuery());
    }

    public async Task<int> GetSuggestedTermsCounterAsync(CancellationToken cancellationToken)
    {
        return await GetSuggestedTerms().CountAsync(cancellationToken);
    }

    public async Task<IEnumerable<TermSuggestion>> GetTermSuggestionsAsync(CancellationToken cancellationToken)
    {
        // Null scores become 0, then results sort by score descending and name ascending: B=5,
        // A=null, C=5 give B, C, A.
        return await GetSuggestedTerms().Select(x => new TermSuggestion
        {
            SuggestionId = x.SuggestionId,
            Name = x.Term,
            Counter = x.Score ?? 0
        }).OrderByDescending(x => x.Counter).ThenBy(x => x.Name).ToListAsync(cancellationToken);
    }

    public async Task<IEnumerable<ColumnForLinkingSuggestion>> GetColumnsByTermNameAsync(string termName, CancellationToken cancellationToken)
    {
        // Matches Term exactly; Distinct drops a column that repeats across detail rows before it
        // is projected.
        return await context.SuggestionsGlossaryTermsDetails.Where(s => s.Term == termName).Select(x => x.Column).Distinct()
                            .ProjectTo<ColumnForLinkingSuggestion>(this.mapper.ConfigurationProvider).ToListAsync(cancellationToken);
    }

    public async Task<IList<int>> GetTermSuggestionsProgressDataAsync()
    {
        // Keeps every decided suggestion plus pending ones whose term is not yet a glossary title,
        // then returns [total, pending, approved]; suggestions with Approved false count only in
        // the total.
        var suggestions = await table.Where(x => !(context.GlossaryTerms.Any(y => y.Title == x.Term) && x.Approved == null))
                                     .Select(x => new { x.SuggestionId, x.Approved }).ToArrayAsync();
        return new int[]
        {
            suggestions.Length,
            suggestions.Where(x => x.Approved is null).Count(),
            suggestions.Where(x => x.Approved is true).Count()
        };
    }

    /// <summary>
    /// Shared pending filter; since it stays an IQueryable, callers' count and projection run in
    /// the database.
    /// </summary>
    private IQueryable<SuggestionsGlossaryTerms> GetSuggestedTerms()
    {
        return table.Where(x => !context.GlossaryTerms.Any(y => y.Title == x.Term) && x.Approved == null);
    }
}
