/*
 * Supplies the shared machinery for SQL command classes that are bound to one ADO.NET connection
 * type. Scripts are read from embedded .sql resources whose names are built from a commands prefix
 * and a method name. They are then wrapped in commands that either get a fresh connection or reuse
 * a caller's transaction connection. Many helpers turn custom field lists into SQL fragments and
 * hand them to AddCustomParameter under fixed placeholder keys that the scripts must contain. The
 * RunTransactionally family decides who opens, commits and rolls back a transaction, and the
 * package runners join many per-item copies of one script into length-limited batches.
 */
using Microsoft.Data.SqlClient;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Areas;
using Brivitro.Data.Sql.Base.Commands.Manipulation.CustomFields;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Domains;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Helpers;
using Brivitro.Helpers.Extensions;
using Brivitro.Log.Execution;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Model.Data.Interfaces;

namespace Brivitro.Data.Sql.Base.Commands.Common
{
    /// <summary>
    /// The new() constraint lets the class create fresh connections of the concrete provider type,
    /// which it does for identity lookups, per-command connections and self-managed transactions.
    /// The Connection property is the factory that creates DbCommand objects; it is also handed to
    /// helper command objects and read for its type when choosing script suffixes.
    /// </summary>
    public abstract class CommandsBase<ConnectionType> where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Upper bound on members for IN lists built by derived commands.
        /// </summary>
        protected const int MAX_IN_CLAUSE_MEMBERS = 1000;
        /// <summary>
        /// Character threshold for the combined text of one batch.
        /// </summary>
        private const int MAX_CMD_LENGTH = 69000;

        /// <summary>
        /// Each factory builds a new operation for the named table and hands it this instance and
        /// the current ProgressInvoker, which is null when ConfigurationData is null. A new object
        /// is returned on every call, so callers never share operation state.
        /// </summary>
        public BulkUpdateCommand<T, ConnectionType> CreateBulkUpdateOperation<T>(string tableName)
        {
            return new BulkUpdateCommand<T, ConnectionType>(tableName, this, ProgressInvoker);
        }

        /// <summary>
        /// The CF variants require the item type to carry custom fields and to have a parameterless
        /// constructor. The update one requires BaseWithCustomFields and the insert one requires
        /// ICustomFieldsDataAccess; the plain update and insert factories impose neither
        /// constraint.
        /// </summary>
        public BulkUpdateWithCFCommand<T, ConnectionType> CreateBulkUpdateWithCFOperation<T>(string tableName)
            where T : BaseWithCustomFields, new()
        {
            return new BulkUpdateWithCFCommand<T, ConnectionType>(tableName, this, ProgressInvoker);
        }

        public BulkInsertCommand<T, ConnectionType> CreateBulkInsertOperation<T>(string tableName)
        {
            return new BulkInsertCommand<T, ConnectionType>(tableName, this, ProgressInvoker);
        }
        
        public BulkInsertWithCFCommand<T, ConnectionType> CreateBulkInsertWithCFOperation<T>(string tableName) where T : Brivitro.Model.Data.Common.Interfaces.ICustomFieldsDataAccess, new()
        {
            return new BulkInsertWithCFCommand<T, ConnectionType>(tableName, this, ProgressInvoker);
        }

        public BulkDeleteCommand<T, ConnectionType> CreateBulkDeleteOperation<T>(string tableName)
        {
            return new BulkDeleteCommand<T, ConnectionType>(tableName, this, ProgressInvoker);
        }

        /// <summary>
        /// Builds an SQL expression that concatenates the field columns into a bracketed,
        /// comma-joined string, for example '['+p.field1+','+p.field2+']'. fields must be
        /// non-empty, because fields[0] is read unconditionally.
        /// </summary>
        protected void SetCustomFields(DbCommand command, CustomField[] fields, string prefix)
        {
            // The builder collects one line per piece, and AppendLine adds a line break after
            // each; SQL treats the break as whitespace inside the concatenation expression.
            StringBuilder parameter = new StringBuilder();
            parameter.AppendLine($"'['+");
            // The first field has no separator. Field names are written as given, without bracket
            // quoting, so they must already be valid column references under the prefix alias.
            parameter.AppendLine($"{prefix}.{fields[0].FieldName}");
            if (fields.Length > 1)
            {
                for (int i = 1; i < fields.Length; i++)
                {
                    // Each later field adds a literal comma inside the concatenation. With prefix
                    // "p" and fields f1, f2, f3 the expression reads
                    // '['+p.f1+','+p.f2+','+p.f3+']'. With a single field the loop never runs and
                    // the result is just '['+p.f1+']'.
                    parameter.AppendLine($"+',' + {prefix}.{fields[i].FieldName}");
                }
            }
            parameter.AppendLine("+']'");
            // The placeholder key is the upper-cased prefix plus "_CUSTOM_FIELDS", so prefix "p"
            // fills P_CUSTOM_FIELDS. The prefix must not be null, because ToUpper is called on it.
            command.AddCustomParameter(prefix.ToUpper() + "_CUSTOM_FIELDS", parameter.ToString());
        }
        /// <summary>
        /// For the "clas" prefix, the first seven characters of each name are dropped before use.
        /// </summary>
        protected void SetCustomFieldsValuesFields(DbCommand command, List<string> fields, string prefix)
        {
            // Builds the same bracketed concatenation as SetCustomFields, but over plain name
            // strings and with the spacing "+','+ ", which SQL reads the same way. fields must
            // hold at least one entry.
            StringBuilder parameter = new StringBuilder();
            parameter.AppendLine($"'['+");
            // The comparison is ordinal and case-sensitive, so "CLAS" or "Clas" keep the full
            // names.
            if(prefix.Equals("clas"))
            {
               
                // Substring(7) throws ArgumentOutOfRangeException for names shorter than seven
                // characters, so every name passed with "clas" must be at least that long.
                parameter.AppendLine($"{prefix}.{fields[0].Substring(7)}");
            }
            else
            {
               
                parameter.AppendLine($"{prefix}.{fields[0]}");
            }
            if (fields.Count > 1)
            {
                for (int i = 1; i < fields.Count; i++)
                {
                    if (prefix.Equals("clas"))
                    {
                        parameter.AppendLine($"+','+ {prefix}.{fields[i].Substring(7)}");
                    }
                    else
                    {
                        parameter.AppendLine($"+','+ {prefix}.{fields[i]}");
                    }
                }
            }
            parameter.AppendLine("+']'");
            // Key examples: prefix "clas" yields CLAS_FIELD_VALUES, and prefix "t" yields
            // T_FIELD_VALUES.
            command.AddCustomParameter(prefix.ToUpper() + "_FIELD_VALUES", parameter.ToString());
        }
        protected void SetFields(DbCommand command, CustomField[] fields, string prefix)
        {
            StringBuilder parameter = new StringBuilder();
            // Produces a plain comma-separated select list. Prefix "t" with fields a and b gives
            // "t.a" and ", t.b" on separate lines.
            parameter.AppendLine($"{prefix}.{fields[0].FieldName}");
            if (fields.Length > 1)
            {
                for (int i = 1; i < fields.Length; i++)
                {
                    parameter.AppendLine($", {prefix}.{fields[i].FieldName}");
                }
            }
            // Unlike the other helpers, the prefix does not enter the key, so lists built for
            // different aliases all go under the same FIELDS key.
            command.AddCustomParameter("FIELDS", parameter.ToString());
        }

