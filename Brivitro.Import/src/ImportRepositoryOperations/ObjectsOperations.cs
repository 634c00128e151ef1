/*
 * Runs the per-object bookkeeping of an import against the repository's tables, procedures and
 * reports tables, mostly through raw parameterized SQL. For each object found in the source, it
 * can mark the row as present again, attach an external id to a row that has none, and work out a
 * synchronization status. Rows are matched by external id when one is given. Otherwise they are
 * matched by name and schema, with a null schema counted as equal to an empty one, and always
 * within one object type and database. Ignored objects are looked up through the EF context
 * instead of raw SQL.
 */
using Brivitro.Import.Tools;
using Brivitro.Model.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Import.ImportRepositoryOperations
{
    class ObjectsOperations : OperationsBase, IObjectsOperations
    {
        public ObjectsOperations(RepositoryDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Maps an object type to its repository table name. An unmapped type becomes an exception
        /// carrying the type's string form, so callers never build SQL with a null table name.
        /// </summary>
        private string GetTypeTable(SharedObjectTypeEnum.ObjectType? objectType)
        {
            string typeTable = SharedObjectTypeEnum.TypeTableName(objectType);
            if ( typeTable == null)
            {
                string value = SharedObjectTypeEnum.TypeToString(objectType);
                throw new Exception("Unknown table type for object type: " + value);
            }
            return typeTable;
        }

        /// <summary>
        /// Sets exists_in_DBMS to 0 for every object of the database in the tables, procedures and
        /// reports tables; SetObjectExistFlag then sets it back for each object this import finds.
        /// </summary>
        public int ClearExistsFlag(int databaseId, string modifiedBy)
        {
            int result = 0;
            // The table names come from this fixed list, not from the type mapping, so one call
            // resets every object kind of the database. The return value is the sum of rows
            // updated across all three tables.
            foreach (string typeTable in new[] { "tables", "procedures", "reports" })
            {
                // Fresh parameter objects are built on every pass, so each of the three commands
                // gets its own instances.
                var databaseIdParameter = new SqlParameter("@database_id", databaseId);
                var modifiedByParameter = new SqlParameter("@modified_by", modifiedBy);
                var sqlParameters = new List<SqlParameter> { databaseIdParameter, modifiedByParameter };

                string command =
                $@"
            UPDATE [{typeTable}]
            SET 
                [exists_in_DBMS] = 0,
                [modified_by] = {modifiedByParameter.ParameterName}
            WHERE
                [database_id] = {databaseIdParameter.ParameterName}";

                result += ExecuteSqlRaw(command, sqlParameters, null);
            }
            return result;
        }

        public int SetExternalIdForEmptyValues(string name, string schema, string externalId, int databaseId, SharedObjectTypeEnum.ObjectType? objectType, string modifiedBy)
        {
            int result = 0;
            // A blank external id leaves nothing to store, so no SQL runs and 0 is returned.
            if (string.IsNullOrWhiteSpace(externalId))
                return result;

            // objectType.Value throws for a null type, so unlike SetObjectExistFlag this method
            // requires a type.
            string typeTable = GetTypeTable(objectType.Value);
            string entityTableId;
            // The key column is chosen per table because the UPDATE joins back to its target row
            // by that column. A table outside the three known ones throws.
            switch (typeTable)
            {
                case "tables":
                    entityTableId = "table_id";
                    break;
                case "procedures":
                    entityTableId = "procedure_id";
                    break;
                case "reports":
                    entityTableId = "report_id";
                    break;
                default:
                    throw new Exception("Unknow key column for type " + typeTable);
            }

            var nameParameter = new SqlParameter("@name", name);
            var schemaParameter = new SqlParameter("@schema", schema);
            var externalIdParameter = new SqlParameter("@external_id", externalId);
            var databaseIdParameter = new SqlParameter("@database_id", databaseId);
            var objectTypeParameter = new SqlParameter("@object_type", SharedObjectTypeEnum.TypeToString(objectType));
            var modifiedByParameter = new SqlParameter("@modified_by", modifiedBy);
            var sqlParameters = new List<SqlParameter>() { nameParameter, schemaParameter, externalIdParameter, databaseIdParameter, objectTypeParameter, modifiedByParameter };

            // The subquery takes only rows that still lack an external id. HAVING COUNT(*) = 1
            // keeps a group only when exactly one such row exists, so two procedures both named
            // Load in schema dbo give a count of 2 and nothing is updated. For a kept group, MAX
            // of the key is simply that single row's key.
            string command =
                $@"
        UPDATE t1
        SET 
            t1.[external_id] = {externalIdParameter.ParameterName},
            t1.[modified_by] = {modifiedByParameter.ParameterName}
        FROM 
            [{typeTable}] t1
        INNER JOIN 
        (
            SELECT 
                MAX([{entityTableId}]) AS [{entityTableId}]
            FROM
                 [{typeTable}]
            WHERE 
                    [name] = {nameParameter.ParameterName}
                AND COALESCE([schema], '') = COALESCE({schemaParameter.ParameterName}, '')
                AND [object_type] = {objectTypeParameter.ParameterName}
                AND [database_id] = {databaseIdParameter.ParameterName}
                AND ([external_id] IS NULL OR [external_id] = '')
            GROUP BY
                [name],
                [schema],
                [object_type]
            -- HAVING to make sure there is exact match on name and schema. Otherwise update can set external_id for wrong object
            HAVING
                COUNT(*) = 1
        ) t2 ON
            t1.[{entityTableId}] = t2.[{entityTableId}];";

            result = ExecuteSqlRaw(command, sqlParameters, "SetExternalIdForEmptyValues");
            return result;
        }

        public int SetObjectExistFlag(string name, string schema, string externalId, int databaseId, SharedObjectTypeEnum.ObjectType? objectType, string modifiedBy)
        {
            int result = 0;
            // A null type has no table, so it returns 0 here instead of letting GetTypeTable
            // throw.
            if (objectType == null)
                return result;

            var nameParameter = new SqlParameter("@name", name);
            var schemaParameter = new SqlParameter("@schema", schema);
            var externalIdParameter = new SqlParameter("@external_id", externalId);
            var databaseIdParameter = new SqlParameter("@database_id", databaseId);
            var objectTypeParameter = new SqlParameter("@object_type", SharedObjectTypeEnum.TypeToString(objectType));
            var modifiedByParameter = new SqlParameter("@modified_by", modifiedBy);

            var sqlParameters = new List<SqlParameter> { databaseIdParameter, externalIdParameter, nameParameter, schemaParameter, objectTypeParameter, modifiedByParameter };
            string typeTable = GetTypeTable(objectType);

            // When present, an external id identifies the row on its own. Otherwise name and
            // schema are compared through COALESCE, so a stored NULL schema matches a null or
            // empty argument. Every row that matches, within the type and database, is flagged.
            string filter = string.IsNullOrWhiteSpace(externalId) ? $"[name] = {nameParameter.ParameterName} AND COALESCE([schema], '') = COALESCE({schemaParameter.ParameterName}, '')" : $"[external_id] = {externalIdParameter.ParameterName}";
            string command =
            $@"
            UPDATE {typeTable}
            SET 
                [exists_in_DBMS] = 1,
                [modified_by] = {modifiedByParameter.ParameterName}
            WHERE
                {filter}
                AND [object_type] = {objectTypeParameter.ParameterName}
                AND [database_id] = {databaseIdParameter.ParameterName}";

            result = ExecuteSqlRaw(command, sqlParameters, null);
            return result;
        }

        public string CheckSynchronizationStatus(string name, string schema, string externalId, int databaseId, DateTime? dbmsModifyDate, SharedObjectTypeEnum.ObjectType? objectType, bool isObjectDefinitionCheckSumTheSame)
        {
            string typeString = SharedObjectTypeEnum.TypeToString(objectType);
            string typeTable = SharedObjectTypeEnum.TypeTableName(objectType);

            // An unknown type yields null, which the caller receives as "no status" rather than an
            // exception.
            if (typeString == null)
                return null;

            string entityTableId;
            // A type that has a string form but no table mapping still reaches the default branch
            // and throws.
            switch (typeTable)
            {
                case "tables":
                    entityTableId = "table_id";
                    break;
                case "procedures":
                    entityTableId = "procedure_id";
                    break;
                case "reports":
                    entityTableId = "report_id";
                    break;
                default:
                    throw new Exception("Unknow key column for type " + typeTable);
            }


            var nameParameter = new SqlParameter("@name", name);
            var schemaParameter = new SqlParameter("@schema", schema);
            var externalIdParameter = new SqlParameter("@external_id", externalId);
            var databaseIdParameter = new SqlParameter("@database_id", databaseId);
            var objectTypeParameter = new SqlParameter("@object_type", SharedObjectTypeEnum.TypeToString(objectType));
            // A missing DBMS date is sent as DBNull. The >= comparison against NULL is never true,
            // so an object already in the repository then always comes back as 'U'.
            var dbmsModifyDateParameter = new SqlParameter("@modified_date", dbmsModifyDate != null ? (object)dbmsModifyDate.Value : DBNull.Value);

            var sqlParameters = new List<SqlParameter> { databaseIdParameter, externalIdParameter, nameParameter, schemaParameter, objectTypeParameter, dbmsModifyDateParameter };
                        string filter = string.IsNullOrWhiteSpace(externalId) ? $"[t1].[name] = {nameParameter.ParameterName} AND COALESCE([t1].[schema], '') = COALESCE({ schemaParameter.ParameterName}, '')" : $"[t1].[external_id] = { externalIdParameter.ParameterName}";

            // t2 re-joins the same row only when the row is active ('A') and its stored last
            // modification date, or its synchronization date when that is null, is at or after the
            // DBMS date. A stored date one day older than the DBMS date gives no t2 match and 'U';
            // an equal or newer one gives 'S'. The column is aliased Value because EF Core's
            // SqlQueryRaw for a scalar type reads a column of that name.
            string command =
            $@"
        /*
            t1 is to check if object exists in repository
            t2 is to check if it is synchronized. 
            for new object it will return N
        */
        SELECT
            CASE 
                WHEN [t1].[{entityTableId}] IS NOT NULL AND [t2].[{entityTableId}] IS NOT NULL THEN 'S'
                WHEN [t1].[{entityTableId}] IS NOT NULL AND [t2].[{entityTableId}] IS NULL	 THEN 'U'
            END AS [Value]
        FROM 
            [{typeTable}] [t1]
        LEFT JOIN [{typeTable}] [t2] ON
                [t1].[{entityTableId}] = [t2].[{entityTableId}]
            AND COALESCE([t2].[dbms_last_modification_date], [t2].[synchronization_date]) >= CONVERT(datetime, {dbmsModifyDateParameter.ParameterName}, 120)
            AND [t2].[status] = 'A'
        WHERE 
                {filter}
            AND [t1].[object_type] = {objectTypeParameter.ParameterName}
            AND [t1].[database_id] = {databaseIdParameter.ParameterName}";

            // No row means the object is not in the repository under this filter, so it is
            // reported 'I' if it is listed as ignored and 'N' otherwise. When several rows match,
            // FirstOrDefault takes whichever the server returns first.
            string syncStatus = SqlQueryRaw<string>(command, sqlParameters).FirstOrDefault() ??
                (CheckIfObjectIgnored(name, schema, externalId, databaseId, objectType) ? "I" : "N");

            // A date-based 'S' is downgraded to 'U' when the definition checksum differs. 'U', 'I'
            // and 'N' pass through unchanged.
            if (syncStatus == "S" && !isObjectDefinitionCheckSumTheSame)
            {
                return "U";
            }

            return syncStatus;
        }

        /// <summary>
        /// Applies the same matching rule as the raw SQL methods: external id first, else name plus
        /// schema with null and empty treated as equal. It runs as LINQ over IgnoredObjects and
        /// returns true if any row matches.
        /// </summary>
        public bool CheckIfObjectIgnored(string name, string schema, string externalId, int databaseId, SharedObjectTypeEnum.ObjectType? objectType)
        {
            var objectTypeString = SharedObjectTypeEnum.TypeToString(objectType);
            var ignoredObjectQueryable = Context.IgnoredObjects.Where(x => x.ObjectType == objectTypeString && x.DatabaseId == databaseId);
            if (!string.IsNullOrWhiteSpace(externalId))
            {
                ignoredObjectQueryable = ignoredObjectQueryable.Where(x => x.ExternalId == externalId);
            }
            else
            {
                ignoredObjectQueryable = ignoredObjectQueryable.Where(x => x.Name == name && (x.Schema ?? string.Empty) == (schema ?? string.Empty));
            }
            return ignoredObjectQueryable.Any();
        }
    }
}
