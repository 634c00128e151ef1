/*
 * Lets ConfigurationModel be filled from a DbDataReader by passing itself and the reader to
 * DbDataReaderInitializer.Initialize.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataProfiling
{
    public class ConfigurationModel : IInitializable
    {
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
