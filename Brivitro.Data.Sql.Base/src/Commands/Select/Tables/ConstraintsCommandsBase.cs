/*
 * Reads the unique constraints of one table from the "Select.Tables.Constraints" command section.
 * Both methods bind table_id and not_status and request the "CUSTOM_FIELDS" select extension. One
 * maps rows to bare constraints. The other maps them to constraint-with-column rows, aliased "uc",
 * which yields one row per column a constraint covers.
 */
using Brivitro.Data.Base.Interfaces.Select.Tables;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Tables.Constraints;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Sql.Base.Commands.Common;

namespace Brivitro.Data.Sql.Base.Commands.Select.Tables
{
    public class ConstraintsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IConstraintsCommands where ConnectionType : DbConnection, new()
    {
        public ConstraintsCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Select.Tables.Constraints")
        {
        }

        /// <summary>
        /// The empty alias given to SetCustomFieldsForSelect differs from the "uc" alias used by
        /// the next method; each must match its own command text.
        /// </summary>
        public List<UniqueConstraintObject> GetUniqueConstraints(int tableId, string notWithStatus = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
				.AddParameter("not_status", notWithStatus)
				.SetCustomFieldsForSelect("", "CUSTOM_FIELDS")
				.ExecuteForObjects<UniqueConstraintObject>();
		}

		/// <summary>
		/// The result is a flat list of constraint-and-column objects, so a constraint on three
		/// columns can show up three times. Callers have to group the rows themselves.
		/// </summary>
		public List<UniqueConstraintWithColumnObject> GetUniqueConstraintsWithColumns(int tableId, string notWithStatus = null, DbTransaction transaction = null)
		{
			return GetCommand(MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("table_id", tableId)
				.AddParameter("not_status", notWithStatus)
				.SetCustomFieldsForSelect("uc", "CUSTOM_FIELDS")
				.ExecuteForObjects<UniqueConstraintWithColumnObject>();
		}
    }
}
