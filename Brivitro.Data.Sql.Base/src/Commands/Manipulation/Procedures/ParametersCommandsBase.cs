/*
 * Writes procedure parameter rows through commands that GetCommand resolves from the calling
 * method's MethodBase. Each command is built by chaining named parameters and stamping the current
 * login user as modifier. Most public methods wrap their work in RunTransactionally, so they
 * either join the caller's transaction or run in an internal one; UpdateManualParameter instead
 * runs its command directly on whatever transaction it is given. Deleting a parameter removes its
 * row, then its custom field values stored under the "PARAMETER" object type, then the data column
 * flows pointing at it, all on one transaction.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Procedures;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Repository.Definitions;
using System.Data.Common;
using System.Linq;
using System.Reflection;


namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Procedures
{
    /// <summary>
    /// Generic over the connection type so the same commands work with any DbConnection that has a
    /// parameterless constructor; the command group passed to the base is
    /// "Manipulation.Procedures.Parameters".
    /// </summary>
    public class ParametersCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IParametersCommands where ConnectionType : DbConnection, new()
    {
        public ParametersCommandsBase(ConfigurationDataBase configurationData)
            : base(configurationData, "Manipulation.Procedures.Parameters")
        {

        }

        public void UpdateParameterWithCustomFields(Parameter item, DbTransaction transaction = null)
        {
            // Captured outside the lambda because inside it GetCurrentMethod would return the
            // lambda's own method rather than UpdateParameterWithCustomFields, and GetCommand
            // relies on this method.
            MethodBase methodInfo = MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                DbCommand cmd = GetCommand(methodInfo, internalTransaction)
                .AddParameter("parameter_id", item.ParameterId)
                .AddParameter("description", item.Description)
                .AddParameter("modified_by", LoginStrategy.GetUserName());
                // Lets the item's custom fields extend the same command before it runs, so the
                // fixed columns and custom fields are written by that single execution.
                SetCustomFieldsForUpdate(cmd, item);
                cmd.ExecuteNonQueryManaged();
            }, transaction);
        }


        public void DeleteParameters(int[] ids, DbTransaction transaction = null)
        {
            // Wraps each raw id in an ObjectId carrying it as BaseId, so the array matches
            // DeleteParameter's argument type; an empty ids array yields an empty array.
            var parameters = ids.Select(o => new ObjectId { BaseId = o })
                      .ToArray();
            // Hands DeleteParameter as the per-item action and the wrapped ids to
            // RunTransactionally, together with the caller's transaction.
            RunTransactionally(DeleteParameter, parameters, transaction);
        }

        public void DeleteParameter(ObjectId id, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // Order matters: the parameter row first, then custom field values keyed by the
                // same BaseId, then data column flows referencing it, all on internalTransaction.
                DeleteParameterParameter(id, internalTransaction);
                DeleteCustomFieldsObjectsValues(id.BaseId, "PARAMETER", internalTransaction);
                DeleteDataColumnsFlowsByParameterId(id.BaseId, internalTransaction);
            }, transaction);
        }

        private void DeleteParameterParameter(ObjectId id, DbTransaction transaction = null)
        {
            // Called outside any lambda, so GetCurrentMethod names DeleteParameterParameter
            // itself.
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("object_id", id.BaseId)
                .ExecuteNonQueryManaged();
        }

        public int? InsertManualParameter(Parameter item, DbTransaction transaction = null)
        {
            // Captured before the lambda for the same reason as in
            // UpdateParameterWithCustomFields.
            var methodInfo = MethodInfo.GetCurrentMethod();
            return RunTransactionally(internalTransaction =>
            {
                DbCommand cmd = GetCommand(methodInfo, internalTransaction)
                .AddParameter("procedure_id", item.ProcedureId)
                .AddParameter("ordinal_position", item.OrdinalPosition)
                .AddParameter("parameter_mode", item.ParameterMode)
                .AddParameter("name", item.Name)
                .AddParameter("description", item.Description)
                .AddParameter("datatype", item.DataType)
                .AddParameter("data_length", item.DataLength)
                .AddParameter("status", item.Status)
                .AddParameter("source", item.Source)
                .AddParameter("report_id", item.ReportId)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName());
                // Custom fields join the insert command after the fixed parameters; on insert,
                // created_by and modified_by are both the current login user.
                SetCustomFieldsForInsert(cmd, item);
                cmd.ExecuteNonQueryManaged();

                // Read on the same internal transaction right after the insert, using the
                // parameters table name from TablesDefinitions; the nullable int is returned to
                // the caller.
                return GetIdentity(internalTransaction, TablesDefinitions.Parameters.TableName);
            }, transaction, false);
        }

        public void UpdateManualParameter(Parameter item, DbTransaction transaction = null)
        {
            // Runs directly on the transaction passed in, which may be null, without
            // RunTransactionally; parameter_id selects the row, and procedure_id and created_by
            // are not sent.
            DbCommand cmd = GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("ordinal_position", item.OrdinalPosition)
                .AddParameter("parameter_mode", item.ParameterMode)
                .AddParameter("name", item.Name)
                .AddParameter("description", item.Description)
                .AddParameter("datatype", item.DataType)
                .AddParameter("data_length", item.DataLength)
                .AddParameter("status", item.Status)
                .AddParameter("source", item.Source)
                .AddParameter("parameter_id", item.ParameterId)
                .AddParameter("report_id", item.ReportId)
                .AddParameter("modified_by", LoginStrategy.GetUserName());
            SetCustomFieldsForUpdate(cmd, item);
            cmd.ExecuteNonQueryManaged();
        }

        private void DeleteDataColumnsFlowsByParameterId(int parameterId, DbTransaction internalTransaction)
        {
            // The parameter id is sent under the name deleted_parameter_id.
            GetCommand(MethodInfo.GetCurrentMethod(), internalTransaction)
                .AddParameter("deleted_parameter_id", parameterId)
                .ExecuteNonQueryManaged();
        }
    }
}
