/*
 * A ColumnObject that re-lists IInitializable with a new Initialize, so calls through the
 * interface reach this version rather than ColumnObject's.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Reports
{
    public class ColumnWithDataLinksObject : Brivitro.Model.Data.Tables.Columns.ColumnObject, IInitializable
    {
        public new void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
