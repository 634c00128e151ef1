/*
 * Keeps primary-key suggestions for tables: it rebuilds the detail rows from an embedded SQL
 * script, lists undecided suggestions as flat per-column rows, records approve or reject
 * decisions, and counts stored rows. GetSuggestionsQuery is the shared base of both listing
 * methods, so a filter added there reaches the dashboard list and the filtered list alike.
 * Approving or rejecting edits a tracked entity through the inherited table and context, and the
 * change is written when that shared context is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.Sql.SqlServer.Helpers;
using Brivitro.Data.Base.Tools;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub;

/// <summary>
/// Repository over the SuggestionsPrimaryKeys set; the generic base supplies the table and context
/// fields used throughout.
/// </summary>
public sealed class PrimaryKeySuggestionsRepository : Repository<SuggestionsPrimaryKeys>, IPrimaryKeySuggestionsRepository
{
    /// <summary>
    /// Name of the SQL script that SqlFileReader loads to refill the primary-key details table.
    /// </summary>
    private const string SQLFILE_PRIMARY_KEYS_LINKS_DETAILS = "Manipulation.Suggestions.LoadPrimaryKeysDetails.sql";
    public PrimaryKeySuggestionsRepository(RepositoryDbContext context) : base(context)
    {
    }

    /// <summary>
    /// Deletes every detail row before running the script, so whatever the script writes replaces
    /// the previous load instead of piling onto it; both steps honour the same cancellation token.
    /// </summary>
    public async Task LoadPrimaryDetailsSuggestionsAsync(System.Threading.CancellationToken cancellationToken)
    {
        await context.SuggestionsPrimaryKeysDetails.DeleteFromQueryAsync(cancellationToken);
        var script = new SqlFileReader().ReadSqlFile(SQLFILE_PRIMARY_KEYS_LINKS_DETAILS).GetQuery();
        await context.Database.ExecuteSqlRawAsync(script, cancellationToken);
    }
    /// <summary>
    /// Undecided suggestions limited to tables whose DatabaseId is in databaseIds and whose object
    /// type is in objectTypes; an empty set for either argument yields an empty list.
    /// </summary>
    public async Task<IEnumerable<SuggestionsColumns>?> GetSuggestionsColumnsAsync(
        HashSet<string> objectTypes, List<int> databaseIds, System.Threading.CancellationToken cancellationToken)
    {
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

    /// <summary>
    /// AsTracking makes the context track the entity, so the property changes below are picked up
    /// on save; an unknown id changes nothing and returns quietly.
    /// </summary>
    private void ProcessSuggestion(int suggestionId, bool isApproved)
    {
        var suggestion = table
            .AsTracking()
            .FirstOrDefault(x => x.SuggestionId == suggestionId);

        if (suggestion == null)
        {
            return;
        }
        suggestion.Approved = isApproved;
        // Approvals and rejections alike record who decided, through LoginStrategy, and when, in
        // UTC.
        suggestion.ApprovedBy = LoginStrategy.GetUserName();
        suggestion.ApprovedAt = DateTime.UtcNow;

    }
    /// <summary>
    /// Adds the row counts of the suggestions table and the details table, for example 3
    /// suggestions and 5 detail rows give 8; both tables are loaded in full to be counted.
    /// </summary>
    public async Task<int> GetSuggestionsCounterAsync(CancellationToken cancellationToken)
    {
        var counter = 0;
        counter += (await table.ToListAsync(cancellationToken: cancellationToken)).Count;
        counter += (await context.SuggestionsPrimaryKeysDetails.ToListAsync(cancellationToken)).Count;

        return counter;
    }
    /// <summary>
    /// Undecided suggestions for tables that still have no primary key, one row per suggested
    /// column, with the table and its documentation. The inner join drops suggestions whose table
    /// is gone.
    /// </summary>
    private IQueryable<SuggestionsColumns> GetSuggestionsQuery()
    {
        // A suggestion stays in the result only while Approved is null and no unique constraint on
        // its table is flagged as primary key, so once the table gains a key its suggestions drop
        // out even if never decided.
        return table
            .Where(suggestion => suggestion.Approved == null
                                 && !context.UniqueConstraints.Any(uniqueConstraint => uniqueConstraint.TableId == suggestion.TableId && uniqueConstraint.PrimaryKey))
            .Join(context.Tables, suggestion => suggestion.TableId, obj => obj.TableId, (suggestion, obj) => new { suggestion, obj })
            .Select(h => new SuggestionsColumns
            {
                ObjectId = h.obj.TableId,
                ObjectType = h.obj.ObjectType,
                ObjectSubtype = h.obj.Subtype,
                ObjectSchema = h.obj.Schema,
                ObjectName = h.obj.Name,
                ObjectTitle = h.obj.Title,
                ObjectDocumentationId = h.obj.DatabaseId,
                ObjectDocumentationType = h.obj.Database.Type,
                ObjectDocumentationClass = h.obj.Database.Class,
                ObjectDocumentationTitle = h.obj.Database.Title,
                ObjectDocumentationShowSchema = h.obj.Database.ShowSchema,
                ObjectDocumentationShowSchemaOverride = h.obj.Database.ShowSchemaOverride,
                SuggestionId = h.suggestion.SuggestionId,
                ColumnId = h.suggestion.ColumnId,
                ColumnName = h.suggestion.Column.Name,
                ColumnDataType = h.suggestion.Column.Datatype,
                ColumnIsNullable = h.suggestion.Column.Nullable,
                ColumnIsIdentity = h.suggestion.Column.IsIdentity,
                PkName = h.suggestion.PkName
            });
    }

    /// <summary>
    /// Same undecided suggestions as GetSuggestionsColumnsAsync, but across every database and
    /// object type.
    /// </summary>
    public async Task<List<SuggestionsColumns>?> GetSuggestionsForDashboardAsync(System.Threading.CancellationToken cancellationToken)
    {
        var query = GetSuggestionsQuery();

        return await query?.ToListAsync(cancellationToken);
    }
}
