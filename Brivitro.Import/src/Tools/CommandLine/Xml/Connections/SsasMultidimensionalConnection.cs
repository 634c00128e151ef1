using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// Analysis Services multidimensional connection settings serialized to XML: those of a tabular model, read back as a multidimensional database.
    /// </summary>
    public class SsasMultidimensionalConnection : SsasTabularConnection
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.SsasMultidimensional;
        }
    }
}
