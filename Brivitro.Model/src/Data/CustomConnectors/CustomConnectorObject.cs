using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.CustomConnectors
{
    public class CustomConnectorObject : IInitializable
    {
        /// <summary>
        /// The connector's definition file as stored in the repository.
        /// </summary>
        public byte[] Document { get; set; }

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
