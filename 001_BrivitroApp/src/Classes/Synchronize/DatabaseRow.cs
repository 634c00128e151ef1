using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Brivitro.App.DatabasesSupport;
using Brivitro.Import.Enums;
using Brivitro.Import.ImportFilter;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Factories;
using Brivitro.Import.Tools.SSL;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.AuthenticationType;

namespace Brivitro.App.Classes.Synchronize
{
    /// <summary>
    /// One documented source as the desktop program holds it: its connection settings, the
    /// filter and schemas of the import, the open connection and the objects read into it.
    /// </summary>
    public class DatabaseRow : DatabaseRowBase, IImportDatabaseRow
    {
        private DatabaseVersionUpdate databaseVersionUpdate;

        public DatabaseRow()
        {
        }

        public DatabaseRow(SharedDatabaseTypeEnum.DatabaseType? databaseType)
        {
            Type = databaseType;
        }

        public override string Name { get; set; }
        public string Host { get; set; }
        public int? Port { get; set; }
        public List<string> Schemas { get; set; } = new List<string>();
        public FilterRulesCollection Filter { get; set; } = new FilterRulesCollection();
        public SharedDatabaseTypeEnum.DatabaseType? Type { get; set; }
        public string ServiceName { get; set; }
        public string Param1 { get; set; }
        public string Param2 { get; set; }
        public string Param3 { get; set; }
        public string Param4 { get; set; }
        public string Param5 { get; set; }
        public string Param6 { get; set; }
        public string Param7 { get; set; }
        public string Param8 { get; set; }
        public string Param9 { get; set; }
        public string Param10 { get; set; }
        public object Connection { get; set; }
        public ObservableCollection<ObjectRow> TableRows { get; } = new ObservableCollection<ObjectRow>();
        public ObservableCollection<LinkedSourceRow> LinkedSourceRows { get; set; } = new ObservableCollection<LinkedSourceRow>();
        public string Perspective { get; set; }
        public object Tag { get; set; }
        public bool AppendOnlyImport { get; set; }
        public string DefaultSchema { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public string PasswordEncrypted { get; set; }
        public bool? HasMultipleSchemas { get; set; }
        public string CustomConnectorFilePath { get; set; }
        public int? CustomConnectorId { get; set; }
        public string DbmsVersion { get; set; }
        public bool IsConnectorMigration { get; set; }
        public bool IsOnlyForLocalStructuresImport { get; set; }
        public string OracleSid { get; set; }
        public InstanceIdentifierEnum.InstanceIdentifier InstanceIdentifier { get; set; }
        public bool? ParseSQL { get; set; }
        public AuthenticationTypeEnum SelectedAuthenticationType { get; set; }
        public bool WindowsAutentication { get; set; }
        public string SSLType { get; set; }
        public GeneralConnectionTypeEnum.GeneralConnectionType GeneralConnectionType { get; set; }
        public SSLSettings SSLSettings { get; set; }
        public bool? UseDifferentSchema { get; set; }
        public string ConnectionRole { get; set; }
        public string UserProvidedConnectionString { get; set; }
        public bool MongoDBIsSrv { get; set; }
        public string MongoDBAuthenticationDatabase { get; set; }
        public string MongoDBReplicaSet { get; set; }
        public string MultiHost { get; set; }

        /// <summary>
        /// Whether the row holds settings a connection can be made with.
        /// </summary>
        public bool IsValidDatabase { get; set; }

        /// <summary>
        /// The support of the row's source type.
        /// </summary>
        internal DatabasesSupport.DatabaseTypes.Interfaces.IDatabaseSupport DatabaseSupport => DatabaseSupportFactory.GetDatabaseSupport(Type, CustomConnectorId.HasValue);

        /// <summary>
        /// The selected schemas as a quoted SQL list, for example 'dbo', 'sales'.
        /// </summary>
        public string SchemasListForCondition => GetSchemasListForCondition(schema => "'" + schema.Replace("'", "''") + "'");

        /// <summary>
        /// 1 when the import reads several schemas, otherwise 0, as a value for a query.
        /// </summary>
        public string HasMultipleSchemasForCondition => HasMultipleSchemas == true ? "1" : "0";

        public bool SynchronizeParameters => Connection != null && DatabaseSupport.ShouldSynchronizeParameters(Connection);

        public bool SynchronizeColumnsComputedFormula => Connection != null && DatabaseSupport.ShouldSynchronizeComputedFormula(Connection);

        /// <summary>
        /// The server version, read once from the open connection.
        /// </summary>
        public DatabaseVersionUpdate DatabaseVersionUpdate
        {
            get
            {
                if (databaseVersionUpdate == null && Connection != null)
                    databaseVersionUpdate = DatabaseSupport.GetVersion(Connection);
                return databaseVersionUpdate;
            }
        }

        /// <summary>
        /// The names of the databases the import reads: Name may list several, comma-separated.
        /// </summary>
        public List<string> Names => string.IsNullOrEmpty(Name)
            ? new List<string>()
            : Name.Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();

        /// <summary>
        /// The connection string made from the row's settings by the connections support of its
        /// type, for the documented database.
        /// </summary>
        public string ConnectionString => GetConnectionString(true);

        /// <summary>
        /// The connection string without a database, for listing the server's databases.
        /// </summary>
        public string ConnectionStringForGettingDatabasesList => GetConnectionString(false);

        public string GetSchemasListForCondition(Func<string, string> escapingFunction)
        {
            return string.Join(", ", (Schemas ?? new List<string>()).Select(escapingFunction));
        }

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypes()
        {
            return Filter.GetIncludedTypes(Type).ToArray();
        }

        /// <summary>
        /// The included types read at server level rather than per database (jobs).
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterTypes()
        {
            return GetFilterTypes().Where(x => x == FilterObjectTypeEnum.FilterObjectType.JOB).ToArray();
        }

        public List<string> GetDatabases(IImportExceptionHandler exceptionHandler)
        {
            return DatabaseSupport.GetDatabases(ConnectionStringForGettingDatabasesList, null, Name, Param1, exceptionHandler);
        }

        public bool IsCurrentDocumentation(string name)
        {
            return Names.Contains(name, StringComparer.OrdinalIgnoreCase);
        }

        private string GetConnectionString(bool withDatabase)
        {
            if (!string.IsNullOrEmpty(UserProvidedConnectionString))
                return UserProvidedConnectionString;
            var parameters = new Brivitro.Import.Models.ConnectionStringParameters
            {
                ApplicationName = "Brivitro",
                Database = Name,
                Host = Host,
                Login = User,
                Password = Password,
                AuthenticationType = SelectedAuthenticationType,
                Port = Port,
                IdentifierName = ServiceName,
                WithDatabase = withDatabase,
                IsServiceName = InstanceIdentifier != InstanceIdentifierEnum.InstanceIdentifier.SID,
                IsSrv = MongoDBIsSrv,
                AuthenticationDatabase = MongoDBAuthenticationDatabase,
                ReplicaSet = MongoDBReplicaSet,
                MultiHost = MultiHost,
                SSLType = SSLType,
                ConnectionRole = ConnectionRole,
                Param1 = Param1,
                Param2 = Param2,
                Param3 = Param3,
                Param4 = Param4,
                Param5 = Param5,
                Param6 = Param6,
                Param7 = Param7,
                Param8 = Param8,
                Param9 = Param9,
                Param10 = Param10,
            };
            return ConnectionsSupportFactory.GetConnectionsSupport(Type).GetConnectionString(parameters);
        }
    }
}
