/*
 * Re-lists IInitializable with a new Initialize, so calls through the interface use this version
 * rather than ColumnObject's.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ColumnViewObject : ColumnObject, IInitializable
    {
        public new void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
