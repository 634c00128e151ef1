/*
 * Serves lookup suggestions: a reload step clears the detail rows and runs three embedded SQL
 * scripts in sequence, and query methods count, list and measure progress over suggestions whose
 * name matches no existing lookup. The approve and reject methods only mark tracked entities and
 * never call SaveChanges themselves.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.Sql.SqlServer.Helpers;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Data.Base.Tools;
using Brivitro.Model.Data.StewardHub.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub
{
	public sealed class LookupSuggestionsRepository : Repository<SuggestionsLookups>, ILookupSuggestionsRepository
	{
		private const string SQLFILE_LOAD_LOOKUPS_DETAILS_SUGGESTIONS = "Manipulation.Suggestions.LoadLookupsDetailsSuggestions.sql";
		private const string SQLFILE_LOOKUPS_DETAILS_SUGGESTIONS_UPDATE_TOP_VALUES = "Manipulation.Suggestions.LookupsDetailsSuggestionsUpdateTopValues.sql";
		private const string SQLFILE_LOAD_SUGGESTIONS_LOOKUPS_FROM_DETAILS = "Manipulation.Suggestions.LoadLookupsFromDetails.sql";

		private readonly IMapper mapper;
		public LookupSuggestionsRepository(RepositoryDbContext context, IMapper mapper) : base(context) {
			this.mapper = mapper;
		}

		public async Task LoadLookupDetailsSuggestionsAsync(CancellationToken cancellationToken)
		{
			// Detail rows are removed before the load script runs, so repeated reloads start from
			// an empty detail table; the three scripts then run one after another on this context.
			await context.SuggestionsLookupsDetails.DeleteFromQueryAsync(cancellationToken);
			await context.Database.ExecuteSqlRawAsync(new SqlFileReader().ReadSqlFile(SQLFILE_LOAD_LOOKUPS_DETAILS_SUGGESTIONS).GetQuery(), cancellationToken);

			await context.Database.ExecuteSqlRawAsync(new SqlFileReader().ReadSqlFile(SQLFILE_LOOKUPS_DETAILS_SUGGESTIONS_UPDATE_TOP_VALUES).GetQuery(), cancellationToken);
			await context.Database.ExecuteSqlRawAsync(new SqlFileReader().ReadSqlFile(SQLFILE_LOAD_SUGGESTIONS_LOOKUPS_FROM_DETAILS).GetQuery(), cancellationToken);
		}

		public async Task<int> GetSuggestedLookupsCounterAsync(CancellationToken cancellationToken) {
			// Uses the same filter as the list method, so this count equals the length of that
			// list.
			return await GetSuggestedLookups().CountAsync(cancellationToken);
		}

		public async Task<IList<LookupSuggestion>> GetLookupSuggestionsAsync(CancellationToken cancellationToken) {
			// A null score becomes 0; ties sort by name, so scores 5, 5 and null for B, A and C
			// give A, B, then C with 0.
			return await GetSuggestedLookups()
				.Select(x => new LookupSuggestion {
					SuggestionId = x.SuggestionId,
					Name = x.Lookup,
					Counter = (x.Score ?? 0)
				})
				.OrderByDescending(x => x.Counter)
				.ThenBy(x => x.Name)
				.ToListAsync(cancellationToken);
		}

		public async Task<IList<int>> GetLookupSuggestionsProgressDataAsync()
		{
			// Decided suggestions are all counted; undecided ones only while no lookup has their name.
			var result = await table.Where(x => x.Approved != null || !context.Lookups.Any(y => y.Name == x.Lookup)).ToArrayAsync();
			// Returns total, approved and declined; the undecided count is the total minus the
			// other two, so 10 rows with 4 approved and 2 declined give {10, 4, 2}.
			var resultCount = result.Length;
			// GetValueOrDefault turns null into false, so only explicit approvals count here.
			var approvedCount = result.Where(x => x.Approved.GetValueOrDefault()).Count();
			var declinedCount = result.Where(x => x.Approved == false).Count();

			return new[] { resultCount, approvedCount, declinedCount };
		}

		public async Task<IList<ColumnForLinkingSuggestion>> GetColumnsByLookupNameAsync(string lookupName, CancellationToken cancellationToken) {
			// Keeps only columns not yet linked to any lookup; Distinct drops a column named by
			// several detail rows.
			return await context.SuggestionsLookupsDetails.Where(s => s.Column!.LookupId == null && s.Lookup == lookupName)
				.Select(s => s.Column).Distinct().ProjectTo<ColumnForLinkingSuggestion>(mapper.ConfigurationProvider).ToListAsync(cancellationToken);
		}

		public void ApproveSuggestion(int suggestionId) {
			
			// AsTracking lets the changes below be picked up on a later save; an unknown id does
			// nothing.
			var suggestion = table.AsTracking().FirstOrDefault(x => x.SuggestionId == suggestionId);
			if(suggestion != null) {
				suggestion.Approved = true;
				suggestion.ApprovedBy = LoginStrategy.GetUserName();
				suggestion.ApprovedAt = DateTime.UtcNow;
			}			
		}

		public void RejectSuggestion(int suggestionId) {
		 
			// Mirrors approval but stores false, which the progress figures count as declined.
			var suggestion = table.AsTracking().FirstOrDefault(x => x.SuggestionId == suggestionId);
			if(suggestion != null) {
				suggestion.Approved = false;
				suggestion.ApprovedBy = LoginStrategy.GetUserName();
				suggestion.ApprovedAt = DateTime.UtcNow;
			}
		}

		private IQueryable<SuggestionsLookups> GetSuggestedLookups() {
			// Undecided suggestions whose name no lookup has yet.
			return table.Where(x => !context.Lookups.Any(y => y.Name == x.Lookup)
										&& x.Approved == null);
		}

	}
}
