/*
 * A ColumnObject with its own Initialize, declared new with IInitializable re-listed, which
 * handles calls through the interface.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ColumnWithReferenceObject : ColumnObject, IInitializable
    {
        public new void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
