/*
 * Connection settings extended with a string-keyed map of commands.
 */
using System.Collections.Generic;

namespace Brivitro.DataSources.Base.Models
{
    public class ConnectionDataCustomConnector : ConnectionData
    {
        public Dictionary<string, string> Commands { get; set; }
    }
}
