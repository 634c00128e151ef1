/*
 * Database with a host and port. System.Text.Json writes HostName only when it is non-null, and
 * writes Port always.
 */
using System.Text.Json.Serialization;

namespace Brivitro.TableauConnector.Models
{
    public class DatabaseServer : Database
    {
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string HostName { get; set; }
        public string Port { get; set; }
    }
}
