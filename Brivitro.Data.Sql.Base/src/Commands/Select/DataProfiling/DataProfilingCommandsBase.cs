using Brivitro.Data.Base.Interfaces.Select.DataProfiling;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.DataProfiling;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;

namespace Brivitro.Data.Sql.Base.Commands.Select.DataProfiling
{
    /// <summary>
    /// Each public method runs the query stored for it in the "Select.DataProfiling" group and maps
    /// the result to the returned model.
    /// </summary>
    public class DataProfilingCommandsBase<ConnectionType>: CommandsBase<ConnectionType>, IDataProfilingCommands where ConnectionType : DbConnection, new()
    {
        public DataProfilingCommandsBase(Configuration.ConfigurationDataBase configurationData) : base(configurationData, "Select.DataProfiling")
        {
        }

        /// <summary>
        /// Takes value of Table Id and transaction from the database and converts it to the list of columns data objects
        /// </summary>
        /// <param name="tableId">Table Id value from database</param>
        /// <param name="transaction">Default value is null. Transaction is created in the manager that calls a method</param>
        /// <returns>List of columns as data objects</returns>
        public List<ColumnProfiledDataObject> GetColumnsProfilingData(int tableId, DbTransaction transaction = null)
        {
            // The id is written into the query text through TABLES_IDS, sharing the query form of
            // the batched overload with a list of one.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("TABLES_IDS", tableId.ToString())
                .SetCustomFieldsForSelect()
                .ExecuteForObjects<ColumnProfiledDataObject>();
        }

        /// <summary>
        /// Reads profiling data for many tables and groups the rows by table id.
        /// </summary>
        public Dictionary<int, List<ColumnProfiledDataObject>> GetColumnsProfilingData(IEnumerable<int> tablesIds, DbTransaction transaction = null)
        {
            // Ids are sent in groups of 500 to keep each generated id list short; 1,200 ids make
            // three queries of 500, 500 and 200.
            int batchSize = 500;

            List<ColumnProfiledDataObject> list = new List<ColumnProfiledDataObject>();
            // Every batch runs in the same transaction, if one is given, but each is a separate
            // query.
            foreach (IEnumerable<int> batch in tablesIds.Batch(batchSize))
            {
                // Ids are joined with commas into the query text, e.g. 4,7,9, so they must stay
                // integers for the text to remain valid.
                List<ColumnProfiledDataObject> result = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .AddCustomParameter("TABLES_IDS", string.Join(',', batch.ToArray()))
                    .SetCustomFieldsForSelect()
                    .ExecuteForObjects<ColumnProfiledDataObject>();
                list.AddRange(result);
            }

            // Tables with no profiled columns have no key in the result, and an empty input gives
            // an empty dictionary.
            Dictionary<int, List<ColumnProfiledDataObject>> retValue =
                list
                .GroupBy(x => x.TableId)
                .ToDictionary(
                    group => group.Key,
                    group => group.ToList()
                    );

            return retValue;
        }

        /// <summary>
        /// Takes value of Column Id and transaction from the database and converts it to the list of column profile objects
        /// </summary>
        /// <param name="columnId">Column Id value from database</param>
        /// <param name="transaction">Default value is null. Transaction is created in the manager that calls a method</param>
        /// <returns>List of column profiles as data objects</returns>
        public IEnumerable<ColumnProfileObject> GetColumnProfile(int columnId, DbTransaction transaction = null)
        {
            // Unlike the table methods, the column id is a bound parameter, not text in the query.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("columnId", columnId)
                .ExecuteForObjects<ColumnProfileObject>();
        }

        /// <summary>
        /// Takes the killer switch mode configuration from the database
        /// </summary>
        /// <param name="transaction">Default value is null. Transaction is created in the manager that calls a method</param>
        /// <returns>Configuration as data object</returns>
        public ConfigurationModel GetConfigurationKillerSwitchMode(DbTransaction transaction = null)
        {
            // Takes no arguments and returns a single object; rows beyond the first are not used.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteForObject<ConfigurationModel>();
        }

