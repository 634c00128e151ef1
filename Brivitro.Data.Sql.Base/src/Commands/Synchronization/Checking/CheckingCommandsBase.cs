/*
 * Decides whether one database object, identified by name and schema or by an external id, is
 * ignored, new, synchronized or unsynchronized, and returns that as a one-letter code with a
 * message. CheckSynchronization drives the flow. It first asks whether the object is ignored, then
 * maps the object type to a table, procedure or report branch. It looks up the stored id through
 * the inherited IdCommands lookups and, only when an id exists, runs the matching synchronized
 * check. Most checks choose between a name-and-schema query and an external-id query depending on
 * whether externalId is blank, and all queries made from CheckSynchronization share the
 * transaction supplied by RunTransactionally.
 */
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Common;
using Brivitro.Shared.Enums;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Base.Interfaces.Synchronization.Checking;
using System;
using System.Data.Common;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Checking
{
    /// <summary>
    /// Generic over the connection type so the same checks can run on any ADO.NET provider whose
    /// connection has a parameterless constructor; the id lookups come from the IdCommands base.
    /// </summary>
    public class CheckingCommandsBase<ConnectionType> : IdCommands<ConnectionType>, ICheckingCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// The prefix "Synchronization.Checking" is handed to the base; the id lookups inherited
        /// from IdCommands pass their own prefixes explicitly on each call.
        /// </summary>
        public CheckingCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Synchronization.Checking")
        {

        }

        /// <summary>
        /// Returns one of four codes: "I" ignored, "N" no stored id found, "S" stored and
        /// synchronized, "U" otherwise. dbmsModifyDate is only used by the synchronized checks, so
        /// it never affects the "I" or "N" outcomes. Example: a table with a blank externalId whose
        /// GetTableId returns 42 but whose check query returns 0 comes back as "U", "Object is
        /// unsynchronized".
        /// </summary>
        public ValueResult<string> CheckSynchronization(string name, string schema, string objectType, int databaseId, DateTime? dbmsModifyDate,
            string externalId = null,
            DbTransaction transaction = null)
        {
            // Every lookup inside the lambda receives internalTransaction rather than the caller's
            // transaction, so they all run within whatever transaction RunTransactionally supplies
            // for this call.
            return RunTransactionally((internalTransaction) =>
            {
                // Default result; it survives unchanged when the object type matches none of the
                // three branches, or when a stored object fails its synchronized check.
                ValueResult<string> response = new ValueResult<string>("U", "Object is unsynchronized");

                // The ignore check runs before the type is examined, so an ignored object is
                // reported as "I" even if its type matches no branch or it has no stored id.
                if (checkIgnored())
                {
                    response.Result = "I";
                    response.Message = "Object is ignored";
                    return response;
                }

                // The type string is converted once. Because of the if/else order, a code accepted
                // by more than one predicate is handled as a table first, then as a procedure,
                // then as a report.
                var objectTypeCode = SharedObjectTypeEnum.StringToType(objectType);
                if (SharedObjectTypeEnum.IsTableLikeObject(objectTypeCode))
                {
                    TableSynchronize();
                }
                else if (SharedObjectTypeEnum.IsProcedureLikeObject(objectTypeCode))
                {
                    ProcedureSynchronize();
                }
                else if (SharedObjectTypeEnum.IsReportLikeObject(objectTypeCode))
                {
                    ReportSynchronize();
                }
                return response;

                // The local functions below capture name, schema, databaseId, objectType,
                // externalId, dbmsModifyDate and response from the enclosing scope, so they read
                // and overwrite the same response variable.
                bool checkIgnored()
                {
                    // This call passes externalId, so it resolves to the six-argument overload
                    // that switches between the name-based and the external-id-based query.
                    return CheckObjectIgnored(
                        name: name,
                        schema: schema,
                        databaseId: databaseId,
                        objectType: objectType,
                        externalId: externalId,
                        internalTransaction);
                }

                void TableSynchronize()
                {
                    var id = GetTableId(
                            name: name,
                            schema: schema,
                            databaseId: databaseId,
                            objectType: objectType,
                            externalId: externalId,
                            internalTransaction);

                    // A null id means the lookup found no stored table. A non-null id is not
                    // passed on: the synchronized check re-identifies the object from the same
                    // inputs.
                    if (id != null)
                    {
                        response = checkTableSynchronized();
                    }
                    else
                    {
                        response.Result = "N";
                        response.Message = "Table is new";
                    }
                }

                void ProcedureSynchronize()
                {
                    // The argument order differs from GetTableId: externalId comes third here, and
                    // databaseId and objectType are passed positionally in the fourth and fifth
                    // slots.
                    var id = GetProcedureId(
                        name: name,
                        schema: schema,
                        externalId: externalId,
                        databaseId,
                        objectType,
                        internalTransaction);

                    if (id != null)
                    {
                        response = checkProcedureIsSynchronized();
                    }
                    else
                    {
                        response.Result = "N";
                        response.Message = "Procedure is new";
                    }
                }

                void ReportSynchronize()
                {
                    // Unlike the table and procedure lookups, the report lookup has no
                    // blank-externalId switch; it always sends external id, database id, type,
                    // schema and name together.
                    var id = GetReportId(
                            externalId: externalId,
                            databaseId: databaseId,
                            objectType: objectType,
                            schema: schema,
                            name: name,
                            internalTransaction);

                    if (id != null)
                    {
                        response = checkReportSynchronized();
                    }
                    else
                    {
                        response.Result = "N";
                        response.Message = "Report is new";
                    }
                }

                // Returns the same response it was given. Only a positive result from the query
                // upgrades it to "S"; otherwise the "U" set at the start is kept.
                ValueResult<string> checkProcedureIsSynchronized()
                {
                    var isSynchronized = CheckIfProcedureIsSynchronized(
                        name: name,
                        schema: schema,
                        externalId,
                        databaseId: databaseId,
                        objectType: objectType,
                        dbmsModifyDate: dbmsModifyDate,
                        transaction: internalTransaction);

                    if (isSynchronized)
                    {
                        response.Result = "S";
                        response.Message = "Procedure is synchronized";
                    }
                    return response;
                }

                ValueResult<string> checkTableSynchronized()
                {
                    var isSynchronized = CheckIfTableIsSynchronized(
                                name: name,
                                schema: schema,
                                databaseId: databaseId,
                                objectType: objectType,
                                dbmsModifyDate: dbmsModifyDate,
                                externalId,
                                transaction: internalTransaction);

                    if (isSynchronized)
                    {
                        response.Result = "S";
                        response.Message = "Table is synchronized";
                    }
                    return response;
                }

                ValueResult<string> checkReportSynchronized()
                {
                    var isSynchronized = CheckIfReportIsSynchronized(
                                externalId,
                                databaseId: databaseId,
                                objectType: objectType,
                                schema: schema,
                                name: name,
                                dbmsModifyDate: dbmsModifyDate,
                                transaction: internalTransaction);

                    if (isSynchronized)
                    {
                        response.Result = "S";
                        response.Message = "Report is synchronized";
                    }
                    return response;
                }
            }
            , transaction);
        }

        /// <summary>
        /// A blank or whitespace externalId selects the name-and-schema query. Any other value
        /// relies on the external id alone, so name and schema are then not sent.
        /// </summary>
        public bool CheckIfTableIsSynchronized(
            string name,
            string schema,
            int databaseId,
            string objectType,
            DateTime? dbmsModifyDate,
            string externalId,
            DbTransaction transaction = null)
        {
            if (string.IsNullOrWhiteSpace(externalId))
            {
                return CheckIfTableIsSynchronized(name, schema, databaseId, objectType, dbmsModifyDate, transaction);
            }
            else
            {
                return CheckIfTableIsSynchronizedBasedOnExternalId(externalId, databaseId, objectType, dbmsModifyDate, transaction);
            }
        }

        public bool CheckIfTableIsSynchronized(
            string name,
            string schema,
            int databaseId,
            string objectType,
            DateTime? dbmsModifyDate,
            DbTransaction transaction = null)
        {
            // Each overload passes its own method to GetCommand, so renaming it or changing its
            // signature changes the method identity GetCommand receives. The scalar is read as an
            // int, and only a value above zero counts as synchronized.
            return ApplyCommonSynchronizationParameters(GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction), name, schema, databaseId, objectType)
                .AddParameter("dbms_modify_date", dbmsModifyDate)
                .ExecuteScalarManaged<int>()
                > 0;
        }

        public bool CheckIfTableIsSynchronizedBasedOnExternalId(
            string externalId,
            int databaseId,
            string objectType,
            DateTime? dbmsModifyDate,
            DbTransaction transaction = null)
        {
            // Three values after the command select the external-id overload of
            // ApplyCommonSynchronizationParameters, which sends no name or schema.
            return ApplyCommonSynchronizationParameters(GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction), externalId, databaseId, objectType)
                .AddParameter("dbms_modify_date", dbmsModifyDate)
                .ExecuteScalarManaged<int>()
                > 0;
        }

        /// <summary>
        /// Uses the same blank-externalId switch as the table variant, with externalId placed third
        /// in the parameter list.
        /// </summary>
        public bool CheckIfProcedureIsSynchronized(
            string name,
            string schema,
            string externalId,
            int databaseId,
            string objectType,
            DateTime? dbmsModifyDate,
            DbTransaction transaction = null)
        {
            if (string.IsNullOrWhiteSpace(externalId))
            {
                return CheckIfProcedureIsSynchronized(name, schema, databaseId, objectType, dbmsModifyDate, transaction);
            }
            else
            {
                return CheckIfProcedureIsSynchronizedOnExternalId(externalId, databaseId, objectType, dbmsModifyDate, transaction);
            }
        }

        public bool CheckIfProcedureIsSynchronized(
            string name,
            string schema,
            int databaseId,
            string objectType,
            DateTime? dbmsModifyDate,
            DbTransaction transaction = null)
        {
            // dbms_modify_date is added after the common parameters and is forwarded as given,
            // including when it is null.
            return ApplyCommonSynchronizationParameters(GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction), name, schema, databaseId, objectType)
                .AddParameter("dbms_modify_date", dbmsModifyDate)
                .ExecuteScalarManaged<int>()
                > 0;
        }

        public bool CheckIfProcedureIsSynchronizedOnExternalId(
            string externalId,
            int databaseId,
            string objectType,
            DateTime? dbmsModifyDate,
            DbTransaction transaction = null)
        {
            return ApplyCommonSynchronizationParameters(GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction), externalId, databaseId, objectType)
                .AddParameter("dbms_modify_date", dbmsModifyDate)
                .ExecuteScalarManaged<int>()
                > 0;
        }

        /// <summary>
        /// Called from CheckSynchronization. A blank externalId falls back to name and schema,
        /// matching how GetTableId and GetProcedureId choose their queries.
        /// </summary>
        public bool CheckObjectIgnored(string name, string schema, int databaseId, string objectType, string externalId, DbTransaction internalTransaction = null)
        {
            if (string.IsNullOrWhiteSpace(externalId))
            {
                return CheckObjectIgnored(name, schema, databaseId, objectType, internalTransaction);
            }
            else
            {
                return CheckObjectIgnoredBasedOnExternalId(externalId, databaseId, objectType, internalTransaction);
            }
        }

        public bool CheckObjectIgnored(
            string name,
            string schema,
            int databaseId,
            string objectType,
            DbTransaction transaction = null)
        {
            // No dbms_modify_date is bound here, so the ignored result depends only on the
            // identity parameters and the user name.
            return ApplyCommonSynchronizationParameters(GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction), name, schema, databaseId, objectType)
                .ExecuteScalarManaged<int>()
                > 0;
        }

        public bool CheckObjectIgnoredBasedOnExternalId(
            string externalId,
            int databaseId,
            string objectType,
            DbTransaction transaction = null)
        {
            return ApplyCommonSynchronizationParameters(GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction), externalId, databaseId, objectType)
                .ExecuteScalarManaged<int>()
                > 0;
        }

        /// <summary>
        /// The overloads are told apart by argument count: four values give name, schema, database
        /// id and type; three give external id, database id and type; five bind all of these. Each
        /// one also binds modified_by from LoginStrategy.GetUserName(), so even read-only checks
        /// carry the current user name.
        /// </summary>
        public DbCommand ApplyCommonSynchronizationParameters(
            DbCommand command,
            string name,
            string schema,
            int databaseId,
            string objectType)
        {
            return command
                .AddParameter("name", name)
                .AddParameter("schema", schema)
                .AddParameter("database_id", databaseId)
                .AddParameter("object_type", objectType)
                .AddParameter("modified_by", LoginStrategy.GetUserName());
        }

        public DbCommand ApplyCommonSynchronizationParameters(
            DbCommand command,
            string externalId,
            int databaseId,
            string objectType)
        {
            return command
                .AddParameter("external_id", externalId)
                .AddParameter("database_id", databaseId)
                .AddParameter("object_type", objectType)
                .AddParameter("modified_by", LoginStrategy.GetUserName());
        }

        /// <summary>
        /// Used only by the report check, which identifies a report by name, schema and external id
        /// together.
        /// </summary>
        public DbCommand ApplyCommonSynchronizationParameters(
            DbCommand command,
            string name,
            string schema,
            string externalId,
            int databaseId,
            string objectType)
        {
            return command
                .AddParameter("name", name)
                .AddParameter("schema", schema)
                .AddParameter("external_id", externalId)
                .AddParameter("database_id", databaseId)
                .AddParameter("object_type", objectType)
                .AddParameter("modified_by", LoginStrategy.GetUserName());
        }

        public bool CheckIfReportIsSynchronized(
            string externalId,
            int databaseId,
            string objectType,
            string schema,
            string name,
            DateTime? dbmsModifyDate,
            DbTransaction transaction = null)
        {
            // Binds externalId even when it is blank, so a report is checked with the same five
            // identity values that GetReportId used to find it.
            return ApplyCommonSynchronizationParameters(GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction), name, schema, externalId, databaseId, objectType)
                .AddParameter("dbms_modify_date", dbmsModifyDate)
                .ExecuteScalarManaged<int>()
                > 0;
        }
    }
}
