/*
 * Basic connection settings holding only a connection string; Default builds one from a string,
 * and subclasses add source-specific fields.
 */
namespace Brivitro.DataSources.Base.Models
{
    public class ConnectionData : IConnectionData
    {
        public string ConnectionString { get; set; }
        public static ConnectionData Default(string connectionString)
        {
            return new ConnectionData { ConnectionString = connectionString };
        }
    }
}
