using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Model.Data.SqlServerPolybase
{
    /// <summary>
    /// An external data source of a SQL Server database (a row of sys.external_data_sources), for
    /// example "sqlserver://db01:1433" or "abfss://container@account.dfs.core.windows.net". Its
    /// external tables are grouped into data sources, one per database they point at.
    /// </summary>
    public class Server
    {
        private static readonly string[] sqlTypes = { "sqlserver", "oracle", "teradata" };
        private static readonly string[] azureStorageTypes = { "wasb", "wasbs", "abfs", "abfss", "adl" };
        private static readonly string[] azureStorageHostSuffixes = { ".blob.core.windows.net", ".dfs.core.windows.net", ".azuredatalakestore.net" };

        public Server(int id, string name, string location, string connectionOptions)
        {
            Id = id;
            Name = name;
            Location = location;
            ConnectionOptions = connectionOptions;
            ParseLocation(location);
        }

        public int Id { get; }

        public string Name { get; }

        /// <summary>
        /// The location as given, for example "sqlserver://db01:1433".
        /// </summary>
        public string Location { get; }

        public string ConnectionOptions { get; }

        /// <summary>
        /// The lower-case scheme of the location ("sqlserver", "oracle", "abfss" ...); null when the
        /// location has none.
        /// </summary>
        public string Type { get; private set; }

        public string Host { get; private set; }

        public int? Port { get; private set; }

        /// <summary>
        /// The part before "@" in storage locations (the container), for example "container" in
        /// "wasbs://container@account.blob.core.windows.net".
        /// </summary>
        public string UserInfo { get; private set; }

        /// <summary>
        /// The path after the host, without the leading "/"; empty when there is none.
        /// </summary>
        public string Path { get; private set; }

        public List<DataSource> DataSources { get; } = new List<DataSource>();

        public bool IsAzureStorage => (Type != null && azureStorageTypes.Contains(Type))
            || (Host != null && azureStorageHostSuffixes.Any(suffix => Host.EndsWith(suffix, StringComparison.OrdinalIgnoreCase)));

        public bool IsSqlType() => Type != null && sqlTypes.Contains(Type);

        /// <summary>
        /// The host documented sources are matched by: the host name without port.
        /// </summary>
        public string GetHostForLineageSearch() => Host;

        /// <summary>
        /// Adds an external table to the data source of the database its location names, creating
        /// the data source when this server has none for it yet.
        /// </summary>
        public void AddDataSource(string externalTableSchema, string externalTableName, string externalTableLocation)
        {
            var table = new Table(this, externalTableSchema, externalTableName, externalTableLocation);
            var dataSource = DataSources.FirstOrDefault(x => string.Equals(x.DatabaseName, table.DatabaseName, StringComparison.OrdinalIgnoreCase));
            if (dataSource == null)
            {
                dataSource = new DataSource(this, table.DatabaseName);
                DataSources.Add(dataSource);
            }

            dataSource.Tables.Add(table);
        }

        /// <summary>
        /// Reads a value of the connection options, for example "Database" in
        /// "Database=sales;ApplicationIntent=ReadOnly"; null when it is not there.
        /// </summary>
        public string GetConnectionOption(string key)
        {
            if (string.IsNullOrEmpty(ConnectionOptions))
            {
                return null;
            }

            return ConnectionOptions.Split(';')
                .Select(option => option.Split(new[] { '=' }, 2))
                .Where(pair => pair.Length == 2 && string.Equals(pair[0].Trim(), key, StringComparison.OrdinalIgnoreCase))
                .Select(pair => pair[1].Trim())
                .FirstOrDefault();
        }

        private void ParseLocation(string location)
        {
            Path = string.Empty;
            if (string.IsNullOrWhiteSpace(location))
            {
                return;
            }

            var rest = location.Trim();
            var schemeEnd = rest.IndexOf("://", StringComparison.Ordinal);
            if (schemeEnd >= 0)
            {
                Type = rest.Substring(0, schemeEnd).ToLowerInvariant();
                rest = rest.Substring(schemeEnd + 3);
            }

            var pathStart = rest.IndexOf('/');
            var authority = pathStart >= 0 ? rest.Substring(0, pathStart) : rest;
            Path = pathStart >= 0 ? rest.Substring(pathStart + 1).TrimEnd('/') : string.Empty;

            var at = authority.LastIndexOf('@');
            if (at >= 0)
            {
                UserInfo = authority.Substring(0, at);
                authority = authority.Substring(at + 1);
            }

            var colon = authority.LastIndexOf(':');
            if (colon >= 0 && int.TryParse(authority.Substring(colon + 1), out var port))
            {
                Port = port;
                authority = authority.Substring(0, colon);
            }

            Host = authority;
        }
    }
}
