using System.Collections.Generic;

namespace Brivitro.Model.Data.DataLineage
{
    /// <summary>
    /// Where a lineage source or target lives: host, database, port and the kind of database, as far
    /// as the connector knows them. Used to find the documented database it belongs to.
    /// </summary>
    public class ConnectionDetails
    {
        public string Host { get; set; }
        public string DatabaseName { get; set; }
        public string Port { get; set; }
        public string DatabaseType { get; set; }

        public ConnectionDetails()
        {
        }

        public ConnectionDetails(string host, string databaseName, string port, string databaseType)
        {
            Host = host;
            DatabaseName = databaseName;
            Port = port;
            DatabaseType = databaseType;
        }

        /// <summary>
        /// The known details by name, for showing them as the linked source's properties; empty
        /// values are left out.
        /// </summary>
        public virtual Dictionary<string, string> GetProperties()
        {
            var properties = new Dictionary<string, string>();
            AddIfSet(properties, "Host", Host);
            AddIfSet(properties, "Database", DatabaseName);
            AddIfSet(properties, "Port", Port);
            AddIfSet(properties, "Type", DatabaseType);
            return properties;
        }

        protected static void AddIfSet(Dictionary<string, string> properties, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                properties[name] = value;
            }
        }
    }
}
