/*
 * Reads custom field definitions, values, classes and the users for a user custom field. Each
 * method passes its own method and the optional transaction to the base class to get a command,
 * binds its arguments and maps the rows to model objects or plain values. GetCustomFields also
 * fills text placeholders with SQL fragments built from its arguments, so one command can run with
 * or without a row limit, ordering and an exclusion list.
 */
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Data.Base.Interfaces.Select.CustomFields;
using Brivitro.Data.Sql.Base.Commands.Common;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Brivitro.Data.Base.Commands.Results;

namespace Brivitro.Data.Sql.Base.Commands.Select.CustomFields
{
    public class CustomFieldsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ICustomFieldsCommands
        where ConnectionType : DbConnection, new()
    {
        public CustomFieldsCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Select.CustomFields")
        {
        }

        public List<CustomFieldObject> GetCustomFields(int? customFieldsLimit, 
            IEnumerable<int> classificatorCustomFields, bool joinClassificatorCustomFields, 
            DbTransaction transaction = null)
        {
            // Custom parameters carry SQL text, not bound values. With customFieldsLimit 10 the
            // limit reads TOP (10) and ORDER BY [ordinal_position], [title] is added, while null
            // leaves both placeholders empty. For ids {3, 7} the condition reads WHERE
            // [custom_field_id] not in (3,7), and null or empty ids leave it empty.
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("CUSTOM_FIELDS_LIMIT", !customFieldsLimit.HasValue ? string.Empty : $"TOP ({customFieldsLimit})")
                .AddCustomParameter("CLASSIFICATOR_CUSTOM_FIELDS_CONDITION", classificatorCustomFields == null || !classificatorCustomFields.Any() ? string.Empty : 
                    $"WHERE [custom_field_id] not in ({string.Join(",", classificatorCustomFields)})")
                .AddCustomParameter("ORDER_BY", !customFieldsLimit.HasValue ? string.Empty : "ORDER BY [ordinal_position], [title]");
            // Runs on the same command after the placeholders above are set, passing the caller's
            // join flag on.
            SetClassificatorCustomFieldsUnionAll(command, joinClassificatorCustomFields);

            return command.ExecuteForObjects<CustomFieldObject>();
        }

        public List<DocumentationCustomFieldObject> GetDocumentationCustomFields(int? databaseId, 
            int customFieldsLimit, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("custom_fields_limit", customFieldsLimit)
                .ExecuteForObjects<DocumentationCustomFieldObject>();
        }

        public bool CheckIfCustomFieldExists(string title, DbTransaction transaction = null)
        {
            // A null scalar compares as not greater than 0 in C#, so an empty result gives false
            // rather than throwing.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("title", title).ExecuteScalarManaged<int?>() > 0;
        }

        public List<string> GetCustomFieldDistinctValues(int customFieldId, DbTransaction transaction = null)
        {
            // Only the value column of each row is read, as strings.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("custom_field_id", customFieldId)
                .ExecuteForValues<string>("value");
        }

        public List<ObjectTypeIdValue> GetCustomFieldValues(string customFieldColumnName, DbTransaction transaction = null)
        {
            // The column name goes in as a custom parameter, so it becomes part of the SQL text
            // itself. The columns object_type, id and value are read in that order into the
            // string, int and string type arguments.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("CUSTOM_FIELD_COLUMN_NAME", customFieldColumnName)
                .ExecuteForValues<ObjectTypeIdValue, string, int, string>("object_type", "id", "value");
        }

        public List<CustomFieldClassObject> GetCustomFieldClasses(DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteForObjects<CustomFieldClassObject>();
        }

        public List<CustomFieldUserTypeObject> GetUsersForUserCustomField(DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteForObjects<CustomFieldUserTypeObject>();
        }
    }
}
