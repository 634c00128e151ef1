/*
 * Reads and writes report-like metadata objects through two routes: Entity Framework queries over
 * the context's Reports, Databases, DomainLinks and AreaLinks sets, and the
 * Commands.Select.Reports and Commands.Manipulation.Reports helpers, to which most methods hand
 * their arguments directly. Most write methods catch exceptions and pass them to an error handler,
 * so failure shows up as a false or null result or a plain return rather than a throw. The
 * exception is the single-row bulk update when a caller's transaction is given. The
 * title-and-custom-field Update reads, seeds and overwrites the static CommonFunctionsPanels
 * history dictionaries that other code also uses. The import-lineage and synchronization helpers
 * find or mark reports by external ID when one is given, and by schema and name otherwise.
 */
using DevExpress.Utils.Extensions;
using Brivitro.Helpers.Extensions;
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Community.Services;
using Brivitro.App.History.Helpers;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree.Views;
using Brivitro.App.Notifications;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Procedures.Parameters;
using Brivitro.Model.Data.Reports;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public sealed partial class ReportDB : Repository<Reports>, IReportDB
    {
        public ReportDB(Brivitro.Repository.EntityFrameworkModel.Context.RepositoryDbContext context) : base(context)
        {
        }

        #region EntityFramework

        /// <summary>
        /// Name of the SQL file that GetReportLikeObjectsNotAssignToCFQuery reads. The file's
        /// FIELD_NAME placeholder is replaced with the requested custom field name before the text
        /// runs.
        /// </summary>
        private const string SQLFILE_GET_REPORTS_WITHOUT_ASSIGNED_CF = "Select.Reports.GetReportLikeObjectsWithoutAssignedCF.sql";
        private const string SQLFILE_GET_REPORTS_WITHOUT_ASSIGNED_CF_INHERIT = "Select.Reports.GetReportLikeObjectsWithoutAssignedCFInherit.sql";
        
        /// <summary>
        /// Narrows the unlinked-report query to the given databases and object types before it is
        /// materialized, so the filtering runs in the database rather than in memory. An empty
        /// databaseIds list or an empty objectTypes set makes Contains false for every row, so the
        /// result is an empty list.
        /// </summary>
        public async Task<List<ObjectWithLinkForDomainArea>> GetReportLikeObjectsNotLinkedToDomainsAsync(string domainClass, HashSet<string> objectTypes, List<int> databaseIds, System.Threading.CancellationToken cancellationToken)
        {
            return await GetReportLikeObjectsNotLinkedToDomainQuery(domainClass).Where(x => databaseIds.Contains(x.ObjectDocumentationId)).Where(x => objectTypes.Contains(x.ObjectType)).ToListAsync(cancellationToken);
        }

        /// <summary>
        /// Report-like objects linked neither to a domain of the class nor to an area of such a
        /// domain; a link counts when its object type is the report's own type. The inner join
        /// drops reports whose database row is missing.
        /// </summary>
        private IQueryable<ObjectWithLinkForDomainArea> GetReportLikeObjectsNotLinkedToDomainQuery(string domainClass)
        {
            // Each Any becomes a correlated subquery, so a report is excluded by a link only when
            // domain class, object ID and object type all match. A link of the same ID but another
            // object type does not exclude it.
            return context.Reports
                .Where(obj => !context.DomainLinks.Any(link => link.Domain.Type == domainClass && link.ObjectId == obj.ReportId && link.ObjectType == obj.ObjectType)
                              && !context.AreaLinks.Any(link => link.Area.Domain.Type == domainClass && link.ObjectId == obj.ReportId && link.ObjectType == obj.ObjectType))
                .Join(context.Databases, obj => obj.DatabaseId, db => db.DatabaseId, (obj, db) => new { obj, db })
                .Select(h => new ObjectWithLinkForDomainArea
                {
                    ObjectId = h.obj.ReportId,
                    ObjectType = h.obj.ObjectType,
                    ObjectName = h.obj.Name,
                    ObjectTitle = h.obj.Title,
                    ObjectSubtype = h.obj.Subtype,
                    ObjectSchema = h.obj.Schema,
                    ObjectDocumentationId = h.db.DatabaseId,
                    ObjectDocumentationTitle = h.db.Title,
                    ObjectDocumentationClass = h.db.Class,
                    ObjectDocumentationType = h.db.Type,
                    ObjectDocumentationShowSchema = h.db.ShowSchema,
                    ObjectDocumentationShowSchemaOverride = h.db.ShowSchemaOverride
                });
        }

        /// <summary>
        /// Builds a query that keeps only reports whose ID appears in the result of the raw SQL
        /// file. Reports missing from that result, or whose database row is missing, drop out of
        /// the inner joins. An ID that the raw SQL returns twice yields the matching report twice.
        /// </summary>
        private IQueryable<ObjectNotAssignedToCF> GetReportLikeObjectsNotAssignToCFQuery(string fieldName)
        {
            // SqlQueryRaw receives no separate parameters, so the text returned by GetQuery, with
            // the field name already substituted, is the whole statement.
            string query = new Brivitro.Data.Sql.SqlServer.Helpers.SqlFileReader().ReadSqlFile(SQLFILE_GET_REPORTS_WITHOUT_ASSIGNED_CF)
                .ReplaceCustomParameter("FIELD_NAME", fieldName)
                .GetQuery();

            // The raw query is composed into a LINQ join, so EF Core wraps it as a subquery. For a
            // scalar int query, EF Core expects its single column to be named Value.
            return context.Reports.Join(context.Databases, obj => obj.DatabaseId, db => db.DatabaseId, (obj, db) => new { obj, db })
                .Join(context.Database.SqlQueryRaw<int>(query), h => h.obj.ReportId, object_id => object_id, (h, object_id) => new ObjectNotAssignedToCF()
                {
                    ObjectId = h.obj.ReportId,
                    ObjectType = h.obj.ObjectType,
                    ObjectName = h.obj.Name,
                    ObjectTitle = h.obj.Title,
                    ObjectSubtype = h.obj.Subtype,
                    ObjectStatus = h.obj.Status,
                    ObjectSource = h.obj.Source,
                    ObjectSchema = h.obj.Schema,
                    ObjectDocumentationTitle = h.db.Title,
                    ObjectDocumentationClass = h.db.Class,
                    ObjectDocumentationType = h.db.Type,
                    ObjectDocumentationShowSchema = h.db.ShowSchema,
                    ObjectDocumentationShowSchemaOverride = h.db.ShowSchemaOverride,
                    ObjectDocumentationId = h.db.DatabaseId
                });
        }


        /// <summary>
        /// Same filtering rules as GetReportLikeObjectsNotLinkedToDomainsAsync: empty ID or type
        /// filters give an empty list, and the token can cancel the final ToListAsync.
        /// </summary>
        public async Task<List<ObjectNotAssignedToCF>> GetReportLikeObjectsNotAssignedToCFAsync(string cfFieldName,HashSet<string> objectTypes, List<int> databaseIds, System.Threading.CancellationToken cancellationToken)
        {
            return await GetReportLikeObjectsNotAssignToCFQuery(cfFieldName).Where(x => databaseIds.Contains(x.ObjectDocumentationId)).Where(x => objectTypes.Contains(x.ObjectType))
                .ToListAsync(cancellationToken);
        }

        /// <summary>
        /// Never returns null. When no report has this ID, the result still carries objectId, and
        /// Title, Description and DescriptionPlain are all null.
        /// </summary>
        public Brivitro.Model.Data.History.ObjectWithTitleAndHtmlDescriptionHistory GetReportObjectWithTitleAndHtmlDescription(int objectId)
        {
            var obj = context.Reports.Where(reports => reports.ReportId == objectId).FirstOrDefault();

            return new Brivitro.Model.Data.History.ObjectWithTitleAndHtmlDescriptionHistory
            {
                ObjectId = objectId,
                Title = obj?.Title,
                Description = obj?.Description,
                DescriptionPlain = obj?.DescriptionPlain
            };
        }

        #endregion EntityFramework

        public Brivitro.Model.Data.Reports.ReportObject GetDataById(int reportId)
        {
            return Commands.Select.Reports.GetObject(reportId);
        }

        #region repository
        public List<BaseDataObject> GetReportsByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? objectType)
        {
            return Commands.Select.Reports.GetObjectsByDatabase(databaseId, objectType, null);
        }

        public List<ObjectForMenuObject> GetByDatabaseForMenu(int databaseId, SharedObjectTypeEnum.ObjectType? objectType)
        {
            return Commands.Select.Reports.GetObjectsByDatabaseForMenu(databaseId, objectType);
        }

        /// <summary>
        /// Loads every menu object of the type and then picks the ID in memory, so the cost grows
        /// with the number of objects of that type. The result is null when the ID is not among
        /// them.
        /// </summary>
        public ObjectForMenuObject GetObjectByIdForMenu(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            return Commands.Select.Reports.GetObjectsByTypeForMenu(objectType).FirstOrDefault(x => x.Id == objectId);
        }

        public List<ObjectForMenuObject> GetAllObjectsForMenu()
        {
            return Commands.Select.Reports.GetAllObjectsForMenu();
        }

        public async Task<List<ObjectForMenuObject>> GetAllObjectsForMenuAsync()
        {
            return await Commands.Select.Reports.GetAllObjectsForMenuAsync();
        }

        public List<ObjectForMenuObject> GetObjectsByTypeForMenu(SharedObjectTypeEnum.ObjectType objectType)
        {
            return Commands.Select.Reports.GetObjectsByTypeForMenu(objectType);
        }

        /// <summary>
        /// Keys the menu objects by Id. ToDictionary throws ArgumentException if two returned
        /// objects share an Id.
        /// </summary>
        public async Task<Dictionary<int, ObjectForMenuObject>> GetObjectsByTypeForMenuAsync(SharedObjectTypeEnum.ObjectType objectType)
        {
            return (await Commands.Select.Reports.GetObjectsByTypeForMenuAsync(objectType)).ToDictionary(x => x.Id, x => x);
        }

        public int? GetObjectIdByName(int databaseId, string schema, string name, string objectType)
        {
            return Commands.Select.Reports.GetObjectIdByName(databaseId, schema, name, objectType);
        }

        public int? GetObjectIdByExternalId(int databaseId, string externalId, string objectType)
        {
            return Commands.Select.Reports.GetObjectIdByExternalId(databaseId, externalId, objectType);
        }

        /// <summary>
        /// GetParametersWithDataLinks can return one parameter several times, once per data link,
        /// so rows are grouped by Id and merged. The first row of each group is kept and gets the
        /// linked terms of all rows in the group. If parameter 7 comes back in three rows whose
        /// containers hold terms A, B and C, the list holds one row for 7 with data [A, B, C].
        /// Groups stay in the order their first rows appeared.
        /// </summary>
        public BindingList<ParameterRow> GetParametersWithCustomFieldsSupport(int reportId,
            bool notDeletedOnly = false, CustomFieldsSupport customFieldsSupport = null)
        {
            return new BindingList<ParameterRow>(GetParametersWithDataLinks(reportId, notDeletedOnly: notDeletedOnly)
                .Select(parameter => new ParameterRow(reportId, parameter, customFieldsSupport))
                .GroupBy(x => x.Id).Select(x =>
                {
                    var first = x.First();
                    first.LinkedTermsDataContainer.Data = x.SelectMany(y => y.LinkedTermsDataContainer.Data).ToList();
                    return first;
                }).ToList());
        }

        public List<ParameterWithReferenceObject> GetParametersWithDataLinks(int reportId, bool notDeletedOnly = false)
        {
            // notDeletedOnly is turned into a status filter value by
            // CommonDBSupport.GetNotStatusValue. Every getter below that takes the flag does the
            // same.
            return Commands.Select.Reports.GetParametersWithDataLinks(reportId, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        /// <summary>
        /// Asks for one parameter by ID and returns the first match, or null when none is found,
        /// for example when notDeletedOnly filters it out.
        /// </summary>
        public ParameterObject GetParameter(int reportId, int parameterId, bool notDeletedOnly = false)
        {
            List<ParameterObject> list = Commands.Select.Reports.GetParameters(reportId, parameterId, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
            if (list.Count <= 0)
                return null;

            return list[0];
        }

        public List<ParameterObject> GetParameters(int reportId, bool notDeletedOnly = false)
        {
            return Commands.Select.Reports.GetParameters(reportId, null, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        public List<ColumnObject> GetColumns(int reportId, bool notDeletedOnly = false)
        {
            return Commands.Select.Reports.GetColumns(reportId, null, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        /// <summary>
        /// Same pattern as GetParameter: the first matching column, or null on an empty result.
        /// </summary>
        public ColumnObject GetColumn(int reportId, int columnId, bool notDeletedOnly = false)
        {
            var result = Commands.Select.Reports.GetColumns(reportId, columnId, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
            if (result.Count <= 0)
                return null;

            return result[0];
        }

        public List<ColumnObject> GetColumnsByName(int reportId, bool notDeletedOnly = false)
        {
            return Commands.Select.Reports.GetColumns(reportId, null, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));

        }

        public List<ColumnWithDataLinksObject> GetColumnsWithDataLinks(int reportId, bool notDeletedOnly = false)
        {
            return Commands.Select.Reports.GetColumnsWithDataLinks(reportId, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        public List<string> GetReportsVisualFieldsSourceTableColumnExternalId(int reportId)
        {
            return Commands.Select.Reports.GetReportsVisualFieldsSourceTableColumnExternalId(reportId);
        }

        public List<RegularObjectForSummaryView> GetObjectsByDatabaseWithoutDescription(int databaseId, SharedObjectTypeEnum.ObjectType objectType, bool notDeletedOnly = false)
        {
            return Commands.Select.Reports.GetObjectsByDatabaseWithoutDescription(databaseId, objectType, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        /// <summary>
        /// The view type is passed on only as a flag that is true for ViewType.TreeView, so every
        /// other view type is handled the same way.
        /// </summary>
        public List<RegularObjectForSummaryView> GetObjectsByDomainWithoutDescription(int domainId, SharedObjectTypeEnum.ObjectType objectType, bool includeNestedAreas, ViewType viewType, int? documentationId, bool notDeletedOnly = false)
        {
            return
            Commands.Select.Reports.GetObjectsByDomainWithoutDescription(domainId, objectType, includeNestedAreas, viewType == ViewType.TreeView, documentationId, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        public List<RegularObjectForSummaryView> GetObjectsByAreaWithoutDescription(int areaId, SharedObjectTypeEnum.ObjectType objectType, bool includeNestedAreas, ViewType viewType, int? documentationId, bool notDeletedOnly = false)
        {
            return Commands.Select.Reports.GetObjectsByAreaWithoutDescription(areaId, objectType, includeNestedAreas, viewType == ViewType.TreeView, documentationId, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }
        #endregion repository

        /// <summary>
        /// Converts the row and saves it with its custom fields and linked domains and areas in one
        /// command. Any exception is shown through GeneralExceptionHandling with the owner form,
        /// and the caller gets false.
        /// </summary>
        public bool Update(ReportRow row, Form owner = null)
        {
            try
            {
                Brivitro.Data.Base.Commands.Parameters.Types.Report rep = ConvertRowToItem(row);
                Commands.Manipulation.Reports.UpdateReportWithCustomFieldsAndLinkedDomainAndAreasServer(rep);
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, $"Error while updating the report:", owner);
                return false;
            }
        }

        /// <summary>
        /// Saves title, location, description and custom fields, and writes history rows. The
        /// static history caches keep the last saved custom fields and title per report ID; they
        /// are compared with the new values and then overwritten. Afterwards the current user
        /// follows the object and a notification is started. Any exception is reported through the
        /// handler and the method returns false.
        /// </summary>
        public bool Update(int databaseId, int id, SharedObjectTypeEnum.ObjectType objectType, string title, string location, Dictionary<string, CustomFieldWithValue> customFields, IHistoryInserterService historyInserterService, string description = null, string descriptionSearch = null, Form owner = null)
        {
            try
            {
                // Custom-field history is written only when earlier values for this ID are cached.
                // The cache then takes the new values, so the next save is compared with these.
                if (CommonFunctionsPanels.CustomFieldsForHistory.TryGetValue(id, out var oldCustomFields))
                {
                    HistoryCustomFieldsHelper.InsertHistoryCustomFieldsOnTableSummary(id,
                        databaseId, customFields, oldCustomFields, objectType, historyInserterService);
                    CommonFunctionsPanels.CustomFieldsForHistory[id] = customFields;
                }
                // This runs after the custom-field history insert and cache change. If it throws,
                // those two steps have already taken effect.
                Commands.Manipulation.Reports.UpdateReport(id, SharedObjectTypeEnum.TypeToString(objectType),
                    title, location, description, descriptionSearch, customFields);

                // With no cached title for this ID, the new title is cached first. The comparison
                // below then sets the new title against itself.
                if (!CommonFunctionsPanels.SummaryObjectTitleHistory.ContainsKey(id))
                {
                    CommonFunctionsPanels.SummaryObjectTitleHistory.Add(id, title);
                }

                historyInserterService.InsertHistoryRow(databaseId, id, title, null, null, "reports",
                    HistoryGeneralHelper.CheckIfValuesDifferent(title, CommonFunctionsPanels.SummaryObjectTitleHistory[id]), false, objectType: objectType);
                // The cache takes the new title, so the next save of this report compares with it.
                CommonFunctionsPanels.SummaryObjectTitleHistory[id] = title;


                new FollowingService(App.StaticData.UnitOfWork).StartFollowingObject(objectType, id);

                // The returned task is not awaited. The method returns true without waiting for
                // notifications, and an error raised once the task runs asynchronously does not
                // reach the catch below.
                new NotificationsSenderService(App.StaticData.ConcurrentUnitOfWorkFactory).SendObjectEditedNotificationToFollowersAsync(id, objectType);

                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, $"Error while updating the report:", owner);
                return false;
            }
        }

        /// <summary>
        /// Returns whatever InsertManualReport returns on success. On any exception it reports the
        /// error and returns null, so callers must treat null as failure.
        /// </summary>
        public int? InsertManualReport(ReportModel report, Form owner = null)
        {
            try
            {
                return Commands.Manipulation.Reports.InsertManualReport(ConvertReportToManualReport(report));
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while inserting manual report", owner);
                return null;
            }
        }

        /// <summary>
        /// Returns nothing. A failure is only reported through GeneralExceptionHandling, so the
        /// caller cannot tell it apart from success.
        /// </summary>
        public void UpdateManualReport(int reportId, string schema, string name, string externalId, string title, string location, string type, string definition, bool updateDefinition, bool updateLocation, string source, string url, string embedUrl, Form owner = null)
        {
            try
            {
                Commands.Manipulation.Reports.UpdateManualReport(reportId, schema, name, externalId, title, location, type, definition, updateDefinition, updateLocation, source, url, embedUrl);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating manual table", owner);
            }
        }
        /// <summary>
        /// Removes all given IDs of one object type in a single command, and returns false after
        /// reporting an error.
        /// </summary>
        public bool Delete(List<int> ids, SharedObjectTypeEnum.ObjectType objectType, Form owner = null)
        {
            try
            {
                Commands.Manipulation.Reports.DeleteReports(ids, objectType);
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, $"Error while deleting the report:", owner);
                return false;
            }
        }

        #region helpers
        /// <summary>
        /// Only identity, descriptive fields, external IDs and the linked-domain flag are copied.
        /// Custom fields are added afterwards by CommonDBSupport.SetCustomFields from the same row.
        /// </summary>
        private Brivitro.Data.Base.Commands.Parameters.Types.Report ConvertRowToItem(ReportRow row)
        {
            Brivitro.Data.Base.Commands.Parameters.Types.Report report = new Brivitro.Data.Base.Commands.Parameters.Types.Report()
            {
                Id = row.Id,
                ObjectType = SharedObjectTypeEnum.TypeToString(row.ObjectType),
                Title = row.Title,
                Description = row.Description,
                DescriptionPlain = row.DescriptionPlain,
                ExternalId = row.ExternalId,
                FolderExternalId = row.FolderExternalId,
                UpdatedLinkedDomainsAndAreas = row.UpdatedLinkedDomainsAndAreas,
            };
            CommonDBSupport.SetCustomFields(report, row);
            return report;
        }

        /// <summary>
        /// Source falls back to UserTypeEnum.UserType.User when the model leaves it null. Every
        /// other field is copied as it stands.
        /// </summary>
        private ManualReport ConvertReportToManualReport(ReportModel report)
        {
            ManualReport item = new ManualReport()
            {
                ReportId = report.ReportId,
                Title = report.Title,
                Location = report.Location,
                Name = report.Name,
                Schema = report.Schema,
                ExternalId = report.ExternalId,
                ObjectType = SharedObjectTypeEnum.TypeToString(report.ObjectType),
                DatabaseId = report.DatabaseId,
                Subtype = report.SubtypeString,
                Definition = report.Definition,
                Source = report.Source ?? UserTypeEnum.UserType.User,
                Url = report.Url,
                EmbedUrl = report.EmbedUrl
            };
            return item;
        }

        /// <summary>
        /// Maps an imported object row to a synchronization item under the given update ID,
        /// database ID and status. Both DescriptionPlain and DescriptionSource take the row's
        /// DescriptionSearch value.
        /// </summary>
        public ReportForSynchronization ConvertObjectRowToItem(ObjectRow row, int databaseId, string status, int updateId)
        {
            ReportForSynchronization report = new ReportForSynchronization()
            {
                UpdateId = updateId,
                Name = row.Name,
                Schema = row.Schema,
                Title = row.Title,
                ExternalId = row.ExternalId,
                DatabaseId = databaseId,
                ObjectType = row.TypeAsString,
                Subtype = row.SubtypeAsString,
                Description = row.Description,
                DescriptionPlain = row.DescriptionSearch,
                DescriptionSource = row.DescriptionSearch,
                Status = status,
                Definition = row.Definition,
                ParentObjectExternalId = row.ParentObjectExternalId,
                ParentObjectSchema = row.ParentObjectSchema,
                ParentObjectName = row.ParentObjectName,
                ParentObjectType = SharedObjectTypeEnum.TypeToString(row.ParentObjectType),
                Language = row.Language,
                DbmsCreationDate = row.DbmsCreationDate,
                DbmsModificationDate = row.DbmsLastModificationDate,
            };
            // Folder external ID, URL and embed URL exist only on ReportObjectRow. For any other
            // ObjectRow these fields keep their defaults.
            if (row is ReportObjectRow reportObject)
            {
                report.FolderExternalId = reportObject.FolderExternalId;
                report.EmbedUrl = reportObject.EmbedUrl;
                report.Url = reportObject.Url;
            }
            CommonDBSupport.SetCustomFields(report, row);
            // CustomFields is always non-null on return, even when SetCustomFields assigned
            // nothing.
            report.CustomFields ??= new Dictionary<string, CustomFieldWithValue>();

            return report;
        }




        #endregion helpers

        #region act

        public List<ObjectDeletedFromDatabaseObject> GetDataDeletedFromDBMS(int databaseId, string filter, string objectType)
        {
            return Commands.Select.Reports.GetObjectsDeletedFromDatabaseWithoutFilter(databaseId, filter, objectType);
        }

        public bool UpdateReportDatabase(int reportID, int targetDatabaseId, IExceptionHandler exceptionHandler)
        {
            // Sends the single ID through the batch method, so both share one command and one
            // error path.
            return UpdateReportsDatabase(reportID.Yield(), targetDatabaseId, exceptionHandler);
        }

        /// <summary>
        /// Errors go to the injected exceptionHandler rather than GeneralExceptionHandling, and the
        /// caller gets false. All IDs are moved by one command.
        /// </summary>
        public bool UpdateReportsDatabase(IEnumerable<int> reportsIDs, int targetDatabaseId, IExceptionHandler exceptionHandler)
        {
            try
            {
                Commands.Manipulation.Reports.UpdateReportsDatabase(reportsIDs, targetDatabaseId);
                return true;
            }
            catch (Exception ex)
            {
                exceptionHandler.Handle(ex, $"Error while moving reports to the database:");
                return false;
            }
        }

        public void BulkCopyReportsUpdateSingle(int id,
            Dictionary<string, object> keyValuePairs,
            DbTransaction transaction = null, Form owner = null)
        {
            try
            {
                // When a transaction is given, the update joins it, and a failure is passed on
                // to the caller so that its transaction learns that this step failed.
                Commands.Manipulation.Reports.BulkCopyReportsUpdateSingle(id, keyValuePairs, transaction);
            }
            catch (Exception ex)
            {
                // throw; rethrows the same exception with its stack trace. Without a transaction,
                // the error is shown and the method returns normally.
                if (transaction != null)
                    throw;
                GeneralExceptionHandling.Handle(ex, "Error while updating Reports", owner);
            }
        }

        /// <summary>
        /// Writes the same value into the field fieldName for every report in ids with one command.
        /// Failures are only reported.
        /// </summary>
        public void BulkCopyReportsUpdate(List<int> ids, string value, string fieldName, Form owner = null)
        {

            try
            {
                Commands.Manipulation.Reports.BulkCopyReportsUpdate(ids, value, fieldName);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating Reports", owner);
            }
        }
        #endregion act

        public List<int> GetObjectsIdsByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType objectType, bool notDeletedOnly = false)
        {
            return Commands.Select.Reports.GetObjectsIdsByDatabase(databaseId, objectType, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        #region Export
        public List<ExtendedBaseDataObjectWithHost> GetReportLikeObjectsByDatabaseForExport(int databaseId, SharedObjectTypeEnum.ObjectType objectType)
        {
            return Commands.Select.Reports.GetReportLikeObjectsByDatabaseForExport(databaseId, objectType);
        }

        public List<ExtendedBaseDataObjectWithHost> GetObjectsByIDsForExport(List<int> objectIDs)
        {
            return Commands.Select.Reports.GetObjectsByIDsForExport(objectIDs);
        }

        /// <summary>
        /// Converts the type strings stored for the given databases into enum values. Strings that
        /// StringToType cannot map are dropped, and a null or empty list gives an empty result.
        /// Duplicates are kept as returned.
        /// </summary>
        public List<SharedObjectTypeEnum.ObjectType> GetExistingObjectTypesForDatabase(List<int?> databaseIDs)
        {
            List<SharedObjectTypeEnum.ObjectType> objectTypes = new List<SharedObjectTypeEnum.ObjectType>();

            List<string> objectTypesAsString =
                Commands.Select.Reports.GetExistingObjectTypesForDatabase(databaseIDs);

            if (objectTypesAsString == null || objectTypesAsString.Count == 0)
                return objectTypes;

            foreach (string item in objectTypesAsString)
            {
                SharedObjectTypeEnum.ObjectType? type = SharedObjectTypeEnum.StringToType(item);
                if (type != null)
                    objectTypes.Add(type.Value);
            }

            return objectTypes;
        }
        #endregion    

        #region Links

        public int? GetColumnIdByName(int databaseId, string schema, string tableName, string objectType, string columnName, string objectExternalId = null)
        {
            return Commands.Select.Reports.GetColumnIdByName(databaseId, schema, tableName, objectType, columnName, objectExternalId);
        }

        public int? GetColumnIdByExternalId(int databaseId, string externalId)
        {
            return Commands.Select.Reports.GetColumnIdByExternalId(databaseId, externalId);
        }

        public List<ParameterObject> GetParametersByName(int databaseId, string parameterName, string procedureName, string procedureSchema, string procedureExternalId = null, bool notDeletedOnly = false)
        {
            return Commands.Select.Reports.GetParametersByName(databaseId, parameterName, procedureName, procedureSchema, procedureExternalId, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        #endregion Links


        /// <summary>
        /// check if Report with provided objectId exists
        /// </summary>
        public bool Exists(int objectId)
        {
            return table.Any(x => x.ReportId == objectId);
        }
        #region ImportLineage

        public void SetSourceObjectsId(List<ImportDataLineageModel> reportObjects)
        {
            // Resolves each lineage entry's source report. Without a source external ID, the match
            // needs the same database, name and type, a report with no external ID, and a schema
            // that is equal or blank on both sides. With one, database, external ID and type must
            // match. The first match's Id is stored, and -1 means none was found. For example,
            // entry schema "" and report schema null fail the equality test but match through the
            // blank test. ToList evaluates every lookup before any entry is changed.
            reportObjects.Select(obj => new
            {
                ImportDataLineageModel = obj,
                Exists = string.IsNullOrWhiteSpace(obj.SourceObjectExternalId) ?
                table.FirstOrDefault(x => x.DatabaseId == obj.SourceObjectDatabaseId && string.IsNullOrWhiteSpace(x.ExternalId)
                && (x.Schema == obj.SourceObjectSchema || (string.IsNullOrWhiteSpace(x.Schema) && string.IsNullOrWhiteSpace(obj.SourceObjectSchema))) && x.Name == obj.SourceObjectName && x.ObjectType == obj.SourceObjectType)
                : table.FirstOrDefault(x => x.DatabaseId == obj.SourceObjectDatabaseId && x.ExternalId == obj.SourceObjectExternalId && x.ObjectType == obj.SourceObjectType)
            })
            .ToList()
            .ForEach(item => item.ImportDataLineageModel.SourceObjectId = item.Exists != null ? item.Exists.Id : -1);
        }

        public void SetTargetObjectsId(List<ImportDataLineageModel> reportObjects)
        {
            // Mirror of SetSourceObjectsId for the target fields: the same two matching rules,
            // with -1 stored when no report matches.
            reportObjects.Select(obj => new
            {
                ImportDataLineageModel = obj,
                Exists = string.IsNullOrWhiteSpace(obj.TargetObjectExternalId) ?
                table.FirstOrDefault(x => x.DatabaseId == obj.TargetObjectDatabaseId && string.IsNullOrWhiteSpace(x.ExternalId)
                && (x.Schema == obj.TargetObjectSchema || (string.IsNullOrWhiteSpace(x.Schema) && string.IsNullOrWhiteSpace(obj.TargetObjectSchema))) && x.Name == obj.TargetObjectName && x.ObjectType == obj.TargetObjectType)
                : table.FirstOrDefault(x => x.DatabaseId == obj.TargetObjectDatabaseId && x.ExternalId == obj.TargetObjectExternalId && x.ObjectType == obj.TargetObjectType)
            })
            .ToList()
            .ForEach(item => item.ImportDataLineageModel.TargetObjectId = item.Exists != null ? item.Exists.Id : -1);
        }

        #endregion ImportLineage


        #region Synchronize

        public void SetEmptyExternalId(string name, string schema, string externalId, int databaseId, string objectType)
        {
            Commands.Manipulation.Reports.UpdateReportEmptyExternalId(name, schema, externalId, databaseId, objectType);
        }

        /// <summary>
        /// A blank or whitespace external ID cannot identify a report, so the report is marked by
        /// name and schema. Otherwise the external ID decides and name and schema are not passed.
        /// </summary>
        public void SetReportExist(string name, string schema, string externalId, int databaseId, string objectType)
        {
            if (string.IsNullOrWhiteSpace(externalId))
            {
                Commands.Manipulation.Reports.SetReportExistOnNameAndSchema(name, schema, databaseId, objectType);
            }
            else
            {
                Commands.Manipulation.Reports.SetReportExistOnExternalId(externalId, databaseId, objectType);
            }
        }
        #endregion
    }
}