        /// <summary>
        /// Always produces exactly five select columns, padding the missing slots with null, so
        /// that UNION parts line up. With three fields, two ",null" lines follow. More than five
        /// fields produces more columns than that. An empty prefix yields unqualified names and a
        /// parameter key without a leading underscore.
        /// </summary>
        protected void SetCustomFieldsWithNulls(DbCommand command, CustomField[] fields, string prefix)
        {
            // Five is the column count the UNION parts are built around. It is local, so changing
            // it here does not change SetCustomFieldsValuesWithNulls, which repeats the same
            // number.
            int maxCustomFieldCount = 5;
            StringBuilder parameter = new StringBuilder();
            // Both separators collapse to empty together. Prefix "" gives bare names such as "a"
            // and the key CUSTOM_FIELDS_WITH_NULLS, while prefix "t" gives "t.a" and
            // T_CUSTOM_FIELDS_WITH_NULLS.
            string dotSign = string.IsNullOrEmpty(prefix) ? string.Empty : ".";
            string underlineSign = string.IsNullOrEmpty(prefix) ? string.Empty : "_";

            parameter.AppendLine($"{prefix}{dotSign}{fields[0].FieldName}");
            if (fields.Length > 1)
            {
                for (int i = 1; i < fields.Length; i++)
                {
                    parameter.AppendLine($", {prefix}{dotSign}{fields[i].FieldName}");
                }
            }
            if (fields.Length != maxCustomFieldCount)
            {
                // The loop starts at the field count, so five fields add nothing and seven fields
                // also add nothing; only counts below five are padded.
                for (int i = fields.Length; i < maxCustomFieldCount; i++)
                {
                    parameter.AppendLine($",null");
                }
            }
            command.AddCustomParameter(prefix.ToUpper() + underlineSign + "CUSTOM_FIELDS_WITH_NULLS", parameter.ToString());
        }
        /// <summary>
        /// Same five-column padding as above, but the first seven characters of each name are
        /// dropped.
        /// </summary>
        protected void SetCustomFieldsValuesWithNulls(DbCommand command, List<string> fields, string prefix)
        {
            // Mirrors SetCustomFieldsWithNulls for name strings. Unlike
            // SetCustomFieldsValuesFields, the seven-character trim applies whatever the prefix
            // is, so every name must be at least seven characters long.
            int maxCustomFieldCount = 5;
            StringBuilder parameter = new StringBuilder();
            string dotSign = string.IsNullOrEmpty(prefix) ? string.Empty : ".";
            string underlineSign = string.IsNullOrEmpty(prefix) ? string.Empty : "_";

            parameter.AppendLine($"{prefix}{dotSign}{fields[0].Substring(7)}");
            if (fields.Count > 1)
            {
                for (int i = 1; i < fields.Count; i++)
                {
                    parameter.AppendLine($", {prefix}{dotSign}{fields[i].Substring(7)}");
                }
            }
            if (fields.Count != maxCustomFieldCount)
            {
                for (int i = fields.Count; i < maxCustomFieldCount; i++)
                {
                    parameter.AppendLine($",null");
                }
            }
            // With prefix "clas" the key is CLAS_FIELD_VALUES_WITH_NULLS, and with an empty prefix
            // it is FIELD_VALUES_WITH_NULLS.
            command.AddCustomParameter(prefix.ToUpper() + underlineSign + "FIELD_VALUES_WITH_NULLS", parameter.ToString());
        }
        /// <summary>
        /// Produces "(isnull(x, '') &lt;&gt; '' or ...)", which is true when any of the fields
        /// holds a non-empty value.
        /// </summary>
        protected void SetIsFieldNullCondition(DbCommand command, CustomField[] fields, string prefix)
        {
            // isnull maps NULL to an empty string before the comparison, so a NULL field and an
            // empty field both count as having no value.
            string dotSign = string.IsNullOrEmpty(prefix) ? string.Empty : ".";
            string underlineSign = string.IsNullOrEmpty(prefix) ? string.Empty : "_";

            StringBuilder parameter = new StringBuilder();
            // With prefix "t" and fields a, b, the lines are "(isnull(t.a, '') <> ''", then "or
            // isnull(t.b, '') <> ''", then the closing parenthesis, all filed under
            // T_FIELD_CONDITION.
            parameter.AppendLine($"(isnull({prefix}{dotSign}{fields[0].FieldName}, '') <> ''");
            if (fields.Length > 1)
            {
                for (int i = 1; i < fields.Length; i++)
                {
                    parameter.AppendLine($"or isnull({prefix}{dotSign}{fields[i].FieldName}, '') <> ''");
                }
            }
            // The closing parenthesis keeps the OR chain grouped, so the fragment can follow an
            // AND in the script without changing precedence.
            parameter.Append(')');
            command.AddCustomParameter(prefix.ToUpper() + underlineSign + "FIELD_CONDITION", parameter.ToString());
        }

        protected void SetIsFieldValueNullCondition(DbCommand command, List<string> fields, string prefix)
        {
            string dotSign = string.IsNullOrEmpty(prefix) ? string.Empty : ".";
            string underlineSign = string.IsNullOrEmpty(prefix) ? string.Empty : "_";

            StringBuilder parameter = new StringBuilder();
            // Builds the same OR chain as SetIsFieldNullCondition, but from name strings that all
            // lose their first seven characters, and files it under a key ending in
            // FIELD_VALUE_CONDITION.
            parameter.AppendLine($"(isnull({prefix}{dotSign}{fields[0].Substring(7)}, '') <> ''");
            if (fields.Count > 1)
            {
                for (int i = 1; i < fields.Count; i++)
                {
                    parameter.AppendLine($"or isnull({prefix}{dotSign}{fields[i].Substring(7)}, '') <> ''");
                }
            }
            parameter.Append(')');
            command.AddCustomParameter(prefix.ToUpper() + underlineSign + "FIELD_VALUE_CONDITION", parameter.ToString());
        }

        /// <summary>
        /// Null or empty ids produce an empty condition, so the template applies no database
        /// filter. Otherwise the result looks like "AND db.database_id IN ('1', '2')".
        /// </summary>
        protected void SetDatabasesIdsCondition(DbCommand command, List<int> ids)
        {
            // The null check comes first, so a null list never reaches Any.
            if (ids != null && ids.Any())
            {
                StringBuilder parameter = new StringBuilder();
                parameter.AppendLine("AND db.database_id IN (");
                // The loop stops one short of the end and writes each id with a trailing comma and
                // space, and the last id closes the list. For ids 3, 5 and 8 the text is "AND
                // db.database_id IN (", a line break, then "'3', '5', '8')". A single id skips the
                // loop entirely.
                for (int i = 0; i < ids.Count-1; i++)
                {
                    // Ids are written as quoted literals rather than bound parameters. The
                    // fragment refers to the alias db, which the script must define.
                    parameter.Append($"'{ids[i]}', ");
                }

                parameter.Append($"'{ids[ids.Count-1]}')");

                command.AddCustomParameter("DATABASES_IDS_CONDITION", parameter.ToString());
            }
            else
            {
                // The key is set on both branches, so the script's placeholder gets a value even
                // when no filter applies.
                command.AddCustomParameter("DATABASES_IDS_CONDITION", string.Empty);
            }
        }
        

        /// <summary>
        /// A null fields value yields "1=1", so every row passes. An empty, non-null sequence
        /// throws on fieldsList[0].
        /// </summary>
        protected void SetCustomFieldsCondition(DbCommand command, IEnumerable<string> fields, string alias)
        {
            if (fields == null)
            {
                command.AddCustomParameter("CONDITION", "1=1");
                return;
            }

            // The sequence is materialised once, so it is enumerated a single time and can be
            // indexed.
            List<string> fieldsList = fields.ToList();
            StringBuilder parameter = new StringBuilder();
            // Unlike most helpers here, these names go through QuoteIdentifier; the alias does
            // not, so it must be a plain alias. Alias "v" and field "x" give "(v.[x] IS NOT NULL
            // AND v.[x] <> '')".
            string firstField = QuoteIdentifier(fieldsList[0]);
            parameter.AppendLine($"({alias}.{firstField} IS NOT NULL AND {alias}.{firstField} <> '')");
            if (fieldsList.Count > 1)
            {
                for (int i = 1; i < fieldsList.Count; i++)
                {
                    string field = QuoteIdentifier(fieldsList[i]);
                    // Each further field is joined with OR, so the condition holds when any one
                    // field has a non-empty value. The fragment has no outer parentheses, so the
                    // script must bracket it when other AND terms surround it.
                    parameter.AppendLine($"OR ({alias}.{field} IS NOT NULL AND {alias}.{field} <> '')");
                }
            }
            command.AddCustomParameter("CONDITION", parameter.ToString());
        }
      
       
        
        /// <summary>
        /// Null when there is no configuration, and callers use ?. on it.
        /// </summary>
        protected IProgressInvoker ProgressInvoker
        {
            get
            {
                // The null-conditional makes a missing configuration give a null invoker instead
                // of an exception.
                return ConfigurationData?.ProgressInvoker;
            }
        }
        /// <summary>
        /// Two line breaks, which put a blank line between the pieces that the batch runners and
        /// CreateEmptyCommand concatenate.
        /// </summary>
        protected readonly string newLine = Environment.NewLine + Environment.NewLine;

        /// <summary>
        /// The connection is created from the configured connection string but is not opened here.
        /// Commands opened with SetConnection or a transaction can override it.
        /// </summary>
        public CommandsBase(ConfigurationDataBase configurationData, string commandsPrefix)
        {
            // configurationData must not be null, because its connection string is read here
            // before anything else.
            ConnectionType connection = new ConnectionType
            {
                ConnectionString = configurationData.ConnectionString
            };
            Connection = connection;
            ConfigurationData = configurationData;
            // SqlFilesPath comes from static configuration, so every command object uses the same
            // resource folder whatever configuration is passed in.
            SqlFilesPath = Configuration.Configuration.SqlFilesPath;
            // commandsPrefix starts every resource name loaded through CommandsPrefix. For
            // example, prefix "Select.Reports" and method GetObject load the script
            // "Select.Reports.GetObject".
            CommandsPrefix = commandsPrefix;
        }

        /// <summary>
        /// ConfigurationData stays publicly settable after construction. Replacing it changes the
        /// connection string, timeout, separator and assembly used from then on, but not the
        /// Connection already created.
        /// </summary>
        public ConfigurationDataBase ConfigurationData { get; set; }
        protected string SqlFilesPath { get; set; }
        protected string CommandsPrefix { get; set; }
        protected ConnectionType Connection { get; set; }

        /// <summary>
        /// Replaces only the factory connection. Commands created afterwards still get a fresh
        /// connection or the transaction's connection, as CreateCommand decides.
        /// </summary>
        public void SetConnection(ConnectionType connection)
        {
            Connection = connection;
        }

        protected void CancelQueryExecution(DbCommand command)
        {
            // Cancel acts on the given command object, so the caller needs a reference to the
            // command that is executing.
            command.Cancel();
        }

        protected int? GetIdentity(DbTransaction transaction)
        {
            return GetIdentityPrivate(transaction);
        }

        protected int? GetIdentity(DbTransaction transaction, string tableName)
        {
            return GetIdentityPrivate(transaction, tableName);
        }

