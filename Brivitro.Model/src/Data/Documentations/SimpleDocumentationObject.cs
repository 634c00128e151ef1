/*
 * Initialize passes the current reader row to DbDataReaderInitializer, which matches its columns
 * to this class's public settable properties.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Documentations
{
    public class SimpleDocumentationObject : IInitializable
    {
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
