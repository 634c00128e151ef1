/*
 * Holds an Id and a Value taken from the id and value columns of the current row; a NULL id gives
 * 0.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Documentations
{
    public class LookupValueRawObject : IInitializable
    {
        public int Id { get; set; }
        public string Value { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