        /// <summary>
        /// With no transaction this runs on a new connection, opened here and closed after the
        /// query. With a table name it binds table_name for the GetIdentityCurrent script. A null,
        /// DBNull or non-convertible result yields null instead of throwing.
        /// </summary>
        protected int? GetIdentityPrivate(DbTransaction transaction, string tableName = null)
        {
            // The command comes from the factory connection, and its Connection is replaced below
            // on both branches.
            DbCommand command = Connection.CreateCommand();
            if (tableName == null)
            {
                command.CommandText = LoadSqlCommand("Select.Common.GetIdentity");
            }
            else
            {
                command.CommandText = LoadSqlCommand("Select.Common.GetIdentityCurrent");
                command.AddParameter("table_name", tableName);
            }
            if (transaction == null)
            {
                // ExecuteScalar needs an open connection, so this fresh one is opened at once.
                command.Connection = new ConnectionType
                {
                    ConnectionString = ConfigurationData.ConnectionString
                };
                command.Connection.Open();
            }
            else
            {
                // With a transaction, the command runs on the transaction's connection, which the
                // caller has already opened and keeps owning.
                command.Connection = transaction.Connection;
            }
            command.CommandTimeout = ConfigurationData.CommandsTimeout;
            // Assigning a null transaction is harmless and leaves the command outside any
            // transaction.
            command.Transaction = transaction;

            object result;
            try
            {
                result = (command.ExecuteScalar());
            }
            finally
            {
                // Only the connection opened in this method is closed; a caller's connection stays
                // open for the rest of its transaction.
                if (transaction == null)
                {
                    command.Connection.Close();
                }
            }
            if (!(result is DBNull) && result != null)
            {
                try
                {
                    // Convert.ToInt32 accepts numeric types such as decimal as well as numeric
                    // strings, so the script may return either. Values that do not fit or cannot
                    // be parsed are swallowed, and the method returns null.
                    return Convert.ToInt32(result);
                }
                catch
                {
                }
            }
            return null;
        }
        /// <summary>
        /// These six helpers forward to SharedObjectTypeEnum, so derived commands get the type
        /// lists without calling the enum helper themselves; the format of those strings is decided
        /// there.
        /// </summary>
        protected string GetListOfTypesStoredInProceduresTable()
        {
            return SharedObjectTypeEnum.GetListOfTypesStoredInProceduresTable();
        }

        protected string GetListOfTypesStoredInTablesTable()
        {
            return SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable();
        }

        protected string GetListOfTypesStoredInReportsTable()
        {
            return SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable();
        }

        protected string GetListOfTypesStoredInTablesTableWithDependencySupport()
        {
            return SharedObjectTypeEnum.GetListOfTypesStoredInTablesTableWithDependencySupport();
        }

        protected string GetListOfTypesStoredInProceduresTableWithDependencySupport()
        {
            return SharedObjectTypeEnum.GetListOfTypesStoredInProceduresTableWithDependencySupport();
        }

        protected string GetListOfReportTypesStoredInTablesTable()
        {
            return SharedObjectTypeEnum.GetListOfReportTypesStoredInTablesTable();
        }

        /// <summary>
        /// Each of these four wrappers passes item.CustomFields to the overload that matches that
        /// property's type. A null item throws before anything is added to the command.
        /// </summary>
        protected void SetCustomFieldsForUpdate(DbCommand command, ObjectIdTitleDescriptionCustomFields item, bool overwriteValues = true)
        {
            SetCustomFieldsForUpdate(command, item.CustomFields, overwriteValues);
        }

        protected void SetCustomFieldsForUpdate(DbCommand command, BaseWithCustomFields item, bool overwriteValues = true)
        {
            SetCustomFieldsForUpdate(command, item.CustomFields, overwriteValues);
        }

        protected void SetCustomFieldsForUpdate(DbCommand command, Brivitro.Model.Data.Common.Interfaces.ICustomFieldsDataAccess item, bool overwriteValues = true)
        {
            SetCustomFieldsForUpdate(command, item.CustomFields, overwriteValues);
        }
        protected void SetCustomFieldsForUpdate(DbCommand command, BaseWithCustomFieldsForSynchronization item, bool overwriteValues = true)
        {
            SetCustomFieldsForUpdate(command, item.CustomFields, overwriteValues);
        }

