/*
 * Lists a database's table rows that came from the DBMS, are not marked deleted and were not found
 * by the latest import. The list can be narrowed by object type and by an extra SQL condition.
 */
using Brivitro.Import.Tools;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Brivitro.Import.ImportRepositoryOperations
{
    class TablesOperations : OperationsBase, ITablesOperations
    {
        public TablesOperations(RepositoryDbContext context) : base(context)
        {
        }

        public List<Tables> GetDeletedTables(int databaseId, string objectType, string filter)
        {
            // A blank type becomes null, so the query's IS NULL branch matches every table type.
            objectType = String.IsNullOrWhiteSpace(objectType) ? null : objectType;
            var databaseIdParameter = new SqlParameter("@database_id", databaseId);
            var objectTypeParameter = new SqlParameter("@object_type", objectType);
            List<SqlParameter> sqlParameters = new List<SqlParameter>() { databaseIdParameter, objectTypeParameter };
            StringBuilder command = new StringBuilder();
            // The database id is written into the text as a number, while interpolating
            // objectTypeParameter yields its name @object_type, which is bound from the list.
            // exists_in_DBMS = 0 selects rows that were cleared and not flagged back during the
            // import.
            command.AppendLine(
            $@"
            SELECT
                *
            FROM 
                [tables]
            WHERE 
                [tables].[database_id] = {databaseId}
                AND [tables].[status] <> 'D'
                AND [tables].[source] = 'DBMS'
                AND ({objectTypeParameter} IS NULL OR {objectTypeParameter} = [tables].[object_type])
                AND [tables].[exists_in_DBMS] = 0");
            // The filter text is appended verbatim as an additional AND condition.
            if (!String.IsNullOrWhiteSpace(filter))
                command.AppendLine($"AND {filter}");

            SqlParametersUtils.SetCorrectDbNullValues(sqlParameters);
            return Context.Tables.FromSqlRaw(command.ToString(), sqlParameters.ToArray()).ToList();
        }
    }
}
