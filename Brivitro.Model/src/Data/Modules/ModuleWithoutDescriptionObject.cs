/*
 * Initialize hands the current reader row to DbDataReaderInitializer, which sets whatever public
 * settable properties the class has.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Modules
{
    public class ModuleWithoutDescriptionObject : IInitializable
    {
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
