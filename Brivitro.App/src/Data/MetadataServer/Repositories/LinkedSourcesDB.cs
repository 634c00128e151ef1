/*
 * Reads and writes linked-source records for menus, synchronization, domain/area views and the
 * designer. Most methods pass their arguments straight to Commands.Select.LinkedSources or
 * Commands.Manipulation.LinkedSources and return what comes back. Write methods report failure in
 * one of three ways: a false return after an exception handler has been called, a BaseResult
 * carrying the exception, or a void call that only runs the handler. Exists and the
 * unlinked-sources query do not go through Commands; they build Entity Framework queries on the
 * context passed to the constructor.
 */
using DevExpress.XtraEditors;
using Parsers.Domain;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.App.Data.General.Results;
using Brivitro.App.MenuTree.Views;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Commands.Parameters.Types.Synchronization;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Shared.Enums;
using Brivitro.Import.Models;
using System.Threading;
using Microsoft.EntityFrameworkCore;
using Brivitro.Model.Data.Domain;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public sealed partial class LinkedSourcesDB : Repository<Repository.EntityFrameworkModel.Models.LinkedSources>, ILinkedSourcesDB
    {
        /// <summary>
        /// The context goes to the base repository, and Exists and the unlinked-sources query read
        /// it through the inherited context member.
        /// </summary>
        public LinkedSourcesDB(RepositoryDbContext context) : base(context)
        {

        }

        public LinkedSourceObjectForMenuObject GeLinkedSourceForMenu(int objectId)
        {
            // Loads the whole menu list and then picks the first entry whose Id matches, in
            // memory. Every call therefore fetches all linked sources, and the result is null when
            // no Id matches.
            return Commands.Select.LinkedSources.GetAllLinkedSourcesForMenu().FirstOrDefault(x => x.Id == objectId);
        }

        public List<LinkedSourceObjectForMenuObject> GetAllLinkedSourcesForMenu()
        {
            return Commands.Select.LinkedSources.GetAllLinkedSourcesForMenu();
        }

        public async Task<Dictionary<int, ObjectForMenuObject>> GetAllLinkedSourcesForMenuAsync()
        {
            // The dictionary is keyed by Id, so ToDictionary throws if the command returns two
            // entries with the same Id. Each value is cast to the base menu type.
            return (await Commands.Select.LinkedSources.GetAllLinkedSourcesForMenuAsync())
                .ToDictionary(x => x.Id, x => (ObjectForMenuObject)x);
        }

        public List<LinkedSourceObjectForMenuObject> GetLinkedSourcesForMenuByDatabase(int databaseId)
        {
            return Commands.Select.LinkedSources.GetLinkedSourcesForMenuByDatabase(databaseId);
        }

        public List<LinkedSourceObjectForMenuObject> GetLinkedSourcesForMenuBySourceDB(int? sourceDatabaseId)
        {
            // The nullable id is passed through unchanged; what a null id matches is decided by
            // the command.
            return Commands.Select.LinkedSources.GetLinkedSourcesForMenuBySourceDB(sourceDatabaseId);
        }

        public LinkedSourceObject GetLinkedSource(int linkedSourceId)
        {
            return Commands.Select.LinkedSources.GetLinkedSource(linkedSourceId);
        }

        public List<LinkedSourceForSynchronization>GetLinkedSourcesForSynchronization(int databaseId, string source)
        {
            return Commands.Select.LinkedSources.GetLinkedSourcesForSynchronization(databaseId, source);
        }

        public List<LinkedSourceObjectWithoutDescription> GetLinkedSourcesByDatabaseWithoutDescription(int databaseId)
        {
            return Commands.Select.LinkedSources.GetLinkedSourcesByDatabaseWithoutDescription(databaseId);
        }

        public List<LinkedSourceObjectWithoutDescription> GetLinkedSourcesByDomainWithoutDescription(int domainId, ViewType viewType, bool includedNestedAreas, int? documentationId)
        {
            // The view type is reduced to a flag that is true only for ViewType.TreeView. Every
            // other view type passes false.
            return Commands.Select.LinkedSources.GetLinkedSourcesByDomainWithoutDescription(domainId, viewType == ViewType.TreeView, includedNestedAreas, documentationId);
        }

        public List<LinkedSourceObjectWithoutDescription> GetLinkedSourcesByAreaWithoutDescription(int areaId, ViewType viewType, bool includedNestedAreas, int? documentationId)
        {
            return Commands.Select.LinkedSources.GetLinkedSourcesByAreaWithoutDescription(areaId, viewType == ViewType.TreeView, includedNestedAreas, documentationId);
        }

        public bool UpdateLinkedSourceDatabase(int linkedSourceId, int targetDatabaseId, Brivitro.Import.Interfaces.Exceptions.IExceptionHandler exceptionHandler)
        {
            // Passes the single id to the batch helper as a sequence. The result is true on
            // success and false after exceptionHandler has been given the failure.
            return UpdateLinkedSourcesDatabase(linkedSourceId.Yield(), targetDatabaseId, exceptionHandler);
        }

        private bool UpdateLinkedSourcesDatabase(IEnumerable<int> linkedSourcesIDs, int targetDatabaseId,
            Brivitro.Import.Interfaces.Exceptions.IExceptionHandler exceptionHandler)
        {
            try
            {
                Commands.Manipulation.LinkedSources.UpdateLinkedSourcesDatabase(linkedSourcesIDs, targetDatabaseId);
                return true;
            }
            catch (Exception ex)
            {
                // The exception is handed to the caller's handler with this message prefix and is
                // not rethrown.
                exceptionHandler.Handle(ex, "Error while moving linked source to the database:");
                return false;
            }
        }

        public void UpdateLinkedSourceName(int linkedSourceId, string name)
        {
            // This call has no try/catch, so any exception reaches the caller, unlike the Update
            // and Delete methods.
            Commands.Manipulation.LinkedSources.UpdateLinkedSourceName(linkedSourceId, name);
        }

        public bool Update(LinkedSourceRow row, System.Windows.Forms.Form owner)
        {
            try
            {
                // Maps the row to the command's parameter object. A null SqlDialect stays null
                // through ?.ToString(), and the connection-detail rows are serialized to JSON
                // before storage.
                Commands.Manipulation.LinkedSources.UpdateLinkedSourceWithLinkedDomainAndAreas(new Brivitro.Data.Base.Commands.Parameters.Types.LinkedSource()
                {
                    Id = row.Id,
                    Title = row.Title,
                    Description = row.Description,
                    DescriptionPlain = row.DescriptionPlain,
                    SourceDatabaseId = row.SourceDatabaseId,
                    SqlDialect = row.SqlDialect?.ToString(),
                    ConnectionDetails = Brivitro.Model.Data.LinkedSources.ConnectionDetailRowBase.ToJson(row.ConnectionDetails),
                    DefaultSchema = row.DefaultSchema,
                    UpdatedLinkedDomainsAndAreas=row.UpdatedLinkedDomainsAndAreas
                });
            }
            catch (Exception ex)
            {
                // The error is shown against the owner form. True is returned only when the
                // command completed without throwing.
                GeneralExceptionHandling.Handle(ex, "Error while updating the linked source:", owner);
                return false;
            }
            return true;
        }

        public bool Update(LinkedSourceForSynchronization linkedSource, System.Windows.Forms.Form owner)
        {
            try
            {
                Commands.Manipulation.LinkedSources.UpdateLinkedSourceForSynchronization(linkedSource);
            }
            catch (Exception ex)
            {
                // Same pattern as the row overload: handle against owner, return false; otherwise
                // true.
                GeneralExceptionHandling.Handle(ex, "Error while updating the data source:", owner);
                return false;
            }
            return true;
        }

        public BaseResult<int?> CreateLinkedSourceFromDesigner(string name, int databaseId, Brivitro.Shared.Enums.UserTypeEnum.UserType source,
            int? sourceDatabaseId, SqlLanguage? sqlDialect, string defaultSchema, IEnumerable<IConnectionDetailRow> connectionDetails)
        {
            // id is declared outside the try so the catch can build a result from it. It is
            // assigned only when CreateLinkedSource returns, so a failed result always carries a
            // null id next to the exception.
            int? id = null;
            try
            {
                // Passes null as the second argument, where the other overload passes external_id.
                // The user-type enum is converted to its stored string, and the connection-detail
                // rows are serialized to JSON.
                id = Commands.Manipulation.LinkedSources.CreateLinkedSource(name, null, databaseId, Brivitro.Shared.Enums.UserTypeEnum.TypeToString(source), sourceDatabaseId, sqlDialect?.ToString(),
                    defaultSchema, ConnectionDetailRowBase.ToJson(connectionDetails));
                return new BaseResult<int?>(id);
            }
            catch (Exception ex)
            {
                return new BaseResult<int?>(id) { Exception = ex };
            }
        }

        /// <summary>
        /// Unlike the designer overload, connectionDetails is already a string and is passed on as
        /// is, defaulting to an empty string rather than null.
        /// </summary>
        public BaseResult<int?> CreateLinkedSource(string name, int databaseId, Brivitro.Shared.Enums.UserTypeEnum.UserType source, string sqlDialect = null, string connectionDetails = "", string external_id = null, int? sourceDatabaseId = null, string schema = null)
        {
            int? id = null;
            try
            {
                id = Commands.Manipulation.LinkedSources.CreateLinkedSource(name, external_id, databaseId, Brivitro.Shared.Enums.UserTypeEnum.TypeToString(source),
                    sourceDatabaseId, sqlDialect, schema, connectionDetails);
                return new BaseResult<int?>(id);
            }
            catch (Exception ex)
            {
                return new BaseResult<int?>(id) { Exception = ex };
            }
        }

        public BaseResult<int?> CreateLinkedSource(LinkedSourceForSynchronization linkedSource)
        {
            int? id = null;
            try
            {
                // This is the only create path that also passes Description, DescriptionPlain and
                // DescriptionSearch. Source is already a string here, so no enum conversion is
                // needed.
                id = Commands.Manipulation.LinkedSources.CreateLinkedSource(linkedSource.Name, linkedSource.ExternalId, linkedSource.DatabaseId, linkedSource.Source,
                    linkedSource.SourceDatabaseId, linkedSource.SqlDialect, linkedSource.DefaultSchema, linkedSource.ConnectionDetails, linkedSource.Description,
                    linkedSource.DescriptionPlain, linkedSource.DescriptionSearch);
                return new BaseResult<int?>(id);
            }
            catch (Exception ex)
            {
                return new BaseResult<int?>(id) { Exception = ex };
            }
        }

        public bool DeleteLinkedSources(IEnumerable<int> ids, System.Windows.Forms.Form owner)
        {
            try
            {
                Commands.Manipulation.LinkedSources.DeleteLinkedSources(ids);
            }
            catch (Exception ex)
            {
                // On failure the handler reports against owner and false tells the caller that the
                // deletion did not complete.
                GeneralExceptionHandling.Handle(ex, "Error while deleting Linked Sources:", owner);
                return false;
            }
            return true;
        }

        public void BulkCopyLinkedSourcesUpdate(List<int> ids, string value, string fieldName,
            System.Windows.Forms.Form owner = null)
        {
            try
            {
                // fieldName names the column to set to value for every id, and how it is
                // interpreted is up to the command.
                Commands.Manipulation.LinkedSources.BulkCopyLinkedSourcesUpdate(ids, value, fieldName);
            }
            catch (Exception ex)
            {
                // The method is void, so after the handler runs the caller cannot tell that the
                // update failed. owner may be null, as the default allows.
                GeneralExceptionHandling.Handle(ex, "Error while updating Linked Sources", owner);
            }
        }

        public bool Exists(int linkedSourceId)
        {
            // Runs on the database as an existence check, without loading the entity.
            return context.LinkedSources.Any(x => x.LinkedSourceId == linkedSourceId);
        }

        /// <summary>
        /// Linked sources linked neither to a domain of the class nor to an area of such a domain.
        /// The inner join drops linked sources whose database row is missing.
        /// </summary>
        private IQueryable<ObjectWithLinkForDomainArea> GetLinkedSourceObjectsNotLinkedToDomainsQuery(string domainClass)
        {
            // The type string is computed once and used both to filter the link tables and to fill
            // ObjectType in the projection.
            string linkedSourceTypeString = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.LinkedSource);

            // These two id queries are not run here. They are composed into the outer query below
            // as subqueries, so everything runs as one database round trip.
            var linkedToDomains = context.DomainLinks
                .Where(link => link.Domain.Type == domainClass && link.ObjectType == linkedSourceTypeString)
                .Select(link => link.ObjectId);
            var linkedToAreas = context.AreaLinks
                .Where(link => link.Area.Domain.Type == domainClass && link.ObjectType == linkedSourceTypeString)
                .Select(link => link.ObjectId);

            // A linked source is kept only if its id appears in neither link set for the class.
            // The join then adds the owning database's title, class, type and schema settings.
            return context.LinkedSources
                .Where(obj => !linkedToDomains.Contains(obj.LinkedSourceId) && !linkedToAreas.Contains(obj.LinkedSourceId))
                .Join(context.Databases, obj => obj.DatabaseId, db => db.DatabaseId, (obj, db) => new { obj, db })
                .Select(h => new ObjectWithLinkForDomainArea
                {
                    ObjectId = h.obj.LinkedSourceId,
                    ObjectType = linkedSourceTypeString,
                    ObjectTypeEnum = SharedObjectTypeEnum.ObjectType.LinkedSource,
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

        public async Task<List<ObjectWithLinkForDomainArea>> GetLinkedSourceObjectsNotLinkedToDomainsAsync(string domainClass, List<int> databaseIds, CancellationToken cancellationToken)
        {
            // Adds a database filter to the deferred query and runs it asynchronously with the
            // token. For example, with databaseIds [3, 5] only unlinked sources whose database id
            // is 3 or 5 are returned, and an empty list gives an empty result.
            return await GetLinkedSourceObjectsNotLinkedToDomainsQuery(domainClass)
                .Where(x => databaseIds.Contains(x.ObjectDocumentationId))
                .ToListAsync(cancellationToken);
        }
    }
}
