/*
 * Reads the parameters of procedures, functions and reports and maps each row to a parameter
 * object. Every method fetches a stored command by name from the section set in the constructor.
 * It binds ids, names and an optional status to exclude as ordinary parameters, and some methods
 * add custom field columns for the alias "parameters". The two GetParameters overloads share one
 * command, and the shorter one forwards to the longer one.
 */
using Brivitro.Data.Base.Interfaces.Select.Procedures;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Procedures.Parameters;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Select.Procedures
{
    /// <summary>
    /// Queries on parameters of procedures, functions and reports; commands come from the
    /// "Select.Procedures.Parameters" section.
    /// </summary>
    public class ParametersCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IParametersCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// nameof(Procedures) takes the last segment of the enclosing namespace, so renaming that
        /// namespace would also change the section the commands are read from.
        /// </summary>
        public ParametersCommandsBase(ConfigurationDataBase configurationData)
            : base(configurationData, $"Select.{nameof(Procedures)}.Parameters")
        {
        }

        /// <summary>
        /// All parameters of the procedure; the same query as with a parameter id, without one.
        /// </summary>
        public List<ParameterObject> GetParameters(int procedureId, string notWithStatus = null, DbTransaction transaction = null)
        {
            // The null is passed positionally as parameterId, so the call resolves to the overload
            // taking int?.
            return GetParameters(procedureId, null, notWithStatus, transaction);
        }

        public List<ParameterObject> GetParameters(int procedureId, int? parameterId, string notWithStatus = null, DbTransaction transaction = null)
        {
            // The name is given with nameof and not taken from the current method, so both
            // overloads look up the one stored text; parameter_id and not_status are added even
            // when they are null, so that text receives them on every call.
            return GetCommand(nameof(GetParameters), transaction)
                .AddParameter("procedure_id", procedureId)
                .AddParameter("parameter_id", parameterId)
                .AddParameter("not_status", notWithStatus)
                .SetCustomFieldsForSelect("parameters", "CUSTOM_FIELDS")
                .ExecuteForObjects<ParameterObject>();
        }

        /// <summary>
        /// Binds all five lookup values plus the optional status, and sets no custom fields, so the
        /// result carries only the columns the stored text selects.
        /// </summary>
        public List<ParameterObject> GetParametersByName(int databaseId, string parameterName, string procedureName, string procedureSchema, string procedureExternalId, string notWithStatus = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("parameter_name", parameterName)
                .AddParameter("procedure_name", procedureName)
                .AddParameter("procedure_schema", procedureSchema)
                .AddParameter("procedure_external_id", procedureExternalId)
                .AddParameter("not_status", notWithStatus)
                .ExecuteForObjects<ParameterObject>();
        }

        /// <summary>
        /// Filters by report_id and not by procedure_id, while still reading custom fields under
        /// the "parameters" alias like GetParameters.
        /// </summary>
        public List<ParameterObject> GetReportParameters(int reportId, string notWithStatus = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("report_id", reportId)
                .AddParameter("not_status", notWithStatus)
                .SetCustomFieldsForSelect("parameters", "CUSTOM_FIELDS")
                .ExecuteForObjects<ParameterObject>();
        }

        /// <summary>
        /// Binds no not_status, so unlike GetParameters the query gets no status to exclude.
        /// </summary>
        public List<ParameterObject> GetParametersDoc(int procedureId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("procedure_id", procedureId)
                .SetCustomFieldsForSelect("parameters", "CUSTOM_FIELDS")
                .ExecuteForObjects<ParameterObject>();
        }

        /// <summary>
        /// Maps rows to ParameterWithReferenceObject and sets no custom fields.
        /// </summary>
        public List<ParameterWithReferenceObject> GetParametersWithReferences(int procedureId, string notWithStatus = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("procedure_id", procedureId)
                .AddParameter("not_status", notWithStatus)
                .ExecuteForObjects<ParameterWithReferenceObject>();
        }

        public IEnumerable<ParameterWithReferenceObject> GetParametersByDatabaseId(int databaseId, string notWithStatus = null, DbTransaction transaction = null)
        {
            // The returned sequence is the list built by ExecuteForObjects, so the query runs
            // before this method returns.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("not_status", notWithStatus)
                .ExecuteForObjects<ParameterWithReferenceObject>();
        }
    }
}
