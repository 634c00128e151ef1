/*
 * Reuses all of SsasTabularConnection's XML mapping and behaviour, changing only the reported
 * database type to PowerBiDataset.
 */
using Brivitro.Data.Commands.Enums;
using System.Xml.Serialization;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    public class PowerBiDatasetConnection : SsasTabularConnection
    {
        #region Methods
        public override DatabaseType GetConnectionCommandType() => DatabaseType.PowerBiDataset;
        #endregion
    }
}
