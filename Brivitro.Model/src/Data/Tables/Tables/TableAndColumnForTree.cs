/*
 * Lets an instance fill itself from a DbDataReader row through DbDataReaderInitializer. The class
 * declares no properties of its own.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Tables.Tables
{
    public class TableAndColumnForTree : IInitializable
    {
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
