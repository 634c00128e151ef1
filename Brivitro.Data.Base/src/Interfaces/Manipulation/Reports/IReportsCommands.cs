/*
 * Declares commands that update, insert, delete and move reports, bulk-update their fields, and
 * set external ids and existence for them by name and schema or by external id. Deletion takes the
 * object type as SharedObjectTypeEnum.ObjectType, while the external-id and existence commands
 * take it as a string.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Model.Data.CustomFields;
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Reports
{
    public interface IReportsCommands
    {
        /// <summary>
        /// Takes the whole Report object, whereas UpdateReport below takes its fields individually,
        /// with a location and a custom field dictionary.
        /// </summary>
        void UpdateReportWithCustomFieldsServer(Report report, DbTransaction transaction = null);

        void UpdateReportWithCustomFieldsAndLinkedDomainAndAreasServer(Report report, 
            DbTransaction transaction = null);
        /// <summary>
        /// Returns a nullable id, so the caller must handle a null result.
        /// </summary>
        int? InsertManualReport(ManualReport report, DbTransaction transaction = null);

        void UpdateReport(int reportId,
            string objectType, string title, string location, string description, 
            string descriptionSearch, Dictionary<string, CustomFieldWithValue> customFields,
            DbTransaction transaction = null);
        /// <summary>
        /// Definition and location change only when their update flags are true.
        /// </summary>
        void UpdateManualReport(int reportId, string schema, string name, string externalId, string title, string location, string type,
            string definition, bool updateDefinition, bool updateLocation, string source, string url, string embedUrl,
            DbTransaction transaction = null);
        /// <summary>
        /// ids must be a List here, while UpdateReportsDatabase accepts any IEnumerable.
        /// </summary>
        void DeleteReports(List<int> ids, SharedObjectTypeEnum.ObjectType objectType, DbTransaction transaction = null);
        void UpdateReportsDatabase(IEnumerable<int> reportsIds, int targetDatabaseId, DbTransaction transaction = null);
        /// <summary>
        /// Updates one id with a string-keyed dictionary, while BulkCopyReportsUpdate applies one
        /// value of one field to a list of ids.
        /// </summary>
        void BulkCopyReportsUpdateSingle(int id, Dictionary<string, object> keyValuePairs, DbTransaction transaction = null);
        void BulkCopyReportsUpdate(List<int> ids, string value, string fieldName, DbTransaction transaction = null);
        /// <summary>
        /// Takes the external id together with name, schema, database id and object type.
        /// </summary>
        void UpdateReportEmptyExternalId(string name, string schema, string externalId,
            int databaseId, string objectType, DbTransaction transaction = null);
        /// <summary>
        /// Existence can be set by name and schema or by external id, and both are scoped by
        /// database id and object type.
        /// </summary>
        void SetReportExistOnNameAndSchema(string name, string schema, int databaseId, string objectType,
            DbTransaction transaction = null);
        void SetReportExistOnExternalId(string externalId, int databaseId, string objectType,
            DbTransaction transaction = null);
    }
}
