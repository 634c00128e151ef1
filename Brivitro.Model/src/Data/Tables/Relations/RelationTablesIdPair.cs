/*
 * Lets an instance be filled from a DbDataReader row by passing itself and the reader to
 * DbDataReaderInitializer. It declares no properties of its own.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Tables.Relations
{
    public class RelationTablesIdPair : IInitializable
    {
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
