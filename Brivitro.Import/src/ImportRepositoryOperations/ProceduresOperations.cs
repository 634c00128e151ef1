/*
 * Reads and updates procedure rows in the repository. It lists DBMS-sourced procedures that the
 * latest import did not find, and it fills in missing definitions for procedures stamped with one
 * update id before writing them back in bulk.
 */
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EFCore.BulkExtensions;

namespace Brivitro.Import.ImportRepositoryOperations
{
    class ProceduresOperations : OperationsBase, IProceduresOperations
    {
        public ProceduresOperations(RepositoryDbContext context) : base(context)
        {
        }

        public List<Procedures> GetDeletedProcedures(int databaseId, string objectType, string filter)
        {
            // A blank type becomes null, and the query's @object_type IS NULL branch then matches
            // every type.
            objectType = String.IsNullOrWhiteSpace(objectType) ? null : objectType;
            var databaseIdParameter = new SqlParameter("@database_id", databaseId);
            var objectTypeParameter = new SqlParameter("@object_type", objectType);
            List<SqlParameter> sqlParameters = new List<SqlParameter>() { databaseIdParameter, objectTypeParameter };
            StringBuilder command = new StringBuilder();
            // Interpolating a SqlParameter writes its ParameterName, so the text holds
            // @database_id and @object_type placeholders bound from the list. exists_in_DBMS = 0
            // picks rows not flagged back after the flags were cleared. Rows already marked 'D'
            // and rows not sourced from the DBMS are excluded.
            command.AppendLine(
            $@"
            SELECT
                *
            FROM 
                [procedures]
            WHERE 
                    [procedures].[database_id] = {databaseIdParameter}
                AND [procedures].[status] <> 'D'
                AND [procedures].[source] = 'DBMS'
                AND ({objectTypeParameter} IS NULL OR {objectTypeParameter} = [procedures].[object_type])
                AND [procedures].[exists_in_DBMS] = 0");
            // The caller's filter text is appended verbatim as one more AND condition.
            if (!String.IsNullOrWhiteSpace(filter))
                command.AppendLine($"AND {filter}");

            SqlParametersUtils.SetCorrectDbNullValues(sqlParameters);
            return Context.Procedures.FromSqlRaw(command.ToString(), sqlParameters.ToArray()).ToList();
        }


        public void UpdateProceduresDefinitions(IEnumerable<ObjectRow> proceduresForSynchWithDefinitionsUpdated, int databaseId, int updateId)
        {
            // Only procedures of this database that carry this update id are loaded and later
            // written back.
            var procedures = Context.Procedures.Where(p => p.DatabaseId == databaseId && p.UpdateId == updateId).ToList();
            procedures.ForEach(p =>
            {
                // An existing definition is never overwritten.
                if (!String.IsNullOrWhiteSpace(p.Definition))
                    return;
                // Matches by external id when the procedure has one. Otherwise it matches by name
                // and type string, where a procedure without a schema matches any schema. With no
                // match, Definition is set to null.
                if (!String.IsNullOrWhiteSpace(p.ExternalId))
                    p.Definition = proceduresForSynchWithDefinitionsUpdated.FirstOrDefault(x => x.ExternalId == p.ExternalId)?.Definition;
                else
                    p.Definition = proceduresForSynchWithDefinitionsUpdated.FirstOrDefault(x => p.Name == x.Name && (String.IsNullOrWhiteSpace(p.Schema) || p.Schema == x.Schema) && p.ObjectType == x.TypeAsString)?.Definition;
            });

            // Every loaded procedure goes to BulkUpdate, including the ones skipped above, using
            // the shared bulk configuration.
            Context.BulkUpdate(procedures, ImportUnitOfWork.BulkConfigStatic);
        }
    }
}
