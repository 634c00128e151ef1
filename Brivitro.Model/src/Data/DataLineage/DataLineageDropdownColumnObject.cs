/*
 * Sets the object up from a DbDataReader by handing itself and the reader to
 * DbDataReaderInitializer.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataLineage
{
    public class DataLineageDropdownColumnObject : IInitializable
    {
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