        /// <summary>
        /// Takes column's id and transaction from the database and converts it to the list of column values objects
        /// </summary>
        /// <param name="columnId">Column Id value from database</param>
        /// <param name="transaction">Default value is null. Transaction is created in the manager that calls a method</param>
        /// <returns>List of column values as data objects</returns>
        public List<ColumnValuesDataObject> GetListOfValues(int columnId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("columnId", columnId)
                .ExecuteForObjects<ColumnValuesDataObject>();
        }

        /// <summary>
        /// Takes tables's id and transaction from the database and converts it to the list of column values objects
        /// </summary>
        /// <param name="tableId">Table Id value from database</param>
        /// <param name="transaction">Default value is null. Transaction is created in the manager that calls a method</param>
        /// <returns>List of table values as data objects</returns>
        public List<ColumnValuesDataObject> GetListOfValuesForTable(int tableId, DbTransaction transaction = null)
        {
            // Values are read for every column of the table in one query.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("tableId", tableId)
                .ExecuteForObjects<ColumnValuesDataObject>();
        }

        /// <summary>
        /// Takes value of Table Id, Column Id and transaction from the database and converts it into one 
        /// </summary>
        /// <param name="tableId">Table Id value from database</param>
        /// <param name="columnId">Column Id value from database</param>
        /// <param name="transaction">Default value is null. Transaction is created in the manager that calls a method</param>
        /// <returns>One column as data object</returns>
        public ColumnProfiledDataObject GetOneColumnProfilingData(int tableId, int columnId, DbTransaction transaction = null)
        {
            // Both ids are bound, so the column is read only within the given table.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("tableId", tableId)
                .AddParameter("columnId", columnId)
                .SetCustomFieldsForSelect()
                .ExecuteForObject<ColumnProfiledDataObject>();
        }

        /// <summary>
        /// Returns the stats_where_filter value of the first row, or null when the table has no
        /// row.
        /// </summary>
        public string SelectStatsWhereFilter(int tableId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("tableId", tableId)
                .ExecuteForValues<string>("stats_where_filter")
                .FirstOrDefault();
        }

        /// <summary>
        /// Takes value of Table Id and transaction from the database and converts it to the data objects
        /// </summary>
        /// <param name="tableId">Table Id value from database</param>
        /// <param name="transaction">Default value is null. Transaction is created in the manager that calls a method</param>
        /// <returns>Table stats as data object</returns>
        public TableStatsRowCountDataObject GetNewestTableStatsData(int tableId, DbTransaction transaction = null)
        {
            // Only one object is mapped, so the query's ordering decides which stats count as
            // newest.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("tableId", tableId)
                .ExecuteForObject<TableStatsRowCountDataObject>();
        }

        /// <summary>
        /// Takes value of database Id and transaction from the database and converts it to the data objects
        /// </summary>
        /// <param name="databaseId">Database Id value from database</param>
        /// <param name="transaction">Default value is null. Transaction is created in the manager that calls a method</param>
        /// <returns>Tables stats as data object</returns>
        public List<TableStatsRowCountDataObject> GetTableStatsDataForDatabase(int databaseId,
            DbTransaction transaction = null)
        {
            // Returns stats rows for all tables of the given database in one query.
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("databaseId", databaseId);
            var list =
                command.ExecuteForObjects<TableStatsRowCountDataObject>();
            return list;
        }

        /// <summary>
        /// Returns null when no row is mapped, so callers can tell an unknown answer from false.
        /// </summary>
        public bool? CheckIsConfigurationTableExist(DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            var isExistObject = command.ExecuteForObject<ConfigurationExistDataObject>();
            // The null-conditional keeps a missing result from throwing and passes it on as null.
            return isExistObject?.IsExist;
        }

    }
}
