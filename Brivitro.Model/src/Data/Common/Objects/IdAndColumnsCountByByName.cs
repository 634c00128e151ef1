/*
 * Pairs an object id with a column count, filled from a DbDataReader through
 * DbDataReaderInitializer.Initialize.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Common.Objects
{
    public class IdAndColumnsCountByByName : IInitializable
    {
        public int Id { get; set; }
        public int ColumnsCount { get; set; }

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
