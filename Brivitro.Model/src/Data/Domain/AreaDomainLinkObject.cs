/*
 * Initialize fills this row type's public settable properties from the current reader row through
 * DbDataReaderInitializer.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Domain
{
    public class AreaDomainLinkObject : IInitializable
    {
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
