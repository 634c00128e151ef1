/*
 * Serves as the data-access repository for documentation records kept in the Databases table. Most
 * methods forward to the Select or Manipulation documentation commands reached through Commands,
 * passing null for arguments they leave unset. Others query the EF Core context directly, either
 * as LINQ or as SQL text that SqlFileReader reads from a named SQL file and fills by replacing
 * placeholders. The domain/area link queries and the custom-field queries stay IQueryable until a
 * public async method calls ToListAsync, so their filters, joins and subqueries run as one
 * database query. Every Delete overload ends in the single-id Delete, which executes the raw
 * delete script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Select.Containers;
using Brivitro.Data.Base.Interfaces.Select.Documentations;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.Sql.SqlServer.Helpers;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.ExtendedProperties;
using Brivitro.Model.Data.Object;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed partial class DatabaseRepository : Repository<Databases>, IDatabaseRepository
    {
        /// <summary>
        /// Used only to supply the AutoMapper configuration for ProjectTo in the menu query.
        /// </summary>
        private readonly IMapper mapper;
        /// <summary>
        /// SQL file whose FIELD_NAME placeholder is replaced before it runs; its single int column
        /// is read as container ids.
        /// </summary>
        private const string SQLFILE_GET_PARENT_CONTAINER_ASSIGNED_TO_CF =
            "Select.Documentations.GetParentContainerAssignedToCF.sql";
        /// <summary>
        /// SQL file with FIELD_NAME and DB_TYPE placeholders; the ids it returns are joined to
        /// Databases in GetDocumentationObjectsNotAssignedToCFQuery.
        /// </summary>
        private const string SQLFILE_GET_DOCUMENTATION_NOT_ASSIGNED_TO_CF =
            "Select.Documentations.GetDocumentationObjectsNotAssignedToCF.sql";
        private const string SQLFILE_GET_DOCUMENTATION_NOT_ASSIGNED_TO_CF_INHERIT =
            "Select.Documentations.GetDocumentationObjectsNotAssignedToCFInherit.sql";

        /// <summary>
        /// The context is passed to the base Repository, and the inherited context and table
        /// members come from that base class.
        /// </summary>
        public DatabaseRepository(RepositoryDbContext context, IMapper mapper) : base(context)
        {
            this.mapper = mapper;
        }

        /// <summary>
        /// With a glossary license the enterprise menu command is used. Otherwise
        /// GetDocumentationsForMenu is called with both arguments null. GetDataByIdForMenu calls
        /// the same command with a database id in the first position.
        /// </summary>
        public List<DocumentationForMenuObject> GetDataForMenu(bool hasGlossaryLicense)
        {
            return hasGlossaryLicense
                ? Commands.Select.Documentations.GetDocumentationsForMenuForEnterprise(null)
                : Commands.Select.Documentations.GetDocumentationsForMenu(null, null);
        }

        /// <summary>
        /// The explicit null test keeps records with no Type. In SQL, NOT (Type = 'x') is unknown
        /// for NULL and would drop them. ProjectTo builds the SELECT from the mapping
        /// configuration, so only mapped columns are read, and the result stays composable.
        /// </summary>
        private IQueryable<DocumentationForMenuObject> GetDataWithoutGlossaryForMenuQueryable()
        {
            return context.Databases.Where(x =>
                    x.Type == null || !x.Type.Equals(SharedObjectTypeEnum.ObjectType.Glossary.TypeToString()))
                .OrderBy(x => x.Title)
                .ProjectTo<DocumentationForMenuObject>(mapper.ConfigurationProvider);
        }

        /// <summary>
        /// Reads only the Title column, and returns null when no record has the id.
        /// </summary>
        public string GetTitleById(int databaseId)
        {
            return context.Databases.Where(x => x.DatabaseId == databaseId)
                .Select(x => x.Title)
                .FirstOrDefault();
        }


        /// <summary>
        /// GetDataWithoutGlossaryForMenu and its async version run the same shared query and differ
        /// only in how it is materialized.
        /// </summary>
        public List<DocumentationForMenuObject> GetDataWithoutGlossaryForMenu()
        {
            return GetDataWithoutGlossaryForMenuQueryable().ToList();
        }

        public async Task<List<DocumentationForMenuObject>> GetDataWithoutGlossaryForMenuAsync(
            CancellationToken cancellationToken = default)
        {
            return await GetDataWithoutGlossaryForMenuQueryable()
                .ToListAsync(cancellationToken);
        }

        /// <summary>
        /// Both filter arguments are null here. GetDataById shows the first position of the
        /// documentation select commands taking a database id.
        /// </summary>
        public List<DocumentationForMenuObject> GetDatabaseDocumentationsForMenu()
        {
            return Commands.Select.Documentations.GetDatabaseDocumentationsForMenu(null, null);
        }

        public List<DocumentationObject> GetData()
        {
            return Commands.Select.Documentations.GetDocumentations(null, null);
        }

        public List<DocumentationObject> GetDataWithoutGlossary()
        {
            return Commands.Select.Documentations.GetDocumentationsWithoutGlossary(null, null);
        }

        public List<DocumentationObject> GetDataByDomainWithoutGlossary(int domainId, bool includeNestedAreas)
        {
            return Commands.Select.Documentations.GetDataByDomainWithoutGlossary(domainId, includeNestedAreas, null);
        }

        public List<DocumentationObject> GetDataByAreaWithoutGlossary(int areaId, bool includeNestedAreas)
        {
            return Commands.Select.Documentations.GetDataByAreaWithoutGlossary(areaId, includeNestedAreas, null);
        }

        public List<DocumentationObject> GetDataByNameNonCaseSensitive(string name, string host)
        {
            return Commands.Select.Documentations.GetDocumentationsByNameNonCaseSensitive(name, host);
        }

        public List<DocumentationObject> GetDataByName(string name, string host)
        {
            return Commands.Select.Documentations.GetDocumentationsByName(name, host);
        }

        public List<DocumentationObject> GetDataByNameOrTitle(string nameOrTitle, string host)
        {
            return Commands.Select.Documentations.GetDocumentationsByNameOrTitle(nameOrTitle, host);
        }

        public List<DocumentationObject> GetObjectsByLinkedSourceId(int linkedSourceId)
        {
            return Commands.Select.Documentations.GetObjectsByLinkedSourceId(linkedSourceId);
        }

        /// <summary>
        /// Passes every argument through unchanged to the copy command; the int flags keep their
        /// int form and are not converted to bool here.
        /// </summary>
        public void CopyDocumentation(int sourceId, int destinationId, string sourceRepository,
            string destinationRepository,
            int syncDescriptions, int syncUserObjects, int? userId, string clientVersion, int savingIsEnabled)
        {
            Commands.Manipulation.Documentations.CopyDocumentation(sourceId, destinationId, sourceRepository,
                destinationRepository,
                syncDescriptions, syncUserObjects, userId, clientVersion, savingIsEnabled);
        }

        /// <summary>
        /// Runs the documentation select filtered by the id and returns the first row, or null when
        /// none matches.
        /// </summary>
        public DocumentationObject GetDataById(int databaseId)
        {
            return Commands.Select.Documentations.GetDocumentations(databaseId, null).FirstOrDefault();
        }

        /// <summary>
        /// The whole result list is awaited before FirstOrDefault picks the first row, so an
        /// unknown id yields null rather than an exception.
        /// </summary>
        public async Task<DocumentationObject> GetDataByIdAsync(int databaseId)
        {
            return (await Commands.Select.Documentations.GetDocumentationsAsync(databaseId, null)).FirstOrDefault();
        }

        /// <summary>
        /// True as soon as one table of the database has one column where any single profiling
        /// statistic is non-null. EF translates the nested Any calls into one EXISTS query. A
        /// column whose only stored value is ValuesNullRowCount = 0 counts as profiled, because
        /// zero is not null.
        /// </summary>
        public bool CheckAnyProfilingExists(int databaseId)
        {
            return context.Tables.Any(table => table.DatabaseId == databaseId && table.Columns.Any(
                column => column.ValueMin != null || column.ValueMax != null || column.ValueAvg != null ||
                         column.ValueStddev != null ||
                         column.ValueVar != null || column.ValueMinString != null ||
                         column.ValueMaxString != null ||
                         column.ValueMaxDate != null || column.ValueMinDate != null ||
                         column.StringLengthMin != null ||
                         column.StringLengthMax != null || column.StringLengthAvg != null ||
                         column.StringLengthStddev != null ||
                         column.StringLengthVar != null || column.ValuesDistinctRowCount != null ||
                         column.ValuesNondistinctRowCount != null ||
                         column.ValuesEmptyRowCount != null
                         || column.ValuesNullRowCount != null));
        }

        public DocumentationForMenuObject GetDataByIdForMenu(int databaseId)
        {
            return Commands.Select.Documentations.GetDocumentationsForMenu(databaseId, null).FirstOrDefault();
        }

        public List<DbDescriptionObject> UpdateExtendedPropertiesCommand(int databaseId, string types)
        {
            return Commands.Manipulation.Documentations.UpdateExtendedPropertiesCommand(databaseId, types);
        }

        public List<DbDescriptionObject> UpdateCustomFieldsExtendedPropertiesCommand(int databaseId, string types,
            string customFieldName,
            int customFieldId)
        {
            return Commands.Manipulation.Documentations.UpdateCustomFieldsExtendedPropertiesCommand(databaseId, types,
                customFieldName,
                customFieldId);
        }

        public List<ObjectWithDefinitionParserDetails> GetObjectsDefinitionParserDetails(int databaseId)
        {
            return Commands.Select.Documentations.GetDocumentationObjectsDefinitionParserDetails(databaseId);
        }

        /// <summary>
        /// Returns null both when no record has the id and when its SqlDialect column is null;
        /// callers cannot tell these cases apart.
        /// </summary>
        public string GetDatabaseSqlDialect(int databaseId)
        {
            return context.Databases.Where(x => x.DatabaseId == databaseId).Select(x => x.SqlDialect).FirstOrDefault();
        }

        public void BulkCopyDatabaseUpdate(List<int> ids, string value, string fieldName)
        {
            Commands.Manipulation.Documentations.BulkCopyDatabaseUpdate(ids, value, fieldName);
        }

        public List<DbDescriptionObject> UpdateCommentsCommand(int databaseId, string typeNames, string viewType)
        {
            return Commands.Manipulation.Documentations.UpdateCommentsCommand(databaseId, typeNames, viewType);
        }

        public void Update(Database database)
        {
            Commands.Manipulation.Documentations.UpdateDocumentationWithCustomFieldsAndLinkedDomainAndAreas(database);
        }

        public void UpdateDocumentationWithoutDescription(Database database)
        {
            Commands.Manipulation.Documentations.UpdateDocumentationWithoutDescription(database);
        }

        public void UpdateDocumentationCustomFields(int databaseId,
            Dictionary<string, CustomFieldWithValue> customFields)
        {
            Commands.Manipulation.Documentations.UpdateDocumentationCustomFields(databaseId, customFields);
        }

        /// <summary>
        /// The documentation select commands are cast to IContainersCommands to reach
        /// GetTitleExistingNumbers. The cast throws InvalidCastException if the object does not
        /// implement that interface.
        /// </summary>
        public List<string> GetTitleExistingNumbers(string title)
        {
            return ((IContainersCommands)Commands.Select.Documentations).GetTitleExistingNumbers(title);
        }

        /// <summary>
        /// Exact comparison in the query; whether case matters depends on the database collation,
        /// not on this code.
        /// </summary>
        public bool CheckIfTitleExists(string title)
        {
            return context.Databases.Any(x => x.Title == title);
        }

        /// <summary>
        /// The three placeholders receive lists of object types for the tables, procedures and
        /// reports tables, so the script can remove the database's objects from each of them. The
        /// id itself is bound as a parameter rather than written into the text.
        /// </summary>
        public override void Delete(int id)
        {
            var queryString = new SqlFileReader()
                .ReadSqlFile("Manipulation.Documentations.DeleteDocumentation.sql")
                .ReplaceCustomParameter("TABLES_OBJECT_TYPES",
                    SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable())
                .ReplaceCustomParameter("PROCEDURES_OBJECT_TYPES",
                    SharedObjectTypeEnum.GetListOfTypesStoredInProceduresTable())
                .ReplaceCustomParameter("REPORTS_OBJECT_TYPES",
                    SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable())
                .GetQuery();
            // The parameter name @database_id must match the name used inside
            // DeleteDocumentation.sql.
            context.Database.ExecuteSqlRaw(queryString,
                new SqlParameter("@database_id", id));
        }

        /// <summary>
        /// Each id runs its own delete statement. Unless the caller has opened a transaction, a
        /// failure partway leaves the earlier ids already deleted.
        /// </summary>
        public override void Delete(IEnumerable<int> ids)
        {
            foreach (int id in ids)
            {
                Delete(id);
            }
        }

        /// <summary>
        /// Entities are routed to the id-based delete, so only DatabaseId is read and EF change
        /// tracking plays no part.
        /// </summary>
        public override void Delete(Databases entityToDelete)
        {
            Delete(entityToDelete.DatabaseId);
        }

        public override void Delete(IEnumerable<Databases> entitiesToDelete)
        {
            foreach (var entity in entitiesToDelete)
            {
                Delete(entity.DatabaseId);
            }
        }

        public void ClearExistsFlag(int databaseId)
        {
            Commands.Manipulation.Objects.ClearExistsFlag(databaseId);
        }

        public void UpdateDocumentationShowSchemaFlag(int databaseId)
        {
            Commands.Manipulation.Documentations.UpdateDocumentationShowSchemaFlag(databaseId);
        }

        public void UpdateDocumentationFutureSchemaFilterTypes(int databaseId, string futureSchemaFilterTypes)
        {
            Commands.Manipulation.Documentations.UpdateDocumentationFutureSchemaFilterTypes(databaseId,
                futureSchemaFilterTypes);
        }

        public List<string> GetSavedParamForDatabaseType(string databaseType, int paramNumber)
        {
            return Commands.Select.Documentations.GetSavedParamForDatabaseType(databaseType, paramNumber);
        }

        public List<string> GetDatabasesCollation(string sourceDatabaseName, string destinationDatabaseName,
            System.Data.Common.DbTransaction transaction = null)
        {
            return Commands.Select.Documentations.GetDatabasesCollationByDatabasesIds(sourceDatabaseName, destinationDatabaseName, transaction);
        }

        /// <summary>
        /// An existence check on the inherited table set, translated to a single EXISTS query.
        /// </summary>
        public bool Exists(int objectId)
        {
            return table.Any(x => x.DatabaseId == objectId);
        }

        /// <summary>
        /// The enum is turned into a string once, outside the expression tree, so EF sends it as a
        /// parameter. For example, asking for Glossary with ids [3, 7] returns only those unlinked
        /// records whose Type is the glossary type. Every other record is classed as a database by
        /// GetDatabaseNotLinkedQuery.
        /// </summary>
        public async Task<List<ObjectWithLinkForDomainArea>> GetDocumentationObjectsNotLinkedToDomainsAsync(
    string domainClass, List<int> databaseIds, SharedObjectTypeEnum.ObjectType databaseType, CancellationToken cancellationToken)
        {
            var databaseTypeString = databaseType.TypeToString();
            return await GetDatabaseNotLinkedQuery(domainClass, databaseTypeString)
                .Where(x => databaseIds.Contains(x.ObjectId) && x.ObjectDocumentationClass == databaseTypeString)
                .ToListAsync(cancellationToken);
        }

        /// <summary>
        /// Documentations (databases and glossaries) that are linked neither to a domain of the
        /// class nor to an area of such a domain. ObjectDocumentationClass tells a glossary from
        /// a database by the documentation's type.
        /// </summary>
        private IQueryable<ObjectWithLinkForDomainArea> GetDatabaseNotLinkedQuery(string domainClass, string databaseType)
        {
            // Both type strings are computed before the query is built, so EF binds them as
            // parameters instead of trying to translate TypeToString.
            var glossaryType = SharedObjectTypeEnum.ObjectType.Glossary.TypeToString();
            var documentationType = SharedObjectTypeEnum.ObjectType.Database.TypeToString();
            // Kept as an IQueryable, so the Contains below becomes a subquery in the same SQL
            // statement rather than a list loaded into memory.
            var linkedIds = GetParentContainersLinkedToDomainAreaQuery(domainClass);

            // ObjectId and ObjectDocumentationId are both the DatabaseId, because a documentation
            // is its own documentation object. ObjectType is the caller's string, the same for
            // every row.
            return table
                .Where(database => !linkedIds.Contains(database.DatabaseId))
                .Select(database => new ObjectWithLinkForDomainArea
                {
                    ObjectId = database.DatabaseId,
                    ObjectType = databaseType,
                    ObjectDocumentationId = database.DatabaseId,
                    ObjectDocumentationClass = database.Type == glossaryType ? glossaryType : documentationType
                });
        }

        /// <summary>
        /// Collects ids linked directly to a domain of the given class, together with ids linked to
        /// an area whose owning domain has that class. Only links whose ObjectType is the database
        /// or glossary type are counted.
        /// </summary>
        private IQueryable<int> GetParentContainersLinkedToDomainAreaQuery(string domainClass)
        {
            var databaseType = SharedObjectTypeEnum.ObjectType.Database.TypeToString();
            var glossaryType = SharedObjectTypeEnum.ObjectType.Glossary.TypeToString();

            var databasesLinked = context.DomainLinks
                .Include(link => link.Domain)
                .Where(link => link.Domain.Type == domainClass && (link.ObjectType == databaseType || link.ObjectType == glossaryType))
                .Select(link => link.ObjectId);

            // Area links reach the domain class through Area.Domain, which the query translates
            // into joins to the area and domain tables.
            var databasesWithAreaLinked = context.AreaLinks
                .Include(link => link.Area)
                .Include(link => link.Area.Domain)
                .Where(link => link.Area.Domain.Type == domainClass && (link.ObjectType == databaseType || link.ObjectType == glossaryType))
                .Select(link => link.ObjectId);

            // Concat keeps duplicates, so Distinct is needed. Without it, a database linked both
            // directly and through an area would appear twice.
            return databasesLinked.Concat(databasesWithAreaLinked).Distinct();
        }

        /// <summary>
        /// Materializes the same id query that GetDatabaseNotLinkedQuery uses as a subquery.
        /// </summary>
        public async Task<List<int>> GetParentContainersLinkedToDomainAreaAsync(string domainClass,
            CancellationToken cancellationToken)
        {
            return await GetParentContainersLinkedToDomainAreaQuery(domainClass).ToListAsync(cancellationToken);
        }

        /// <summary>
        /// The field name is placed into the SQL text by replacing FIELD_NAME, so each distinct
        /// field name produces different SQL.
        /// </summary>
        private string GetParentContainerAssignedQuery(string fieldName)
        {
            return new SqlFileReader()
                .ReadSqlFile(SQLFILE_GET_PARENT_CONTAINER_ASSIGNED_TO_CF)
                .ReplaceCustomParameter("FIELD_NAME", fieldName)
                .GetQuery();
        }

        /// <summary>
        /// SqlQueryRaw&lt;int&gt; reads the script's single column as ints; the list is loaded with
        /// no further filtering.
        /// </summary>
        public async Task<List<int>> GetParentContainersAssignedToCFAsync(string cfFieldName,
            CancellationToken cancellationToken)
        {
            var query = GetParentContainerAssignedQuery(cfFieldName);

            return await context.Database.SqlQueryRaw<int>(query)
                .ToListAsync(cancellationToken);
        }

        /// <summary>
        /// Joins Databases to the ids from the raw script, and EF embeds the script as a subquery
        /// of one statement. The object fields and the documentation fields are both filled from
        /// the same record.
        /// </summary>
        private IQueryable<ObjectNotAssignedToCF> GetDocumentationObjectsNotAssignedToCFQuery(string fieldName,
            string databaseType)
        {
            var queryString = new SqlFileReader()
                .ReadSqlFile(SQLFILE_GET_DOCUMENTATION_NOT_ASSIGNED_TO_CF)
                .ReplaceCustomParameter("FIELD_NAME", fieldName)
                .ReplaceCustomParameter("DB_TYPE", databaseType)
                .GetQuery();

            return context.Databases.Join(context.Database.SqlQueryRaw<int>(queryString),
                db => db.DatabaseId,
                object_id => object_id,
                (db, object_id) => new ObjectNotAssignedToCF
                {
                    ObjectId = db.DatabaseId,
                    ObjectType = db.Class,
                    ObjectName = db.Name,
                    ObjectTitle = db.Title,
                    ObjectDocumentationTitle = db.Title,
                    ObjectDocumentationClass = db.Class,
                    ObjectDocumentationType = db.Type,
                    ObjectDocumentationShowSchema = db.ShowSchema,
                    ObjectDocumentationShowSchemaOverride = db.ShowSchemaOverride,
                    ObjectDocumentationId = db.DatabaseId
                });
        }

        /// <summary>
        /// Two strings are derived from the class. The type string fills the script's DB_TYPE
        /// placeholder, and the class string is compared with ObjectDocumentationClass, which holds
        /// the record's Class column. The id and class filters are added to the composed query, so
        /// they run in the database.
        /// </summary>
        public async Task<List<ObjectNotAssignedToCF>> GetDocumentationObjectsNotAssignedToCFAsync(string cfFieldName,
            List<int>
                databaseIds,
            SharedDatabaseClassEnum.DatabaseClass databaseClass,
            CancellationToken cancellationToken)
        {
            var databaseType = databaseClass.ClassToType().Value.TypeToString();
            var databaseClassString = SharedDatabaseClassEnum.TypeToString(databaseClass);

            return await GetDocumentationObjectsNotAssignedToCFQuery(cfFieldName, databaseType)
                .Where(x => databaseIds.Contains(x.ObjectId))
                .Where(x => x.ObjectDocumentationClass == databaseClassString)
                .ToListAsync(cancellationToken);
        }
    }
}
