/*
 * Builds the text of DMV queries that read a tabular model's metadata from the $system.TMSCHEMA
 * views: all tables, the columns and measures of one table, and table storages, partitions and
 * relationships. The column and measure queries filter on a TableID. The storage, partition and
 * relationship rows carry TableID or From/To IDs so they can be matched back to tables and
 * columns.
 */
using System;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers
{
    public static class PowerBiDMVQueriesHelper
    {
        /// <summary>
        /// Adding 0.0 returns each identifier as a floating-point number instead of its integer
        /// type, and the alias keeps the original column name; every ID column in these queries is
        /// handled the same way.
        /// </summary>
        public static string DMVTablesQuery()
        {
            return
                @"
                    SELECT 
	                    [Name],
	                    [Description],
	                    [ID]+0.0 AS [ID]
                    FROM 
	                    $system.TMSCHEMA_TABLES
                ";
        }
        /// <summary>
        /// id is an int, so it is inserted as plain digits: 12 gives WHERE [TableID] = 12, which
        /// returns only that table's columns.
        /// </summary>
        public static string DMVColumnsQuery(int id)
        {
            return
                $@"
                    SELECT 
	                    [ExplicitName],
	                    [InferredName],
	                    [ID]+0.0 AS [ID],
	                    [ExplicitDataType],
	                    [TableID]+0.0 AS [TableID],
	                    [IsNullable],
	                    [IsKey],
                        [Description],
                        [Type],
	                    [Expression]
                    FROM
	                    $system.TMSCHEMA_COLUMNS
                    WHERE
                        [TableID] = {id}                       
                ";
        }
        /// <summary>
        /// Filters the same way as the column query, so measures come back for one table at a time.
        /// </summary>
        public static string DMVMeasuresQuery(int id)
        {
            return
                $@"
                    SELECT
	                    [Name],
	                    [Description],
	                    [ID]+0.0 AS [ID],
	                    [DataType],
	                    [TableID]+0.0 AS [TableID],
	                    [Expression]
                    FROM
	                    $system.TMSCHEMA_MEASURES
                    WHERE
                        [TableID] = {id}  
                ";
        }
        /// <summary>
        /// Has no WHERE clause, so it returns rows for every table, to be matched to tables by
        /// TableID.
        /// </summary>
        public static string DMVTableStoragesQuery()
        {
            return
                $@"
                    SELECT
	                    [TableID]+0.0 AS [TableID],
	                    [Name]
                    FROM
	                    $system.TMSCHEMA_TABLE_STORAGES
                ";
        }

        /// <summary>
        /// Like the storage query, this covers every table in one call, keyed by TableID.
        /// </summary>
        public static string DMVPartitionsQuery()
        {
            return
                $@"
                    SELECT
	                    [TableID]+0.0 AS [TableID],
	                    [Name],
	                    [Description],
	                    [QueryDefinition]
                    FROM
	                    $system.TMSCHEMA_PARTITIONS
                ";
        }

        /// <summary>
        /// Each row links a from-column to a to-column, and its table and column IDs correspond to
        /// the ID values returned by the tables and columns queries.
        /// </summary>
        public static string DMVRelationshipsQuery()
        {
            return
                @"
                    SELECT
	                    [ID]+0.0 AS [ID],
	                    [IsActive],
	                    [Type],
	                    [CrossFilteringBehavior],
                        [JoinOnDateBehavior],
                        [RelyOnReferentialIntegrity],
                        [FromTableID]+0.0 AS [FromTableID],
                        [FromColumnID]+0.0 AS [FromColumnID],
                        [FromCardinality],
                        [ToTableID]+0.0 AS [ToTableID],
                        [ToColumnID]+0.0 AS [ToColumnID],
                        [ToCardinality],
                        [State]
                    FROM
	                    $system.TMSCHEMA_RELATIONSHIPS
                ";
        }
    }
}
