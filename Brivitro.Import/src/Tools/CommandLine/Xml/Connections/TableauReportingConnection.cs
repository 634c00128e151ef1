/*
 * A Tableau connection that changes only the command type, so connection strings and row types use
 * TableauReporting.
 */
using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    public class TableauReportingConnection : TableauConnection
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.TableauReporting;
        }
    }
}
