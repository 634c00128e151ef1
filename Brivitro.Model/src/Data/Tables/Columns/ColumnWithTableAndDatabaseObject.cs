/*
 * Declares no properties of its own; Initialize forwards this instance and the reader to
 * DbDataReaderInitializer.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ColumnWithTableAndDatabaseObject : IInitializable
    {
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
