/*
 * Initialize hands the current reader row to DbDataReaderInitializer to fill this class's public
 * settable properties.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Glossary
{
    public class TermDocObject : IInitializable
    {
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
