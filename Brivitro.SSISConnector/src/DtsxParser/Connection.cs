/*
 * Holds one endpoint of a data flow as host, database and table, and fills host and database from
 * a connection string. The string is either passed in directly or taken from a deserialized
 * connection manager. SetFromConnectionString throws on a string it cannot use, while Init leaves
 * the properties as they were. The connection type decides the flow direction and, together with
 * the FLATFILE database marker, whether the endpoint is a flat file.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Shared.Enums;
using Brivitro.SSISConnector.DtsxParser.XmlModels;

namespace Brivitro.SSISConnector.DtsxParser
{
    public class Connection
    {
        public string Host { get; set; }
        public string RefId { get; set; }
        public string Database { get; set; }
        public string Table { get; set; }
        public ConnectionTypeEnum ConnectionType { get; set; }

        public const string FLATFILE = "FlatFile";
        public string ConnectionManagerRefId { get; internal set; }

        /// <summary>
        /// Joins only the parts that are not null, with dots: Host "srv", Database "Sales" and a
        /// null Table give "srv.Sales", and all three null give an empty string.
        /// </summary>
        public override string ToString()
        {
            List<string> items = new List<string>();

            if (Host != null)
                items.Add(Host);

            if (Database != null)
                items.Add(Database);

            if (Table != null)
                items.Add(Table);

            return string.Join(".", items);
        }

        public void SetFromConnectionString(string connectionString)
        {
            var builder = new System.Data.Common.DbConnectionStringBuilder();
            // A malformed string throws ArgumentException here, and unlike in Init it is not
            // caught.
            builder.ConnectionString = connectionString;
            builder.TryGetValue("Data Source", out object dataSource);
            builder.TryGetValue("Initial Catalog", out object initialCatalog);
            builder.TryGetValue("User ID", out object user);
            builder.TryGetValue("Database", out object database);
            
            // Because && binds tighter than ||, this throws when Data Source is missing or when
            // none of Initial Catalog, Database and User ID is present; a data source plus any one
            // of those three passes.
            if (dataSource == null || initialCatalog == null && user == null && database == null)
            {
                throw new NotSupportedException("Format of connection string is not supported");
            }

            this.Host = (string)dataSource;

            // Database takes the first value present in the order Initial Catalog, Database, User
            // ID; for example "Data Source=srv;User ID=etl" gives Host "srv" and Database "etl".
            this.Database = (string)initialCatalog ?? (string)database ?? (string) user;
        }

        /// <summary>
        /// Only SOURCE and DESTINATION map to a direction; any other connection type yields null.
        /// </summary>
        public FlowDirectionEnum.Direction? GetDirection()
        {
            switch (ConnectionType)
            {
                case ConnectionTypeEnum.SOURCE:
                    return FlowDirectionEnum.Direction.Inflow;
                case ConnectionTypeEnum.DESTINATION:
                    return FlowDirectionEnum.Direction.Outflow;
                default:
                    return null;
            }
        }

        public void Init(ConnectionManager connectionManager)
        {
            // A missing manager, data type or inner connection manager ends the method with
            // nothing changed.
            if (connectionManager == null)
                return;
            if (connectionManager.ObjectDataType == null)
            {
                return;
            }
            var connectionManagerType = connectionManager.ObjectDataType.ConnectionManager;
            if (connectionManagerType == null)
            {
                return;
            }
            try
            {
                var builder = new DbConnectionStringBuilder();
                builder.ConnectionString = connectionManagerType.ConnectionString;
                builder.TryGetValue("Initial Catalog", out object initialCatalog);
                builder.TryGetValue("Data Source", out object dataSource);
                // Both Data Source and Initial Catalog must be present, with no fallback to
                // Database or User ID; if either is absent, Host and Database keep their earlier
                // values.
                if (dataSource == null || initialCatalog == null)
                {
                    return;
                }
                Database = (string)initialCatalog;
                Host = (string)dataSource;
            }
            catch(ArgumentException)
            {
                // A connection string that cannot be parsed is ignored the same way as a missing
                // one.
                return;
            }
        }

        /// <summary>
        /// The match against FLATFILE is exact and case-sensitive, and a null Database counts as
        /// not a flat file.
        /// </summary>
        public bool IsFlatFileSource()
        {
            if (Database == null)
                return false;
            return ConnectionType == ConnectionTypeEnum.SOURCE && Database.Equals(FLATFILE);
        }

        public bool IsFlatFileDestination()
        {
            if (Database == null)
                return false;
            return ConnectionType == ConnectionTypeEnum.DESTINATION && Database.Equals(FLATFILE);
        }
    }
}
