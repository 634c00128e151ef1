/*
 * Holds one nullable IsExist flag, filled from a DbDataReader through DbDataReaderInitializer,
 * which stays null unless set.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataProfiling
{
    public class ConfigurationExistDataObject : IInitializable
    {
        public bool? IsExist { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
