// Stand-in for the CassandraCSharpDriver package: reads and writes the keys of a Cassandra connection string.
using System.Data.Common;
using System.Linq;

namespace Cassandra
{
    public class CassandraConnectionStringBuilder : DbConnectionStringBuilder
    {
        public CassandraConnectionStringBuilder()
        {
        }

        public CassandraConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string[] ContactPoints
        {
            get => TryGetValue("Contact Points", out object value) && value != null
                ? value.ToString().Split(',').Select(point => point.Trim()).Where(point => point.Length > 0).ToArray()
                : new string[0];
            set => this["Contact Points"] = string.Join(",", value);
        }

        public int Port
        {
            get => TryGetValue("Port", out object value) && int.TryParse(value?.ToString(), out int port) ? port : 9042;
            set => this["Port"] = value;
        }

        public string DefaultKeyspace
        {
            get => TryGetValue("Default Keyspace", out object value) ? value?.ToString() : null;
            set => this["Default Keyspace"] = value;
        }

        public string Username
        {
            get => TryGetValue("Username", out object value) ? value?.ToString() : null;
            set => this["Username"] = value;
        }

        public string Password
        {
            get => TryGetValue("Password", out object value) ? value?.ToString() : null;
            set => this["Password"] = value;
        }
    }
}
