/*
 * Runs the stored SQL queries that read table relations, their key data and their unique
 * constraints, and maps the rows to relation model objects. Each method first gets a command
 * through GetCommand, keyed by the calling method and joined to the optional transaction. It then
 * adds its parameters and calls ExecuteForObjects to turn the rows into a list.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Select.Tables;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Tables.Relations;

namespace Brivitro.Data.Sql.Base.Commands.Select.Tables
{
    /// <summary>
    /// Generic over the provider's connection type so one set of relation queries serves any
    /// ADO.NET database; the base class resolves each query by name under the
    /// "Select.Tables.Relations" group.
    /// </summary>
    public class RelationsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>,
        IRelationsCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// The group name given here is passed to the base class with the configuration data, so
        /// every query below is looked up under that group.
        /// </summary>
        public RelationsCommandsBase(ConfigurationDataBase configurationData) :
            base(configurationData, "Select.Tables.Relations")
        {
        }

        /// <summary>
        /// filterByPkTable is tri-state: null passes a null parameter, true passes "1" and false
        /// passes "0". notWithStatus defaults to null and is passed as it stands.
        /// </summary>
        public List<RelationWithColumnAndUniqueConstraint> GetRelationsWithColumnsAndUniqueConstraints(int tableId, string notWithStatus = null, bool? filterByPkTable = null, DbTransaction transaction = null)
        {
            // The command text is looked up from the calling method via reflection, so renaming
            // any of these methods detaches it from its stored query.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("not_status", notWithStatus)
                .AddParameter("filter_by_pk_table", filterByPkTable == null ? null : (filterByPkTable == true ? "1" : "0"))
                .SetCustomFieldsForSelect("tr", "CUSTOM_FIELDS")
                .ExecuteForObjects<RelationWithColumnAndUniqueConstraint>();
        }

        /// <summary>
        /// Binds only the area id; the transaction, when given, is handed to GetCommand with the
        /// command.
        /// </summary>
        public List<RelationWithUniqueConstraintsObject> GetRelationWithUniqueConstraintsByArea(int areaId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("area_id", areaId)
                .ExecuteForObjects<RelationWithUniqueConstraintsObject>();
        }

        /// <summary>
        /// The ids are joined into one comma-separated string, so [3, 7, 9] becomes "3,7,9". It
        /// goes through AddCustomParameter under "IDS", not as a bound parameter. An empty sequence
        /// yields an empty string.
        /// </summary>
        public List<RelationWithUniqueConstraintsObject> GetColumnsWithUniqueConstraintsByRelationIds(IEnumerable<int> relationIds, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("IDS", string.Join(",", relationIds))
                .ExecuteForObjects<RelationWithUniqueConstraintsObject>();
        }

        /// <summary>
        /// tableId is bound as "table_id", while tableIdAlias goes through AddCustomParameter under
        /// the upper-case key "TABLE_ID". The two keys differ only in case and carry different
        /// values.
        /// </summary>
        public List<RelationKeyDataObject> GetRelationKeyData(int tableId, string tableIdAlias, string notWithStatus = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("not_status", notWithStatus)
                .AddCustomParameter("TABLE_ID", tableIdAlias)
                .SetCustomFieldsForSelect("tr", "CUSTOM_FIELDS")
                .ExecuteForObjects<RelationKeyDataObject>();
        }

        /// <summary>
        /// Binds only the table id and maps each row to a RelationTablesIdPair.
        /// </summary>
        public List<RelationTablesIdPair> GetRelationTablesIDsByObject(int tableId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .ExecuteForObjects<RelationTablesIdPair>();
        }
    }
}