        /// <summary>
        /// Every line after the first is prefixed with a comma, producing a comma-separated SET
        /// list with no leading comma. Lines keyed "field0" are skipped. Values are N-quoted with
        /// single quotes doubled.
        /// </summary>
        protected void SetCustomFieldsForUpdate(DbCommand command, ClassificatorUpdateModel model)
        {
            // Produces one assignment per line for a SET clause with no leading comma, so it can
            // stand first in the list, unlike the dictionary overload.
            StringBuilder parameter = new StringBuilder();

            // The guard looks at Fields while the loop below reads FieldsForSaving. When the guard
            // returns, CUSTOM_FIELDS is still filled, with an empty string.
            if (model?.Fields == null)
            {
                command.AddCustomParameter("CUSTOM_FIELDS", parameter.ToString());
                return;
            }

            // firstLine flips only on the first kept field, so skipped "field0" entries never
            // cause a stray comma. Fields field0, field1 and field2 produce "[field1] = N'...'"
            // followed by ",[field2] = N'...'".
            bool firstLine = true;
            foreach (CustomFieldModel field in model.FieldsForSaving)
            {
                if (field.FieldName != "field0")
                {
                    if (!firstLine)
                    {
                        parameter.Append(",");
                    }
                    else
                    {
                        firstLine = false;
                    }
                    // FieldUpdateTo must be non-null, because Replace is called on it directly;
                    // the value it's becomes N'it''s'. This overload has no overwriteValues
                    // option, so existing values are always replaced.
                    parameter.AppendLine($"{QuoteIdentifier(field.FieldName)} = N'{field.FieldUpdateTo.Replace("'", "''")}'");
                }
            }
            command.AddCustomParameter("CUSTOM_FIELDS", parameter.ToString());
        }

        /// <summary>
        /// Each line starts with a comma, so the template must place CUSTOM_FIELDS after at least
        /// one other assignment. A null dictionary entry produces the value N''. The "field0" key
        /// is skipped.
        /// </summary>
        protected void SetCustomFieldsForUpdate(DbCommand command, Dictionary<string, CustomFieldWithValue> customFields,
            bool overwriteValues = true)
        {
            
            // Builds a SET fragment in which every entry starts with a comma, and leaves the
            // overwrite rule to AppendCustomFieldLine.
            StringBuilder parameter = new();

            // A null or empty dictionary leaves the fragment empty, and the key is still set
            // below.
            if (customFields != null && customFields.Count > 0)
            {
                foreach (KeyValuePair<string, CustomFieldWithValue> customField in customFields)
                {
                    if (customField.Key != "field0")
                    {
                        // The column name comes from the field definition when present; otherwise
                        // the dictionary key is lower-cased, so key "Field3" targets column
                        // [field3].
                        string fieldName = customField.Value?.CustomField?.FieldName ?? customField.Key.ToLower();
                        // The null-conditional chain turns a missing value into N'', so a null
                        // value writes an empty string, not SQL NULL.
                        string fieldValue = $"N'{customField.Value?.Value?.Replace("'", "''")}'";
                        
                        AppendCustomFieldLine(parameter, fieldName, fieldValue, overwriteValues);
                    }
                }
            }

            command.AddCustomParameter("CUSTOM_FIELDS", parameter.ToString());
        }

        protected void SetCustomFieldsForUpdate(DbCommand command, Brivitro.Data.Base.Commands.Results.Base.CustomFieldsData customFieldsData,
            bool overwriteValues = true)
        {
         
            // Unlike the overload for the model CustomFieldsData below, this one writes every
            // active ordinal position, including zero or below if any are reported.
            StringBuilder parameter = new StringBuilder();

            var fields =  customFieldsData.GetActiveFieldsOrdinalPositions();
            foreach (int ordinalPosition in fields)
            {
                // Column names are derived from the position, so position 4 becomes field4. With
                // the value a'b the line is ",[field4] = N'a''b'", and a null value again yields
                // N''.
                string fieldName = $"field{ordinalPosition}";
                string fieldValue = $"N'{customFieldsData.GetFieldByOrdinalPosition(ordinalPosition)?.Replace("'", "''")}'";

                AppendCustomFieldLine(parameter, fieldName, fieldValue, overwriteValues);
            }

            command.AddCustomParameter("CUSTOM_FIELDS", parameter.ToString());
        }
        
        /// <summary>
        /// Ordinal positions of zero or below are skipped, which keeps "field0" out of the SET
        /// list.
        /// </summary>
        protected void SetCustomFieldsForUpdate(DbCommand command, Brivitro.Model.Data.Common.CustomFields.CustomFieldsData customFieldsData,
            bool overwriteValues = true)
        {
            // Uses the same derivation as the overload above, plus the filter on non-positive
            // positions.
            StringBuilder parameter = new StringBuilder();

            var fields =  customFieldsData.GetActiveFieldsOrdinalPositions();
            foreach (int ordinalPosition in fields)
            {
                if (ordinalPosition <= 0) continue;
                
                string fieldName = $"field{ordinalPosition}";
                string fieldValue = $"N'{customFieldsData.GetFieldByOrdinalPosition(ordinalPosition)?.Replace("'", "''")}'";

                AppendCustomFieldLine(parameter, fieldName, fieldValue, overwriteValues);
            }

            command.AddCustomParameter("CUSTOM_FIELDS", parameter.ToString());
        }


        /// <summary>
        /// Both wrappers pass item.CustomFields on, so a null item throws.
        /// </summary>
        protected void SetCustomFieldsForInsert(DbCommand command, BaseWithCustomFields item)
        {
            SetCustomFieldsForInsert(command, item.CustomFields);
        }
        
        protected void SetCustomFieldsForInsert(DbCommand command, BaseWithCustomFieldsForSynchronization item)
        {
            SetCustomFieldsForInsert(command, item.CustomFields);
        }

        /// <summary>
        /// The column and value lists both start each entry with a comma, and they are appended in
        /// the same dictionary order, so the columns and values stay aligned.
        /// </summary>
        protected void SetCustomFieldsForInsert(DbCommand command, Dictionary<string, CustomFieldWithValue> customFields)
        {
            // Builds two parallel fragments for an INSERT: the column list and the values list.
            StringBuilder columns = new StringBuilder();
            StringBuilder values = new StringBuilder();

            if (customFields?.Count > 0)
            {
                foreach (KeyValuePair<string, CustomFieldWithValue> customField in customFields)
                {
                    if (customField.Key != "field0")
                    {
                        string columnName = customField.Value?.CustomField?.FieldName ?? customField.Key.ToLower();
                        // Entries field0, field1 holding x, and field2 holding null give the
                        // columns ",[field1]" and ",[field2]" and the values ",N'x'" and ",N''";
                        // field0 is left out of both lists.
                        columns.AppendLine($",{QuoteIdentifier(columnName)}");
                        values.AppendLine(
                            $",N'{customField.Value?.Value?.Replace("'", "''")}'");
                    }
                }
            }

            // Both keys are set even when nothing was added, so the INSERT script's placeholders
            // always receive a value.
            command.AddCustomParameter("CUSTOM_FIELDS", columns.ToString());
            command.AddCustomParameter("CUSTOM_FIELDS_VALUES", values.ToString());
        }

        /// <summary>
        /// When appendUnion is set, appends one UNION ALL branch for each of the five classificator
        /// custom field slots, marking each row with classificator_cf = 1. The column list must
        /// match the outer SELECT of the template exactly.
        /// </summary>
        protected void SetClassificatorCustomFieldsUnionAll(DbCommand command, bool appendUnion)
        {
            // With appendUnion false, the UNION key is filled with an empty string and the
            // script's base query is left alone.
            StringBuilder parameter = new StringBuilder();
            
            if (appendUnion)
            {
                // The five branches differ only in which classificators slot column,
                // custom_field_1_id to custom_field_5_id, they join on. UNION ALL keeps
                // duplicates, so a custom field used in several slots or by several classificators
                // appears once per match.
                const string sql =
                    @"UNION ALL
                SELECT
                     [cf].[custom_field_id],
                     [cf].[ordinal_position],
                     [cf].[field_name],
                     [cf].[title],
                     [cf].[code],
                     [cf].[description],
                     [cf].[table_visibility],
                     [cf].[procedure_visibility],
                     [cf].[column_visibility],
                     [cf].[relation_visibility],
                     [cf].[key_visibility],
                     [cf].[trigger_visibility],
                     [cf].[parameter_visibility],
                     [cf].[documentation_visibility],
                     [cf].[term_visibility],
                     [cf].[lookup_visibility],
                     [cf].[lookup_value_visibility],
                     [cf].[report_visibility],
                     [cf].[domain_visibility],
                     [cf].[column_lineage_visibility],
                     [cf].[area_visibility],
                     [cf].[type],
                     [cf].[definition],
                     [cf].[format],
                     1 as [classificator_cf],
                     [cf].[custom_field_class_id],
	                 [cfc].[name] as [custom_field_class_name],
                     [cf].[pinned],
                     [cf].[is_overriding_normal_field]
                FROM[custom_fields] AS[cf]
                LEFT JOIN [custom_field_classes] AS [cfc] ON [cf].[custom_field_class_id] = [cfc].[custom_field_class_id]
                INNER JOIN
                [classificators] AS[clas] ON[clas].[custom_field_1_id] = [cf].[custom_field_id]
                UNION ALL
                SELECT
                     [cf].[custom_field_id],
                     [cf].[ordinal_position],
                     [cf].[field_name],
                     [cf].[title],
                     [cf].[code],
                     [cf].[description],
                     [cf].[table_visibility],
                     [cf].[procedure_visibility],
                     [cf].[column_visibility],
                     [cf].[relation_visibility],
                     [cf].[key_visibility],
                     [cf].[trigger_visibility],
                     [cf].[parameter_visibility],
                     [cf].[documentation_visibility],
                     [cf].[term_visibility],
                     [cf].[lookup_visibility],
                     [cf].[lookup_value_visibility],
                     [cf].[report_visibility],
                     [cf].[domain_visibility],
                     [cf].[column_lineage_visibility],
                     [cf].[area_visibility],
                     [cf].[type],
                     [cf].[definition],
                     [cf].[format],
                     1 as [classificator_cf],
                     [cf].[custom_field_class_id],
	                 [cfc].[name] as [custom_field_class_name],
                     [cf].[pinned],
                     [cf].[is_overriding_normal_field]
                FROM[custom_fields] AS[cf]
                LEFT JOIN [custom_field_classes] AS [cfc] ON [cf].[custom_field_class_id] = [cfc].[custom_field_class_id]
                INNER JOIN
                [classificators] AS[clas] ON[clas].[custom_field_2_id] = [cf].[custom_field_id]
                UNION ALL
                SELECT
                     [cf].[custom_field_id],
                     [cf].[ordinal_position],
                     [cf].[field_name],
                     [cf].[title],
                     [cf].[code],
                     [cf].[description],
                     [cf].[table_visibility],
                     [cf].[procedure_visibility],
                     [cf].[column_visibility],
                     [cf].[relation_visibility],
                     [cf].[key_visibility],
                     [cf].[trigger_visibility],
                     [cf].[parameter_visibility],
                     [cf].[documentation_visibility],
                     [cf].[term_visibility],
                     [cf].[lookup_visibility],
                     [cf].[lookup_value_visibility],
                     [cf].[report_visibility],
                     [cf].[domain_visibility],
                     [cf].[column_lineage_visibility],
                     [cf].[area_visibility],
                     [cf].[type],
                     [cf].[definition],
                     [cf].[format],
                     1 as [classificator_cf],
                     [cf].[custom_field_class_id],
	                 [cfc].[name] as [custom_field_class_name],
                     [cf].[pinned],
                     [cf].[is_overriding_normal_field]
                FROM[custom_fields] AS[cf]
                LEFT JOIN [custom_field_classes] AS [cfc] ON [cf].[custom_field_class_id] = [cfc].[custom_field_class_id]
                INNER JOIN
                [classificators] AS[clas] ON[clas].[custom_field_3_id] = [cf].[custom_field_id]
                UNION ALL
                SELECT
                     [cf].[custom_field_id],
                     [cf].[ordinal_position],
                     [cf].[field_name],
                     [cf].[title],
                     [cf].[code],
                     [cf].[description],
                     [cf].[table_visibility],
                     [cf].[procedure_visibility],
                     [cf].[column_visibility],
                     [cf].[relation_visibility],
                     [cf].[key_visibility],
                     [cf].[trigger_visibility],
                     [cf].[parameter_visibility],
                     [cf].[documentation_visibility],
                     [cf].[term_visibility],
                     [cf].[lookup_visibility],
                     [cf].[lookup_value_visibility],
                     [cf].[report_visibility],
                     [cf].[domain_visibility],
                     [cf].[column_lineage_visibility],
                     [cf].[area_visibility],
                     [cf].[type],
                     [cf].[definition],
                     [cf].[format],
                     1 as [classificator_cf],
                     [cf].[custom_field_class_id],
	                 [cfc].[name] as [custom_field_class_name],
                     [cf].[pinned],
                     [cf].[is_overriding_normal_field]
                FROM[custom_fields] AS[cf]
                LEFT JOIN [custom_field_classes] AS [cfc] ON [cf].[custom_field_class_id] = [cfc].[custom_field_class_id]
                INNER JOIN
                [classificators] AS[clas] ON[clas].[custom_field_4_id] = [cf].[custom_field_id]
                  UNION ALL
                SELECT
                     [cf].[custom_field_id],
                     [cf].[ordinal_position],
                     [cf].[field_name],
                     [cf].[title],
                     [cf].[code],
                     [cf].[description],
                     [cf].[table_visibility],
                     [cf].[procedure_visibility],
                     [cf].[column_visibility],
                     [cf].[relation_visibility],
                     [cf].[key_visibility],
                     [cf].[trigger_visibility],
                     [cf].[parameter_visibility],
                     [cf].[documentation_visibility],
                     [cf].[term_visibility],
                     [cf].[lookup_visibility],
                     [cf].[lookup_value_visibility],
                     [cf].[report_visibility],
                     [cf].[domain_visibility],
                     [cf].[column_lineage_visibility],
                     [cf].[area_visibility],
                     [cf].[type],
                     [cf].[definition],
                     [cf].[format],
                     1 as [classificator_cf],
                     [cf].[custom_field_class_id],
	                 [cfc].[name] as [custom_field_class_name],
                     [cf].[pinned],
                     [cf].[is_overriding_normal_field]
                FROM[custom_fields] AS[cf]
                LEFT JOIN [custom_field_classes] AS [cfc] ON [cf].[custom_field_class_id] = [cfc].[custom_field_class_id]
                INNER JOIN
                [classificators] AS[clas] ON[clas].[custom_field_5_id] = [cf].[custom_field_id]";
                parameter.AppendLine(sql);
            }

            // The key is set on both branches, so the placeholder always gets a value.
            command.AddCustomParameter("UNION", parameter.ToString());
        }
        /// <summary>
        /// Brackets a name for SQL Server and doubles any ']' inside it, so "a]b" becomes "[a]]b]".
        /// Null becomes "[]".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            // Doubling the closing bracket is how SQL Server escapes it inside a bracketed
            // identifier, so a name that contains ']' cannot end the identifier early.
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// When overwriteValues is false, an existing non-empty value is kept and only NULL or
        /// zero-length values are replaced.
        /// </summary>
        private void AppendCustomFieldLine(StringBuilder parameter, string fieldName, string fieldValue, bool overwriteValues = true)
        {
            // The name is quoted once here and reused in all three positions of the CASE form.
            fieldName = QuoteIdentifier(fieldName);
            if (overwriteValues)
            {
                // With overwriteValues true, field2 and N'x' give ",[field2] = N'x'".
                parameter.AppendLine($",{fieldName} = {fieldValue}");
            }
            else
            {
                // With overwriteValues false the line becomes ",[field2] = CASE WHEN [field2] IS
                // NULL OR DATALENGTH ([field2]) = 0 THEN N'x' ELSE [field2] END". DATALENGTH
                // counts bytes, so a value holding only spaces counts as non-empty and is kept.
                parameter.AppendLine($",{fieldName} = " +
                                     $"CASE WHEN {fieldName} IS NULL OR DATALENGTH ({fieldName}) = 0 " +
                                     $"THEN {fieldValue} " +
                                     $"ELSE {fieldName} END");
            }
        }
        protected void DeleteCustomFieldsObjectsValues(int objectId, string objectType, DbTransaction transaction = null)
        {
            // A helper command object is built for each call with this configuration and shares
            // this instance's factory connection. The helper takes objectType before objectId, the
            // reverse of this method's parameters.
            CustomFieldsCommandsBase<ConnectionType> commands = new CustomFieldsCommandsBase<ConnectionType>(ConfigurationData);
            commands.SetConnection(Connection);
            commands.DeleteCustomFieldObjectValues(objectType, objectId, transaction);
        }
        /// <summary>
        /// Links are added before they are removed, so an id that appears in both the added and
        /// removed lists ends up unlinked. Each list is skipped when it is null.
        /// </summary>
        protected void SaveAreasAndDomainsLinks(IObjectIdAndType objectIdAndType, ObjectWithLinkedDomainsAreas objectWithLinkedDomainsAreas, DbTransaction transaction = null)
        {
            // Within each phase areas come before domains, so the order is link areas, link
            // domains, unlink areas, unlink domains, all with the same transaction.
            LinkObjectToAreaAndDomains(objectIdAndType, objectWithLinkedDomainsAreas, transaction);
            UnlinkObjectFromAreasAndDomains(objectIdAndType, objectWithLinkedDomainsAreas, transaction);
        }
        private void LinkObjectToAreaAndDomains(IObjectIdAndType objectIdAndType, ObjectWithLinkedDomainsAreas objectWithLinkedDomainsAreas,
            DbTransaction transaction = null)
        {
            LinkObjectToAreas(objectIdAndType, objectWithLinkedDomainsAreas, transaction);
            LinkObjectToDomains(objectIdAndType, objectWithLinkedDomainsAreas, transaction);
        }

        private void LinkObjectToAreas(IObjectIdAndType objectIdAndType, ObjectWithLinkedDomainsAreas objectWithLinkedDomainsAreas,
            DbTransaction transaction = null)
        {
            // A null wrapper object or a null list skips the step, while an empty list still
            // reaches the helper as an empty array.
            if (objectWithLinkedDomainsAreas?.AddedAreasIds == null)
                return;

            // A helper command object is created for this one call and shares this instance's
            // connection and configuration.
            AreasCommandsBase<ConnectionType> commands = new AreasCommandsBase<ConnectionType>(ConfigurationData);
            commands.SetConnection(Connection);
            // ToArray copies the list, so later changes to AddedAreasIds do not affect the ids
            // handed over.
            commands.LinkObjectToAreas(objectIdAndType, objectWithLinkedDomainsAreas.AddedAreasIds.ToArray(), transaction);
        }

        private void LinkObjectToDomains(IObjectIdAndType objectIdAndType, ObjectWithLinkedDomainsAreas objectWithLinkedDomainsAreas,
            DbTransaction transaction = null)
        {
            if (objectWithLinkedDomainsAreas?.AddedDomainsIds == null)
                return;

            // Follows the same pattern as LinkObjectToAreas, with a domains helper.
            DomainsCommandsBase<ConnectionType> commands = new DomainsCommandsBase<ConnectionType>(ConfigurationData);
            commands.SetConnection(Connection);
            commands.LinkObjectToDomains(objectIdAndType, objectWithLinkedDomainsAreas.AddedDomainsIds.ToArray(),
                transaction);
        }

        private void UnlinkObjectFromAreasAndDomains(IObjectIdAndType objectIdAndType, ObjectWithLinkedDomainsAreas objectWithLinkedDomainsAreas,
            DbTransaction transaction = null)
        {
            UnlinkObjectFromAreas(objectIdAndType, objectWithLinkedDomainsAreas, transaction);
            UnlinkObjectFromDomains(objectIdAndType, objectWithLinkedDomainsAreas, transaction);
        }

        private void UnlinkObjectFromAreas(IObjectIdAndType objectIdAndType, ObjectWithLinkedDomainsAreas objectWithLinkedDomainsAreas,
            DbTransaction transaction = null)
        {
            // Removals run only after all the additions, which is why an id present in both lists
            // ends up unlinked.
            if (objectWithLinkedDomainsAreas?.RemovedAreasIds == null)
                return;

            AreasCommandsBase<ConnectionType> commands = new AreasCommandsBase<ConnectionType>(ConfigurationData);
            commands.SetConnection(Connection);
            commands.UnlinkObjectFromAreas(objectIdAndType, objectWithLinkedDomainsAreas.RemovedAreasIds.ToArray(),
                transaction);
        }

        private void UnlinkObjectFromDomains(IObjectIdAndType objectIdAndType, ObjectWithLinkedDomainsAreas objectWithLinkedDomainsAreas,
            DbTransaction transaction = null)
        {
            if (objectWithLinkedDomainsAreas?.RemovedDomainsIds == null)
                return;

            DomainsCommandsBase<ConnectionType> commands = new DomainsCommandsBase<ConnectionType>(ConfigurationData);
            commands.SetConnection(Connection);
            commands.UnlinkObjectFromDomains(objectIdAndType, objectWithLinkedDomainsAreas.RemovedDomainsIds.ToArray(),
                transaction);
        }

        /// <summary>
        /// Without a transaction, each command gets its own new connection that is not opened here.
        /// With a transaction, it reuses the transaction's connection so that the command enlists
        /// in it.
        /// </summary>
        public DbCommand CreateCommand(string commandText, DbTransaction transaction = null)
        {
            // The factory connection only supplies the provider-specific command; its Connection
            // is reassigned on both branches below.
            DbCommand command = Connection.CreateCommand();
            command.CommandText = commandText;
            if (transaction == null)
            {
                // This connection is created but not opened, so whoever executes the command has
                // to open it.
                command.Connection = new ConnectionType
                {
                    ConnectionString = ConfigurationData.ConnectionString
                };
            }
            else
            {
                command.Connection = transaction.Connection;
            }
            // Every command created here takes its timeout from configuration.
            command.CommandTimeout = ConfigurationData.CommandsTimeout;
            if (transaction != null)
            {
                // The transaction is set only when one is given, which enlists the command in it.
                command.Transaction = transaction;
            }
            return command;
        }
      

        /// <summary>
        /// Resource names are composed as prefix, dot, method name. For prefix "Select.Reports" and
        /// method GetObject the script is "Select.Reports.GetObject".
        /// </summary>
        protected DbCommand GetCommand(string commandsPrefix, MethodBase method, DbTransaction transaction = null)
        {
            return GetCommand(commandsPrefix, method.Name, transaction);
        }

        private DbCommand GetCommand(string commandsPrefix, string methodName, DbTransaction transaction = null)
        {
            return CreateCommand(LoadSqlCommand(commandsPrefix + "." + methodName), transaction);
        }

        protected DbCommand GetCommand(MethodBase method, DbTransaction transaction = null)
        {
            return GetCommand(CommandsPrefix, method, transaction);
        }

        /// <summary>
        /// A call with a single string argument binds to GetCommand(string name) below, because C#
        /// prefers the overload that needs no default arguments. This overload is reached only when
        /// a transaction argument is passed.
        /// </summary>
        protected DbCommand GetCommand(string methodName, DbTransaction transaction = null)
        {
            return GetCommand(CommandsPrefix, methodName, transaction);
        }
        /// <summary>
        /// additionalPrefix goes between CommandsPrefix and the method name. "Select.Reports" with
        /// "Export" and GetObject gives "Select.Reports.Export.GetObject".
        /// </summary>
        protected DbCommand GetCommand(MethodBase method, string additionalPrefix, DbTransaction transaction = null)
        {
            return GetCommand(CommandsPrefix + "." + additionalPrefix, method, transaction);
        }
        /// <summary>
        /// Always uses a new connection and never sets CommandTimeout or a transaction, unlike
        /// CreateCommand.
        /// </summary>
        protected DbCommand GetCommand(string name)
        {
            // As in CreateCommand without a transaction, the new connection is not opened here.
            DbCommand command = Connection.CreateCommand();
            command.CommandText = LoadSqlCommand(CommandsPrefix + "." + name);
            command.Connection = new ConnectionType
            {
                ConnectionString = ConfigurationData.ConnectionString
            };
            return command;
        }

        protected string GetCommandQuery(string name)
        {
            // Returns only the script text, with no command, so the caller can alter or combine it
            // before building one.
            return LoadSqlCommand(CommandsPrefix + "." + name);
        }

        protected string GetCommandQuery(MethodBase method)
        {
            return GetCommandQuery(method.Name);
        }

        /// <summary>
        /// The resource name is "{assembly}.{SqlFilesPath}.{name}.sql". For "Cmd.GetAsync",
        /// "Cmd.GetAsync.sql" is tried first, then "Cmd.Get.sql", so async methods can share their
        /// synchronous script. A missing file surfaces as an Exception wrapping
        /// FileNotFoundException.
        /// </summary>
        protected string LoadSqlCommand(string name)
        {
            string sqlCommand;
            Assembly assembly;
            // Without configuration, the resources are looked up in the assembly that declares the
            // concrete command class.
            if (ConfigurationData != null)
            {
                assembly = ConfigurationData.Assembly;
            }
            else
            {
                assembly = GetType().Assembly;
            }
            // Assembly "Lib", SqlFilesPath "Sql" and name "Select.Reports.GetObject" give the
            // resource "Lib.Sql.Select.Reports.GetObject.sql".
            string resourceName = $"{assembly.GetName().Name}.{SqlFilesPath}.{name}.sql";

            try
            {
                Stream resourceStream = assembly.GetManifestResourceStream(resourceName);
                // The fallback is tried only when the exact name is missing, so a dedicated async
                // script takes precedence over the shared one.
                if (resourceStream == null && name.EndsWith("async", StringComparison.OrdinalIgnoreCase))
                {
                    resourceName = $"{assembly.GetName().Name}.{SqlFilesPath}.{name.TrimEnd("async", StringComparison.OrdinalIgnoreCase)}.sql" ;
                    resourceStream = assembly.GetManifestResourceStream(resourceName);
                }
                if (resourceStream == null)
                {
                    throw new FileNotFoundException("The file " + resourceName + " is missing from the solution");
                }
                // Disposing the reader also disposes the resource stream.
                using (StreamReader reader = new StreamReader(resourceStream))
                {
                    sqlCommand = reader.ReadToEnd();
                }
                // The filename header is an SQL comment, so it changes only the logged text and
                // not what the command does.
                if (ExecutionLog.IsLogEnabled)
                {
                    sqlCommand = sqlCommand.Insert(0, "-- Filename: " + resourceName + Environment.NewLine + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                // Every failure in this block, including the FileNotFoundException thrown above,
                // reaches the caller as this wrapper, with the resource name in the message.
                throw new Exception("Loading SQL command exception. Name: \"" + resourceName + "\".", ex);
            }

            return sqlCommand;
        }

        protected IEnumerable<DbCommand> GetCommands(MethodBase method, DbTransaction transaction = null)
        {
            return GetCommands(CommandsPrefix, method, transaction);
        }

        /// <summary>
        /// Splits one script on CommandsSeparator into separate commands. Empty pieces are dropped,
        /// so a trailing separator does not produce an empty command.
        /// </summary>
        protected IEnumerable<DbCommand> GetCommands(string commandsPrefix, MethodBase method, DbTransaction transaction = null)
        {
            // Each piece becomes a command through CreateCommand, so without a transaction each
            // piece gets its own unopened connection. When logging is on, the filename header
            // stays with the first piece only.
            string[] commands = LoadSqlCommand(commandsPrefix + "." + method.Name).Split(new string[] { ConfigurationData.CommandsSeparator }, StringSplitOptions.RemoveEmptyEntries);
            List<DbCommand> dbCommands = new List<DbCommand>();
            foreach (string command in commands)
            {
                dbCommands.Add(CreateCommand(command, transaction));
            }
            return dbCommands;
        }

        /// <summary>
        /// Both overloads pass useSuffix through; the package runners call them without it, so no
        /// suffix is used there.
        /// </summary>
        protected (string sqlCommand, string logPrefix) LoadSqlCommandForPackage(MethodBase method, bool useSuffix = false)
        {
            return LoadSqlCommandForPackageBase(CommandsPrefix + "." + method.Name, useSuffix);
        }

        protected (string sqlCommand, string logPrefix) LoadSqlCommandForPackage(string methodName, bool useSuffix = false)
        {
            return LoadSqlCommandForPackageBase(CommandsPrefix + "." + methodName, useSuffix);
        }

        /// <summary>
        /// Like LoadSqlCommand, but an optional provider-specific suffix is chosen from the
        /// connection type. The filename is returned separately as the log prefix instead of being
        /// prepended, because the batching loop repeats the script body once per item.
        /// </summary>
        private (string sqlCommand, string logPrefix) LoadSqlCommandForPackageBase(string name, bool useSuffix = false)
        {
            string sqlCommand;
            string logMessage = null;
            Assembly assembly;
            if (ConfigurationData != null)
            {
                assembly = ConfigurationData.Assembly;
            }
            else
            {
                assembly = GetType().Assembly;
            }
            string suffix = string.Empty;
            // The suffix is looked up only when it is requested and both the configuration and the
            // factory connection exist; otherwise the plain name is used.
            if (useSuffix && ConfigurationData != null && Connection != null)
            {
                suffix = ConfigurationData.GetSuffix(Connection.GetType());
            }
            // The suffix goes directly before ".sql" with no separator. There is no async-name
            // fallback here, so a script for the async package runner must exist under the exact
            // method name given.
            string resourceName = $"{assembly.GetName().Name}.{SqlFilesPath}.{name}{suffix}.sql";

            try
            {
                Stream resourceStream = assembly.GetManifestResourceStream(resourceName);
                if (resourceStream == null)
                {
                    throw new FileNotFoundException("The file " + resourceName + " is missing from the solution");
                }
                using (StreamReader reader = new StreamReader(resourceStream))
                {
                    sqlCommand = reader.ReadToEnd();
                }
                if (ExecutionLog.IsLogEnabled)
                {
                    // The log line is kept apart from the script and later becomes the starting
                    // text of each batch command.
                    logMessage = "-- Filename: " + resourceName;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Loading SQL command exception. Name: \"" + resourceName + "\".", ex);
            }

            return (sqlCommand, logMessage);
        }

        /// <summary>
        /// The log prefix becomes the initial CommandText. It is null when logging is off, which
        /// leaves the text empty.
        /// </summary>
        private DbCommand CreateEmptyCommand(string logPrefix, Action<DbCommand> addCommonParameters, DbTransaction transaction, string initialDeclarations = null)
        {
            // CreateCommand gives the command a fresh connection or the transaction's connection,
            // plus the configured timeout; its text starts as the log prefix.
            DbCommand dbCommand = CreateCommand(logPrefix, transaction);
            if (!string.IsNullOrWhiteSpace(initialDeclarations))
            {
                // Declarations follow the log prefix after a blank line, so they open every batch
                // before any item's SQL.
                dbCommand.CommandText += newLine + initialDeclarations;
            }
            if (addCommonParameters != null)
            {
                // Common parameters are added once per batch command, not once per item.
                addCommonParameters.Invoke(dbCommand);
            }
            return dbCommand;
        }

        protected void RunTransactionallyInPackages<T>(MethodBase invokingMethod, T[] items, Action<DbCommand> addCommonParameters, Dictionary<string, Func<T, object>> parametersFunctions, Action<DbCommand, T> customParameters, DbTransaction transaction,
            CancellationToken? cancellationToken = null, string initialDeclarations = null)
        {
            // Each batch is executed as a non-query, and its results are discarded.
            RunTransactionallyInPackages<T>(
                dbCommand => dbCommand.ExecuteNonQueryManaged(), invokingMethod, items, addCommonParameters, parametersFunctions, customParameters, transaction,
                cancellationToken, initialDeclarations);
        }
        protected async Task RunTransactionallyInPackagesAsync<T>(string methodName, T[] items, Action<DbCommand> addCommonParameters, Dictionary<string, Func<T, object>> parametersFunctions, Action<DbCommand, T> customParameters,
            CancellationToken cancellationToken, DbTransaction transaction, string initialDeclarations = null)
        {
            await RunTransactionallyInPackagesAsync<T>(
                async (dbCommand, token) => await dbCommand.ExecuteNonQueryManagedAsync(token), methodName, items, addCommonParameters, parametersFunctions, customParameters,
                cancellationToken, transaction, initialDeclarations);
        }
        /// <summary>
        /// ExecuteScalarManaged runs once per executed batch, not per item, so the list holds one
        /// value per batch; 200 items split into three batches give three entries.
        /// </summary>
        protected List<P> RunTransactionallyInPackagesForScalars<T, P>(MethodBase invokingMethod, T[] items, Action<DbCommand> addCommonParameters, Dictionary<string, Func<T, object>> parametersFunctions, Action<DbCommand, T> customParameters, DbTransaction transaction,
            CancellationToken? cancellationToken = null, string initialDeclarations = null)
        {
            List<P> results = new List<P>();
            RunTransactionallyInPackages<T>(
                dbCommand => results.Add(dbCommand.ExecuteScalarManaged<P>()), invokingMethod, items, addCommonParameters, parametersFunctions, customParameters, transaction,
                cancellationToken, initialDeclarations);
            return results;
        }
        protected async Task<List<P>> RunTransactionallyInPackagesForScalarsAsync<T, P>(string methodName, T[] items, Action<DbCommand> addCommonParameters, Dictionary<string, Func<T, object>> parametersFunctions, Action<DbCommand, T> customParameters,
            CancellationToken cancellationToken, DbTransaction transaction, string initialDeclarations = null)
        {
            List<P> results = new List<P>();
            // Collects one value per batch, as the synchronous version does, but each execution is
            // awaited.
            await RunTransactionallyInPackagesAsync<T>(
                async (dbCommand, c) => results.Add(await dbCommand.ExecuteScalarManagedAsync<P>(c)), methodName, items, addCommonParameters, parametersFunctions, customParameters, cancellationToken, transaction, initialDeclarations);
            return results;
        }
        protected void RunTransactionallyInPackages<T>(Action<DbCommand> dbCommandAction, MethodBase invokingMethod, T[] items, Action<DbCommand> addCommonParameters, Dictionary<string, Func<T, object>> parametersFunctions, Action<DbCommand, T> customParameters, DbTransaction transaction,
            CancellationToken? cancellationToken = null, string initialDeclarations = null)
        {
            (string sqlCommand, string logPrefix) = LoadSqlCommandForPackage(invokingMethod);
            DbCommand dbCommand = CreateEmptyCommand(logPrefix, addCommonParameters, transaction, initialDeclarations);
            for (int i = 0; i < items.Length; i++)
            {
                // Cancellation is checked before each item. Batches that already ran have executed
                // on the transaction, and undoing them is up to the transaction's owner.
                cancellationToken?.ThrowIfCancellationRequested();
                T item = items[i];
                // Each item starts from the untouched script text, so renaming done for earlier
                // items does not carry over.
                string subSqlCommand = sqlCommand;
                foreach (KeyValuePair<string, Func<T, object>> function in parametersFunctions)
                {
                    // Key "id" at index 2 gives parameter id2, and each "@id" in this copy becomes
                    // "@id2"; the index suffix keeps every item's parameters distinct within one
                    // batch. Keys go into the pattern unescaped, so they should be plain
                    // identifiers.
                    string parameterName = $"{function.Key}{i}";
                    // The negative lookahead (?!\w) keeps "@id" from matching inside "@idx".
                    // Without it, a longer parameter that shares a prefix with a key would also be
                    // renamed, and its binding would break.
                    subSqlCommand = Regex.Replace(subSqlCommand, @"@" + function.Key + @"(?!\w)", "@" + parameterName);
                    // Each value is computed from the item once per key and bound under the
                    // indexed name.
                    dbCommand.AddParameter(parameterName, function.Value(item));
                }
                dbCommand.CommandText += newLine + subSqlCommand;
                // customParameters runs after the item's text is appended and must choose unique
                // names itself, because no index is added to them.
                customParameters?.Invoke(dbCommand, item);

                // The check runs after an item has been appended, so a batch can exceed
                // MAX_CMD_LENGTH by up to one item's SQL. Each new batch reruns
                // addCommonParameters and initialDeclarations, so variables declared there exist
                // in every batch.
                if (dbCommand.CommandText.Length > MAX_CMD_LENGTH)
                {
                    // Batches are cut by text length only, and the number of bound parameters in a
                    // batch is not counted. With about 1000 characters per item, roughly the
                    // seventieth item pushes the text past 69000 and triggers a run.
                    dbCommandAction.Invoke(dbCommand);
                    // The fresh batch again receives the log prefix, the declarations and the
                    // common parameters.
                    dbCommand = CreateEmptyCommand(logPrefix, addCommonParameters, transaction, initialDeclarations);
                }
                // The progress step follows each item, whether or not a batch ran.
                ProgressInvoker?.StepProgressWaitForm();
            }
            // An empty batch still holds the log prefix, and when logging is on that prefix has
            // text in it. A leftover batch therefore runs unless the text is at most one character
            // long.
            if (dbCommand.CommandText.Length > 1)
            {
                // The items not yet run form the final batch. When the length limit was never
                // reached, including the single-item case, this is the only execution.
                dbCommandAction.Invoke(dbCommand);
            }
        }
       

        /// <summary>
        /// Async counterpart of the batching loop. It steps progress once per item, holding back
        /// the last step until the final batch has run, so the progress bar does not finish before
        /// the work is done.
        /// </summary>
        protected async Task RunTransactionallyInPackagesAsync<T>(Func<DbCommand, CancellationToken, Task> dbCommandAction, string methodName, T[] items, Action<DbCommand> addCommonParameters, Dictionary<string, Func<T, object>> parametersFunctions, Action<DbCommand, T> customParameters,
            CancellationToken cancellationToken, DbTransaction transaction, string initialDeclarations = null)
        {
            (string sqlCommand, string logPrefix) = LoadSqlCommandForPackage(methodName);
            DbCommand dbCommand = CreateEmptyCommand(logPrefix, addCommonParameters, transaction, initialDeclarations);
            for (int i = 0; i < items.Length; i++)
            {
                // Unlike the synchronous loop, the token is not optional here, and the same token
                // is passed to every batch execution.
                cancellationToken.ThrowIfCancellationRequested();
                T item = items[i];
                string subSqlCommand = sqlCommand;
                foreach (KeyValuePair<string, Func<T, object>> function in parametersFunctions)
                {
                    string parameterName = $"{function.Key}{i}";
                    // Renames parameters for each item exactly as the synchronous loop does.
                    subSqlCommand = Regex.Replace(subSqlCommand, @"@" + function.Key + @"(?!\w)", "@" + parameterName);
                    dbCommand.AddParameter(parameterName, function.Value(item));
                }
                dbCommand.CommandText += newLine + subSqlCommand;
                customParameters?.Invoke(dbCommand, item);

                if (dbCommand.CommandText.Length > MAX_CMD_LENGTH)
                {
                    // Each batch is awaited before the next item is appended, so batches never
                    // overlap on the shared connection or transaction.
                    await dbCommandAction.Invoke(dbCommand, cancellationToken);
                    dbCommand = CreateEmptyCommand(logPrefix, addCommonParameters, transaction, initialDeclarations);
                }

                // With three items, progress steps follow items 0 and 1, and the third step comes
                // only after the final batch.
                if (i < items.Length - 1)
                {
                    ProgressInvoker?.StepProgressWaitForm();
                }
            }
            if (dbCommand.CommandText.Length > 1)
            {
                // Any remaining items run here, awaited, before the held-back progress step.
                await dbCommandAction.Invoke(dbCommand, cancellationToken);
            }

            ProgressInvoker?.StepProgressWaitForm();
        }

        /// <summary>
        /// When customTransaction is null, this opens its own connection and transaction, commits
        /// on success and closes the connection in finally. With a caller's transaction it never
        /// commits, which leaves ownership with the caller. A null function returns default without
        /// touching the database. rerunTries is not read here.
        /// </summary>
        protected ResultType RunTransactionally<ResultType>(Func<DbTransaction, ResultType> function,
            DbTransaction customTransaction = null, bool rerunOnDeadlock = false, int rerunTries = -1)
        {
            if (function != null)
            {
                // Ownership is decided once: a null customTransaction means this method creates,
                // commits and closes everything.
                bool shouldSelfManageTransaction = (customTransaction == null);
                ConnectionType connection = null;
                try
                {
                    if (shouldSelfManageTransaction)
                    {
                        connection = new ConnectionType
                        {
                            ConnectionString = ConfigurationData.ConnectionString
                        };
                        connection.Open();
                        // If the function throws, InvokeAction rolls back and rethrows before
                        // Commit; the using block then disposes the transaction, and finally
                        // closes the connection.
                        using (DbTransaction transaction = connection.BeginTransaction())
                        {
                            // Returning inside the using block still runs the disposal and the
                            // finally block.
                            return InvokeAction(function, transaction);
                        }

                    }
                    else
                    {
                        // The caller's transaction is not committed on success, but InvokeAction
                        // still rolls it back on failure.
                        return InvokeAction(function, customTransaction, false);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    if (shouldSelfManageTransaction)
                    {
                        // The self-opened connection is closed here in both the success and the
                        // failure case.
                        connection.Close();
                    }
                }
            }
            return default(ResultType);
        }
        
        /// <summary>
        /// Retries the whole transaction only when SQL Server reports deadlock victim error 1205,
        /// searching down the InnerException chain because the transaction helpers wrap failures.
        /// Each retry sets retryTransaction to null, so from the second try on the work runs in a
        /// fresh self-managed transaction even if the caller passed one in. A deadlock rolls back
        /// the caller's transaction, so it cannot be reused. With rerunTries at 0 or below, the
        /// first failure is rethrown.
        /// </summary>
        protected ResultType RunTransactionallyRerunOnDeadlocks<ResultType>(Func<DbTransaction, ResultType> function,
            DbTransaction customTransaction = null, int rerunTries = 0, int delayMilliseconds=0)
        {
            // retryTransaction starts as the caller's transaction and is cleared after the first
            // deadlock.
            DbTransaction retryTransaction = customTransaction;
            
            while (true)
            {
                try
                {
                    // RunTransactionally ignores the rerunTries argument passed here; counting
                    // happens only in this loop.
                    return RunTransactionally(function, retryTransaction, rerunTries: -1);
                }
                catch (Exception exception)
                {
                    // With rerunTries 2, two deadlocks decrement it to 1 and then 0, and a third
                    // failure is rethrown, so the function runs at most three times.
                    if (rerunTries <= 0)
                    {
                        throw;
                    }

                    // The delay happens before the exception is classified, so a failure that is
                    // not a deadlock also waits delayMilliseconds before it is rethrown.
                    Thread.Sleep(delayMilliseconds);
                    
                    Exception loopException = exception;
                    SqlException sqlException = exception as SqlException;
                    // The search stops at the first SqlException in the chain, so an outer
                    // SqlException with another number hides an inner deadlock.
                    while ((sqlException == null) && (loopException?.InnerException != null))
                    {
                        loopException = loopException?.InnerException;
                        sqlException = loopException as SqlException;
                    }

                    if (sqlException?.Number == 1205)
                    {
                        rerunTries--;
                        // From here on, RunTransactionally opens and commits its own transaction.
                        retryTransaction = null;
                        continue;
                    }
                    
                    // Any other error, or an exception chain without a SqlException, is rethrown
                    // unchanged.
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Async variant. When multipleActiveResultSets is set, it rebuilds the connection string
        /// with MARS enabled through SqlConnectionStringBuilder, which assumes a SQL Server
        /// connection string.
        /// </summary>
        protected async Task<ResultType> RunTransactionallyAsync<ResultType>(Func<DbTransaction, Task<ResultType>> function, CancellationToken cancellationToken, bool multipleActiveResultSets = false, DbTransaction customTransaction = null)
        {
            if (function != null)
            {
                bool shouldSelfManageTransaction = (customTransaction == null);
                ConnectionType connection = null;
                try
                {
                    if (shouldSelfManageTransaction)
                    {
                        connection = new ConnectionType
                        {
                            ConnectionString = ConfigurationData.ConnectionString
                        };

                        if (multipleActiveResultSets)
                        {
                            // The builder parses the configured string and returns it with
                            // MultipleActiveResultSets enabled, which allows several open readers
                            // on one connection.
                            SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder(ConfigurationData.ConnectionString)
                                { MultipleActiveResultSets = true };
                            connection.ConnectionString = connectionStringBuilder.ConnectionString;
                        }
                        // The cancellation token is used only for opening; the function itself
                        // does not receive it.
                        await connection.OpenAsync(cancellationToken);
                        // The transaction is begun synchronously on the opened connection.
                        using (DbTransaction transaction = connection.BeginTransaction())
                        {
                            return await InvokeActionAsync(function, transaction);
                        }

                    }
                    else
                    {
                        // As in the synchronous variant, the caller's transaction is not
                        // committed, and multipleActiveResultSets has no effect on it.
                        return await InvokeActionAsync(function, customTransaction, false);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    if (shouldSelfManageTransaction)
                    {
                        connection.Close();
                    }
                }
            }
            return default(ResultType);
        }

        /// <summary>
        /// With a transactionStatus, the action can request a rollback instead of a commit by
        /// setting its status to Rollback after it has run.
        /// </summary>
        protected void RunTransactionally(Action<DbTransaction> action, DbTransaction customTransaction = null, ITransactionStatus transactionStatus = null)
        {
            if (action != null)
            {
                bool shouldSelfManageTransaction = (customTransaction == null);
                ConnectionType connection = null;
                try
                {
                    if (shouldSelfManageTransaction)
                    {
                        connection = new ConnectionType
                        {
                            ConnectionString = ConfigurationData.ConnectionString
                        };
                        connection.Open();
                        using (DbTransaction transaction = connection.BeginTransaction())
                        {
                            // Without a status object the plain commit path is used; with one, the
                            // status decides between commit and rollback after the action has run.
                            if (transactionStatus == null)
                            {
                                InvokeAction(action, transaction);
                            }
                            else
                            {
                                InvokeAction(action, transaction, transactionStatus);
                            }
                        }
                    }
                    else
                    {
                        // With a caller's transaction, the status object is not consulted, and
                        // nothing is committed or rolled back on success.
                        InvokeAction(action, customTransaction, false);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    if (shouldSelfManageTransaction)
                    {
                        connection.Close();
                    }
                }
            }
        }
        
        /// <summary>
        /// Follows the same ownership rules as the generic async overload, for work that returns
        /// nothing.
        /// </summary>
        protected async Task RunTransactionallyAsync(Func<DbTransaction, Task> action, CancellationToken cancellationToken, bool multipleActiveResultSets = false, DbTransaction customTransaction = null)
        {
            if (action != null)
            {
                bool shouldSelfManageTransaction = (customTransaction == null);
                ConnectionType connection = null;
                try
                {
                    if (shouldSelfManageTransaction)
                    {
                        connection = new ConnectionType
                        {
                            ConnectionString = ConfigurationData.ConnectionString
                        };

                        if (multipleActiveResultSets)
                        {
                            SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder(ConfigurationData.ConnectionString)
                                { MultipleActiveResultSets = true };
                            connection.ConnectionString = connectionStringBuilder.ConnectionString;
                        }
                        await connection.OpenAsync(cancellationToken);
                        using (DbTransaction transaction = connection.BeginTransaction())
                        {
                            await InvokeActionAsync(action, transaction);
                        }
                    }
                    else
                    {
                        await InvokeActionAsync(action, customTransaction, false);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    if (shouldSelfManageTransaction)
                    {
                        connection.Close();
                    }
                }
            }
        }
        
        /// <summary>
        /// Runs each function for every index of its Items array and collects the results in order.
        /// The first failure rolls back the shared transaction and throws, so later functions never
        /// run.
        /// </summary>
        protected List<ResultType> RunTransactionallyForListResult<ResultType>(DbTransaction transaction, params IFunctionable<ResultType>[] functions) where ResultType : new()
        {
            // A null or empty function list returns an empty list. This method neither begins nor
            // commits the transaction, which stays with the caller.
            List<ResultType> results = new List<ResultType>();
            if (functions != null)
            {
                if (functions.Length > 0)
                {
                    foreach (IFunctionable<ResultType> function in functions)
                    {
                        try
                        {
                            for (int i = 0; i < function.Items.Length; i++)
                            {
                                // Results are added in function order and, within each function,
                                // in item order, so two functions with 2 and 3 items give five
                                // results.
                                ResultType result = function.InvokeAction(i, transaction);
                                results.Add(result);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Because this call throws, the remaining functions and items are
                            // skipped and the partial list is not returned.
                            HandleExceptionInTransaction(transaction, function.GetMethodName(), ex);
                        }
                    }
                }
            }
            return results;
        }

        protected void RunTransactionally<T>(Action<T, DbTransaction> action, object[] items, DbTransaction transaction)
        {
            // ActionData pairs the action with its items, so the IActionable overload can run it.
            RunTransactionally(transaction, new ActionData<T>(action, items));
        }

        protected void RunTransactionally<T>(Action<T, DbTransaction> action, T[] items, DbTransaction transaction)
        {
            // Cast and ToArray copy the items into a new object array, while a null array is
            // passed on as null.
            RunTransactionally(action, items?.Cast<object>().ToArray(), transaction);
        }

        /// <summary>
        /// Runs every action once per item, in array order, inside the one transaction. A failure
        /// rolls back the whole transaction, including the actions that had already succeeded.
        /// </summary>
        protected void RunTransactionally(DbTransaction transaction, params IActionable[] actions)
        {
            // A null action list does nothing, and committing is left to whoever owns the
            // transaction.
            if (actions != null)
            {
                foreach (IActionable action in actions)
                {
                    try
                    {
                        for (int i = 0; i < action.Items.Length; i++)
                        {
                            action.InvokeAction(i, transaction);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A null transaction is allowed here: HandleExceptionInTransaction skips
                        // the rollback and still throws.
                        HandleExceptionInTransaction(transaction, action.GetMethodName(), ex);
                    }
                }
            }
        }

        /// <summary>
        /// On any exception the transaction is rolled back and a wrapping exception is thrown, so
        /// Commit is reached only after the action succeeded.
        /// </summary>
        private void InvokeAction(Action<DbTransaction> action, DbTransaction transaction, bool shouldCommit = true)
        {
            try
            {
                action.Invoke(transaction);
            }
            catch (Exception e)
            {
                // This call always throws, so the commit below is reached only when the action
                // succeeded.
                HandleExceptionInTransaction(transaction, action.Method.Name, e);
            }
            // With shouldCommit false, the caller's transaction stays open for more work.
            if (shouldCommit)
                transaction.Commit();
        }

        /// <summary>
        /// With shouldCommitOrRollback false, this still falls through to Rollback.
        /// </summary>
        private void InvokeAction(Action<DbTransaction> action, DbTransaction transaction, ITransactionStatus transactionStatus, bool shouldCommitOrRollback = true)
        {
            try
            {
                action.Invoke(transaction);
            }
            catch (Exception e)
            {
                HandleExceptionInTransaction(transaction, action.Method.Name, e);
            }
            if (shouldCommitOrRollback)
            {
                // Status NotSet commits, and a null status also commits; only status Rollback
                // leads to the rollback below.
                if (transactionStatus == null || transactionStatus.TransactionStatus != TransactionStatusEnum.Rollback)
                {
                    transaction.Commit();
                    return;
                }
            }
            // This rollback ends the self-managed transaction without applying the action's work.
            transaction.Rollback();
        }

        private ResultType InvokeAction<ResultType>(Func<DbTransaction, ResultType> function, DbTransaction transaction,
            bool shouldCommit = true)
        {
            // The default value is never returned on failure, because the handler throws first.
            ResultType result = default(ResultType);
            try
            {
                result = function.Invoke(transaction);
            }
            catch (Exception e)
            {
                HandleExceptionInTransaction(transaction, function.Method.Name, e);
            }
            if (shouldCommit)
                transaction.Commit();
            return result;
        }

        private async Task<ResultType> InvokeActionAsync<ResultType>(Func<DbTransaction, Task<ResultType>> function,
            DbTransaction transaction, bool shouldCommit = true)
        {
            ResultType result = default(ResultType);

            try
            {
                // The function is awaited inside the try, so failures from the async work are
                // handled like synchronous ones.
                result = await function.Invoke(transaction);
            }
            catch (Exception e)
            {
                HandleExceptionInTransaction(transaction, function.Method.Name, e);
            }

            // Commit is synchronous even on this async path.
            if (shouldCommit)
                transaction.Commit();
            return result;
        }

        private async Task InvokeActionAsync(Func<DbTransaction, Task> function, DbTransaction transaction, 
            bool shouldCommit = true)
        {
            try
            {
                await function.Invoke(transaction);
            }
            catch (Exception e)
            {
                HandleExceptionInTransaction(transaction, function.Method.Name, e);
            }
            if (shouldCommit)
                transaction.Commit();
        }

        /// <summary>
        /// Errors during rollback are swallowed so that the original exception is the one that
        /// surfaces, wrapped with the method name. This method always throws.
        /// </summary>
        private void HandleExceptionInTransaction(DbTransaction transaction, string actionMethodName, Exception exception)
        {
            try
            {
                if (transaction != null)
                {
                    // Rollback can itself fail, for example when the transaction has already
                    // completed, and that error is discarded.
                    transaction.Rollback();
                }
            }
            catch (Exception)
            {
            }
            // The original exception becomes the InnerException, which is why
            // RunTransactionallyRerunOnDeadlocks searches down the chain.
            throw new Exception("Error in transaction occurred while processing method!" + Environment.NewLine + "Method name: " + actionMethodName + ".", exception);
        }

        /// <summary>
        /// Because it is nested in a generic class, this interface is a distinct type for each
        /// connection type, so CommandsBase&lt;A&gt;.ITransactionStatus and
        /// CommandsBase&lt;B&gt;.ITransactionStatus are not interchangeable.
        /// </summary>
        public interface ITransactionStatus
        {
            TransactionStatusEnum TransactionStatus { get; }
        }

        public enum TransactionStatusEnum
        {
            /// <summary>
            /// NotSet is the enum's default value, and only Rollback changes the outcome.
            /// </summary>
            NotSet = 0,
            Rollback = 1
        }
    }
}
