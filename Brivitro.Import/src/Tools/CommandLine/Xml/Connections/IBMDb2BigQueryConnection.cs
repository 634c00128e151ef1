using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// Db2 for IBM i (BigQuery) connection settings serialized to XML: those of Db2, read back as its own source.
    /// </summary>
    public class IBMDb2BigQueryConnection : Db2Connection
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.IBMDB2BigQuery;
        }
    }
}
