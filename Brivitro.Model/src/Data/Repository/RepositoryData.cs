/*
 * Declares no properties of its own; Initialize passes this instance and the reader to
 * DbDataReaderInitializer for mapping.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Repository
{
    public class RepositoryData : IInitializable
    {
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
