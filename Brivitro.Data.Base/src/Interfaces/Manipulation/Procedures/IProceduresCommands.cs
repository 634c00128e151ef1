/*
 * Declares commands that update, bulk-update, move, insert and delete procedures and set external
 * ids and existence for them by name and schema or by external id. Object types are passed as
 * strings throughout, whereas the report commands take an enum for deletion.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Model.Data.CustomFields;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Procedures
{
    public interface IProceduresCommands
    {
        void UpdateProcedureWithCustomFieldsServer(Procedure procedure, DbTransaction transaction = null);

        /// <summary>
        /// Takes the procedure fields one by one, whereas UpdateProcedureWithCustomFieldsServer
        /// takes them bundled in a Procedure object.
        /// </summary>
        void UpdateProcedureServer(int procedureId,
            string objectType, string title, string description, string descriptionSearch,
            Dictionary<string, CustomFieldWithValue> customFields,
            DbTransaction transaction = null);

        void BulkCopyProcedureUpdate(List<int> ids, string value, string fieldName, DbTransaction transaction = null);

        /// <summary>
        /// Updates one id with a string-keyed dictionary of values, while BulkCopyProcedureUpdate
        /// sets one value of one field across a list of ids.
        /// </summary>
        void BulkCopyProcedureUpdateSingleProcedureUpdate(int id, Dictionary<string, object> keyValuePairs,
            DbTransaction transaction = null);

        void UpdateProcedureInformation(ObjectIdTitleDescriptionCustomFields item, DbTransaction transaction = null);

        void DeleteProcedures(List<int> ids, string objectType, DbTransaction transaction = null);
        int? InsertManualProcedure(ManualProcedure procedure, DbTransaction transaction = null);

        /// <summary>
        /// language and definition each come with a separate bool companion, updateLanguage and
        /// updateDefinition, passed alongside the value.
        /// </summary>
        void UpdateManualProcedure(int procedureId, string schema, string name, string title, string type,
            string language, bool updateLanguage, string definition, bool updateDefinition, string source,
            DbTransaction transaction = null);

        void UpdateProceduresDatabase(List<int> proceduresIds,
            int targetDatabaseId, DbTransaction transaction = null);

        /// <summary>
        /// Takes the external id together with name, schema, database id and object type, and
        /// returns nothing.
        /// </summary>
        void UpdateProcedureEmptyExternalId(string name, string schema, string externalId,
            int databaseId, string objectType,
            DbTransaction transaction = null);

        /// <summary>
        /// Existence can be set either by name and schema or by external id, and both forms are
        /// scoped by database id and object type.
        /// </summary>
        void SetProcedureExistOnNameAndSchema(string name, string schema, int databaseId, string objectType,
            DbTransaction transaction = null);

        void SetProcedureExistOnExternalId(string externalId, int databaseId, string objectType,
            DbTransaction transaction = null);

        /// <summary>
        /// One parser version and one SQL dialect are passed for the whole array of procedure ids.
        /// </summary>
        void UpdateDefinitionParserDetails(
            string definitionParserVersion,
            string definitionParserSqlDialect, int[] procedureIds,
            DbTransaction transaction = null);
    }
}
