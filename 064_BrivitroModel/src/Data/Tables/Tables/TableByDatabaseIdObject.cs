using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Tables.Tables
{
    public class TableByDatabaseIdObject : IInitializable
    {
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
