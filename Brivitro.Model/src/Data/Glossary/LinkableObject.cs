/*
 * Initialize passes the current reader row to DbDataReaderInitializer, which sets this class's
 * public settable properties.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Glossary
{
    public class LinkableObject : IInitializable
    {
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
