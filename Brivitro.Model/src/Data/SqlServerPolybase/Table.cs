using System.Linq;

namespace Brivitro.Model.Data.SqlServerPolybase
{
    /// <summary>
    /// An external table (a row of sys.external_tables) and the table or path it reads. For SQL
    /// servers the location is a name such as "sales.dbo.orders" or "[sales].[dbo].[orders]"; for
    /// storage it is a path under the server's location, which TableName then holds whole.
    /// </summary>
    public class Table
    {
        public Table(Server server, string externalTableSchema, string externalTableName, string location)
        {
            ExternalTableSchema = externalTableSchema;
            ExternalTableName = externalTableName;
            Location = location;

            if (server.IsAzureStorage)
            {
                var path = string.Join("/", new[] { server.Path, location?.Trim('/') }.Where(part => !string.IsNullOrEmpty(part)));
                var scheme = server.Type ?? "https";
                var userInfo = string.IsNullOrEmpty(server.UserInfo) ? string.Empty : server.UserInfo + "@";
                TableName = $"{scheme}://{userInfo}{server.Host}/{path}";
                // Storage objects are documented by their https address, where the container is
                // the first part of the path.
                if (!string.IsNullOrEmpty(server.UserInfo))
                {
                    TableNameWithUserInfoInPath = $"https://{server.Host}/{server.UserInfo}/{path}";
                }
                DatabaseName = server.UserInfo ?? path.Split('/').FirstOrDefault();
            }
            else
            {
                // Three parts are database, schema and table; with two the database comes from the
                // server's connection options.
                var parts = (location ?? string.Empty).Split('.').Select(part => part.Trim().Trim('[', ']', '"')).ToArray();
                TableName = parts.LastOrDefault();
                TableSchema = parts.Length >= 2 ? parts[parts.Length - 2] : null;
                DatabaseName = parts.Length >= 3 ? parts[parts.Length - 3] : server.GetConnectionOption("Database");
            }
        }

        public string ExternalTableSchema { get; }

        public string ExternalTableName { get; }

        /// <summary>
        /// The location as given in sys.external_tables.
        /// </summary>
        public string Location { get; }

        public string DatabaseName { get; }

        public string TableSchema { get; }

        public string TableName { get; }

        /// <summary>
        /// For storage locations with a container before "@": the https address with the container
        /// moved into the path; otherwise null.
        /// </summary>
        public string TableNameWithUserInfoInPath { get; }
    }
}
