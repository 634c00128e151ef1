/*
 * Repository for lookups with two data paths. Most methods pass their arguments straight to the
 * Commands.Select.Lookups and Commands.Manipulation.Lookups command sets. The others build Entity
 * Framework queries over the table and the shared context (Lookups, Columns, LookupsValues,
 * GlossaryMappings, DomainLinks, AreaLinks, Databases). Those queries produce link counts and
 * summary counters, link columns in bulk, and find lookups missing a domain link or a custom field
 * assignment. Private query builders return IQueryable, so the public async methods can add a
 * database filter before a single SQL round trip runs.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.Sql.SqlServer.Helpers;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Lookups;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;


namespace Brivitro.App.Data.MetadataServer.Repositories
{
    using Columns = Brivitro.Repository.EntityFrameworkModel.Models.Columns;
    using Lookups = Brivitro.Repository.EntityFrameworkModel.Models.Lookups;
    public sealed partial class LookupsDB : Repository<Lookups>, ILookupsDB
    {
        /// <summary>
        /// SQL file read by SqlFileReader in GetLookupObjectsNotAssignToCFQuery; the integers it
        /// returns are joined against lookup ids.
        /// </summary>
        private const string SQLFILE_GET_LOOKUPS_WITHOUT_ASSIGNED_CF = "Select.Lookups.GetLookupObjectsWithoutAssignedCF.sql";
        private const string SQLFILE_GET_LOOKUPS_WITHOUT_ASSIGNED_CF_INHERIT = "Select.Lookups.GetLookupObjectsWithoutAssignedCFInherit.sql";

        private const string ACCEPTED_VALUES = "A";
        private const string VALUES_FOR_REVIEW = "R";
        private const string REJECTED_VALUES = "D";

        /// <summary>
        /// Passes the shared context to the Repository&lt;Lookups&gt; base.
        /// </summary>
        public LookupsDB(RepositoryDbContext context)
            : base(context)
        {
        }

        public Lookups GetLookupWithDatabase(int lookupId)
        {
            // Eager-loads the Database navigation so callers can read it without another query;
            // returns null when no lookup has that id.
            return table.Include(l => l.Database).FirstOrDefault(l => l.LookupId == lookupId);
        }

        public IQueryable<Lookups> GetLookupsByDatabaseForMenu(int databaseId)
        {
            // Nothing runs here: the returned query is deferred, with Database included, and
            // executes only when the caller enumerates it, so the context must still be alive at
            // that point.
            return table.Include(l => l.Database)
                        .Where(l => l.DatabaseId == databaseId);
        }

        public List<Brivitro.Model.Data.Common.Objects.ObjectForMenuObject> GetObjectsForMenu()
        {
            return Commands.Select.Lookups.GetObjectsForMenu();
        }

        public async Task<Dictionary<int, Brivitro.Model.Data.Common.Objects.ObjectForMenuObject>> GetObjectsForMenuAsync()
        {
            // Keys the menu objects by Id; a duplicate Id in the command result makes ToDictionary
            // throw ArgumentException.
            return (await Commands.Select.Lookups.GetObjectsForMenuAsync()).ToDictionary(x => x.Id, x => x);
        }

        public int GetLookupAllValuesCount(int lookupId)
        {
            return Commands.Select.Lookups.GetLookupAllValuesCount(lookupId);
        }

        public List<LinkedColumnSyncStats> GetLinkedColumnsSyncStats(int lookupId)
        {
            return Commands.Select.Lookups.GetLinkedColumnsSyncStats(lookupId);
        }

        public List<LookupValueObject> GetApprovedLookupValues(int lookupId)
        {
            return Commands.Select.Lookups.GetApprovedLookupValues(lookupId);
        }

        public List<int> GetLookupsIdsByDatabase(int databaseId, bool notDeletedOnly = false)
        {
            return Commands.Select.Lookups.GetLookupsIdsByDatabase(databaseId);
        }

        public LookupObject GetLookupById(int lookupId)
        {
            return Commands.Select.Lookups.GetLookup(lookupId);
        }

        public List<LookupObjectWithoutDescription> GetLookupsByDatabaseWithoutDescription(int databaseId)
        {
            return Commands.Select.Lookups.GetLookupsByDatabaseWithoutDescription(databaseId).ToList();
        }

        public List<LookupObjectWithoutDescription> GetLookupsByDomainWithoutDescription(int domainId, MenuTree.Views.ViewType viewType, bool includedNestedAreas, int? documentationId)
        {
            // The view type is reduced to a flag: true only for TreeView, false for every other
            // view type.
            return Commands.Select.Lookups.GetLookupsByDomainWithoutDescription(domainId, viewType == MenuTree.Views.ViewType.TreeView, includedNestedAreas, documentationId);
        }

        public List<LookupObjectWithoutDescription> GetLookupsByAreaWithoutDescription(int areaId, MenuTree.Views.ViewType viewType, bool includedNestedAreas, int? documentationId)
        {
            // Same TreeView-to-flag mapping as the domain variant, applied to an area id.
            return Commands.Select.Lookups.GetLookupsByAreaWithoutDescription(areaId, viewType == MenuTree.Views.ViewType.TreeView, includedNestedAreas, documentationId);
        }

        public async Task UpdateLookupFromDesignerAsync(int lookupId, string name, string title, LookupValue[] valuesForInserting, LookupValue[] valuesForUpdate, int[] valuesForDeleting, CancellationToken cancellationToken, int minorActionStep)
        {
            await Commands.Manipulation.Lookups.UpdateLookupFromDesignerAsync(lookupId, name, title, valuesForInserting, valuesForUpdate, valuesForDeleting, cancellationToken, minorActionStep);
        }

        public void UpdateLookupNameTitle(int lookupId, string name, string title)
        {
            Commands.Manipulation.Lookups.UpdateLookupNameTitle(lookupId, name, title);
        }

        public void UpdateLookupWithCustomFieldsAndLinkedDomainAndAreas(Lookup lookup)
        {
            Commands.Manipulation.Lookups.UpdateLookupWithCustomFieldsAndLinkedDomainAndAreas(lookup);
        }

        public void UpdateLookupWithCustomFields(Lookup lookup)
        {
            Commands.Manipulation.Lookups.UpdateLookupWithCustomFields(lookup);
        }


        public async Task UpdateLookupValuesAsync(LookupValue[] lookupValues, CancellationToken cancellationToken)
        {
            await Commands.Manipulation.Lookups.UpdateValuesWithCustomFieldsAsync(lookupValues, cancellationToken);
        }

        public void DeleteLookups(IEnumerable<int> ids)
        {
            Commands.Manipulation.Lookups.DeleteLookups(ids);
        }

        public async Task DeleteLookupValuesAsync(IEnumerable<int> valuesIds, CancellationToken cancellationToken)
        {
            await Commands.Manipulation.Lookups.DeleteLookupValuesAsync(valuesIds, cancellationToken);
        }

        public List<SuggestedDescriptionObject> GetSuggestedDescriptionsByColumnName(int objecId, string fieldName,
            string tableName, string objectIdName, string joinTableName, string joinColumnName)
        {
            return Commands.Select.Lookups.GetSuggestedDescriptionByColumnName(objecId, fieldName, tableName, objectIdName, joinTableName, joinColumnName);
        }

        public void UpdateLookupsDatabase(IEnumerable<int> lookupsIDs, int targetDatabaseId)
        {
            Commands.Manipulation.Lookups.UpdateLookupsDatabase(lookupsIDs, targetDatabaseId);
        }

        public Task<List<LinkedColumnObject>> GetLinkableColumnsAsync(bool loadOnlyLinked, IEnumerable<int> initialColumnsToBeLinkedIds, int lookupId,
            string filter, int? maxResultsCount, CancellationToken cancellationToken)
        {
            // Returns the command's task without awaiting it, so any exception surfaces only when
            // the caller awaits.
            return Commands.Select.Lookups.GetLinkableColumns(loadOnlyLinked, initialColumnsToBeLinkedIds, lookupId, filter, maxResultsCount, cancellationToken);
        }

        public List<LinkedColumnObject> GetLinkedColumns(int lookupId)
        {
            return Commands.Select.Lookups.GetColumnsLinkedToLookup(lookupId);
        }

        public async Task<List<int>> GetLinkedColumnsIdsAsync(int lookupId)
        {
            // Filters columns on the lookup key and projects only ids, so no column entities are
            // materialized; returns an empty list when no column is linked.
            return await context.Columns
                .Where(x => x.LookupId == lookupId)
                .Select(x => x.ColumnId)
                .ToListAsync();
        }

        /// <summary>
        /// Fills the summary counters (linked columns, distinct linked terms and values) of every
        /// given lookup with one grouped query per counter; a lookup with nothing linked gets 0.
        /// </summary>
        public void RefreshLookupSummaryCounters(List<LookupObjectWithoutDescription> lookupObjectWithoutDescriptionForSummary)
        {
            // Null or empty input returns before any query, so the three grouped queries below
            // never run with an empty id list.
            if (lookupObjectWithoutDescriptionForSummary == null || lookupObjectWithoutDescriptionForSummary.Count == 0)
            {
                return;
            }

            // Distinct keeps the IN list short when the same lookup appears twice; the loop below
            // still fills every duplicate entry.
            List<int> lookupsIds = lookupObjectWithoutDescriptionForSummary.Select(x => x.Id).Distinct().ToList();

            // One grouped query per counter, keyed by lookup id; a lookup with no rows gets no
            // key. Example: for ids [5, 7] where three columns point at 5, the result is {5: 3}.
            Dictionary<int, int> linkedColumnsCounts = context.Columns
                .Where(x => x.LookupId != null && lookupsIds.Contains(x.LookupId.Value))
                .GroupBy(x => x.LookupId.Value)
                .Select(g => new { LookupId = g.Key, Count = g.Count() })
                .ToDictionary(x => x.LookupId, x => x.Count);
            // Only glossary mappings with object type "LOOKUP" count, each term once.
            Dictionary<int, int> linkedTermsCounts = context.GlossaryMappings
                .Where(x => x.ObjectType == "LOOKUP" && lookupsIds.Contains(x.ObjectId))
                .Select(x => new { x.ObjectId, x.TermId })
                .Distinct()
                .GroupBy(x => x.ObjectId)
                .Select(g => new { LookupId = g.Key, Count = g.Count() })
                .ToDictionary(x => x.LookupId, x => x.Count);
            // Counts all value rows of each lookup.
            Dictionary<int, int> valuesCounts = context.LookupsValues
                .Where(x => lookupsIds.Contains(x.LookupId))
                .GroupBy(x => x.LookupId)
                .Select(g => new { LookupId = g.Key, Count = g.Count() })
                .ToDictionary(x => x.LookupId, x => x.Count);

            // Missing keys fall back to 0 through GetValueOrDefault, so in the example above
            // lookup 7 ends with LinkedColumnsCount 0.
            foreach (LookupObjectWithoutDescription lookup in lookupObjectWithoutDescriptionForSummary)
            {
                lookup.LinkedColumnsCount = linkedColumnsCounts.GetValueOrDefault(lookup.Id);
                lookup.LinkedTermsCount = linkedTermsCounts.GetValueOrDefault(lookup.Id);
                lookup.ValuesCount = valuesCounts.GetValueOrDefault(lookup.Id);
            }
        }

        public async Task<List<int>> GetLinkedTermsIdsAsync(int lookupId)
        {
            // Distinct drops repeated mappings of the same term, which matches how terms are
            // counted in RefreshLookupSummaryCounters.
            return await context.GlossaryMappings
                .Where(x => x.ObjectId == lookupId && x.ObjectType == "LOOKUP")
                .Select(x => x.TermId)
                .Distinct()
                .ToListAsync();
        }

        public List<LookupValueCountObject> GetLookupValueCountObjects(int lookupId)
        {
            return Commands.Select.Lookups.GetLookupValueCountObjectsByLookupId(lookupId);
        }

        public List<string> GetLookupApprovedValues(int lookupId, int numberOfValues)
        {
            return Commands.Select.Lookups.GetLookupApprovedValues(lookupId, numberOfValues);
        }

        public Dictionary<string, int> GetLookupRawValues(int lookupId)
        {
            return Commands.Select.Lookups.GetLookupRawValues(lookupId);
        }

        public async Task InsertValuesWithCustomFieldsAsync(int lookupId, LookupValue[] lookupValues,
            CancellationToken cancellationToken, bool stepProgress, DbTransaction transaction = null)
        {
            await Commands.Manipulation.Lookups.InsertValuesWithCustomFieldsAsync(lookupId, lookupValues, cancellationToken, stepProgress, transaction);
        }

        public async Task<int?> CreateLookupAsync(string lookupName, string title, int databaseId, int workflowStatusId, CancellationToken cancellationToken)
        {
            return await Commands.Manipulation.Lookups.CreateLookupAsync(lookupName, title, databaseId, workflowStatusId, cancellationToken);
        }

        public async Task LinkColumnAndAddValuesAfterCreatingLookupAsync(int lookupId, int columnId, LookupValueFromDatabase[] columnValues,
            CancellationToken cancellationToken, int minorActionStep)
        {
            await Commands.Manipulation.Lookups.LinkColumnAndAddValuesAfterCreatingLookupAsync(lookupId, columnId, columnValues, cancellationToken, minorActionStep);
        }

        public void LinkColumnsToLookup(int? lookupId, IEnumerable<int> columnsIds)
        {
            // Null or empty ids end the call with nothing changed.
            if (columnsIds.IsNullOrEmpty())
                return;

            // Ids are processed in chunks of 10,000 so each statement's id list stays bounded;
            // 25,000 ids run as three statements of 10,000, 10,000 and 5,000.
            var idsChunks = columnsIds.Chunk(10000);
            // A null lookup id means unlink: every chunk goes to UnlinkColumnsFromLookup instead
            // of the update below.
            if (lookupId == null)
            {
                foreach (var chunk in idsChunks)
                    Commands.Manipulation.Lookups.UnlinkColumnsFromLookup(chunk);
            }
            else
            {
                // UpdateFromQuery writes to the database per chunk without loading the columns. It
                // sets the new lookup, clears LastLookupSynchronizationDate and stamps ModifiedBy
                // with the current user name. Column entities already tracked by the context are
                // not changed in memory.
                foreach (var chunk in idsChunks)
                    context.Columns.Where(c => chunk.Contains(c.ColumnId)).UpdateFromQuery(c => new Columns
                    {
                        LookupId = lookupId,
                        LastLookupSynchronizationDate = null,
                        ModifiedBy = LoginStrategy.GetUserName(),
                    });
            }
        }

        public async Task<LinkColumnWithValuesResult> LinkColumnAndAddValuesAsync(int lookupId, int columnId, List<LookupValueFromDatabase> columnValues,
            CancellationToken cancellationToken, int minorActionStep)
        {
            return await Commands.Manipulation.Lookups.LinkColumnAndAddValuesAsync(lookupId, columnId, columnValues, cancellationToken, minorActionStep);
        }

        public List<SimpleDocumentationObject> GetDatabasesWithLookups()
        {
            return Commands.Select.Lookups.GetDatabasesWithLookups();
        }

        public void BulkCopyLookupsUpdateSingle(int id, Dictionary<string, object> keyValuePairs, DbTransaction transaction = null)
        {
            Commands.Manipulation.Lookups.BulkCopyLookupsUpdateSingle(id, keyValuePairs, transaction);
        }

        public void BulkCopyLookupsUpdate(List<int> ids, string value, string fieldName)
        {
            Commands.Manipulation.Lookups.BulkCopyLookupsUpdate(ids, value, fieldName);
        }

        public List<Brivitro.Model.Data.Common.Objects.ExtendedBaseDataObjectWithHost> GetLookupsByDatabaseForExport(int databaseId)
        {
            return Commands.Select.Lookups.GetLookupsByDatabaseForExport(databaseId);
        }

        public List<Brivitro.Model.Data.Common.Objects.ExtendedBaseDataObjectWithHost> GetObjectsByIDsForExport(List<int> objectIDs)
        {
            return Commands.Select.Lookups.GetObjectsByIDsForExport(objectIDs);
        }

        public bool Exists(int objectId)
        {
            // Translates to an existence check on the lookup id without loading the row.
            return table.Any(x => x.LookupId == objectId);
        }

        public int GetLinkedColumnsCount(int lookupId)
        {
            // Same filter as GetLinkedColumnsIdsAsync, but the count is computed in the database.
            return context.Columns.Count(x => x.LookupId == lookupId);
        }

        /// <summary>
        /// Lookups linked neither to a domain of the class nor to an area of such a domain. The
        /// inner join drops lookups whose database row is missing.
        /// </summary>
        private IQueryable<ObjectWithLinkForDomainArea> GetLookupObjectsNotLinkedToDomainsQuery(string domainClass)
        {
            // Link tables store the object type as text, so the enum is converted once to its
            // string form and compared against ObjectType.
            string lookupTypeString = ObjectTypeEnumExtensions.TypeToString(SharedObjectTypeEnum.ObjectType.Lookup);

            // Both id sets stay unexecuted queries; once composed into the filter below, they
            // become subqueries of one SQL statement.
            var linkedToDomains = context.DomainLinks
                .Where(link => link.Domain.Type == domainClass && link.ObjectType == lookupTypeString)
                .Select(link => link.ObjectId);
            var linkedToAreas = context.AreaLinks
                .Where(link => link.Area.Domain.Type == domainClass && link.ObjectType == lookupTypeString)
                .Select(link => link.ObjectId);

            // A lookup is kept only if its id is in neither set, so a link to a domain or area of
            // a different class does not exclude it.
            return context.Lookups
                .Where(obj => !linkedToDomains.Contains(obj.LookupId) && !linkedToAreas.Contains(obj.LookupId))
                .Join(context.Databases, obj => obj.DatabaseId, db => db.DatabaseId, (obj, db) => new { obj, db })
                .Select(h => new ObjectWithLinkForDomainArea
                {
                    ObjectId = h.obj.LookupId,
                    ObjectType = lookupTypeString,
                    ObjectTypeEnum = SharedObjectTypeEnum.ObjectType.Lookup,
                    ObjectName = h.obj.Name,
                    ObjectTitle = h.obj.Title,
                    ObjectDocumentationId = h.db.DatabaseId,
                    ObjectDocumentationTitle = h.db.Title,
                    ObjectDocumentationClass = h.db.Class,
                    ObjectDocumentationType = h.db.Type,
                    ObjectDocumentationShowSchema = h.db.ShowSchema,
                    ObjectDocumentationShowSchemaOverride = h.db.ShowSchemaOverride
                });
        }

        public async Task<List<ObjectWithLinkForDomainArea>> GetLookupObjectsNotLinkedToDomainsAsync(string domainClass, List<int> databaseIds, CancellationToken cancellationToken)
        {
            // The database filter is added on top of the builder's query; an empty databaseIds
            // list yields an empty result.
            return await GetLookupObjectsNotLinkedToDomainsQuery(domainClass)
                .Where(x => databaseIds.Contains(x.ObjectDocumentationId))
                .ToListAsync(cancellationToken);
        }

        private IQueryable<ObjectNotAssignedToCF> GetLookupObjectsNotAssignToCFQuery(string fieldName)
        {
            string lookupTypeString = ObjectTypeEnumExtensions.TypeToString(SharedObjectTypeEnum.ObjectType.Lookup);
            // The field name ends up in the query text, so every non-word character is stripped:
            // "Custom Field-1" becomes "CustomField1". A null name stays null.
            var safeFieldName = fieldName == null ? null : Regex.Replace(fieldName, @"[^\w]", string.Empty);
            var cfNamesSql = new SqlFileReader();
            // The sanitized name is supplied as the FIELD_NAME custom parameter of the SQL file
            // before GetQuery takes the final text.
            var sqlFileToRun = cfNamesSql.ReadSqlFile(SQLFILE_GET_LOOKUPS_WITHOUT_ASSIGNED_CF).ReplaceCustomParameter("FIELD_NAME", safeFieldName).GetQuery();

            // The inner join with Databases drops lookups that have no database row; the second
            // join keeps only lookups whose id the raw query returns.
            var df = context.Lookups.Join(context.Databases,
                 obj => obj.DatabaseId,
                 db => db.DatabaseId,
                 (obj, db) => new { obj, db })
                .Join(context.Database.SqlQueryRaw<int>(sqlFileToRun),
                    h => h.obj.LookupId,
                    object_id => object_id,
                    (h, object_id) => new ObjectNotAssignedToCF()
                    {
                        ObjectId = h.obj.LookupId,
                        ObjectType = lookupTypeString,
                        ObjectName = h.obj.Name,
                        ObjectTitle = h.obj.Title,
                        ObjectDocumentationTitle = h.db.Title,
                        ObjectDocumentationClass = h.db.Class,
                        ObjectDocumentationType = h.db.Type,
                        ObjectDocumentationShowSchema = h.db.ShowSchema,
                        ObjectDocumentationShowSchemaOverride = h.db.ShowSchemaOverride,
                        ObjectDocumentationId = h.db.DatabaseId
                    });

            return df;
        }

        public async Task<List<ObjectNotAssignedToCF>> GetLookupObjectsNotAssignedToCFAsync(string cfFieldName, List<int> databaseIds, CancellationToken cancellationToken)
        {
            // Same database filtering as the domain variant; the raw SQL and both joins run in the
            // single query awaited here.
            return await GetLookupObjectsNotAssignToCFQuery(cfFieldName)
                .Where(x => databaseIds.Contains(x.ObjectDocumentationId))
                .ToListAsync(cancellationToken);
        }
    }
}
