/*
 * Declares two unique-constraint lookups for one table, one plain and one with its columns, both
 * taking an optional status string and transaction.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.Tables.Constraints;

namespace Brivitro.Data.Base.Interfaces.Select.Tables
{
    public interface IConstraintsCommands
    {
        public List<UniqueConstraintObject> GetUniqueConstraints(int tableId, string notWithStatus = null, DbTransaction transaction = null);
        public List<UniqueConstraintWithColumnObject> GetUniqueConstraintsWithColumns(int tableId, string notWithStatus = null, DbTransaction transaction = null);
    }
}
