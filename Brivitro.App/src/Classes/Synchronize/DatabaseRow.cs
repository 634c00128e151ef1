using System;
using Brivitro.DataProcessing.CustomFields;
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
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Interfaces.SSH;
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.PersonalSettings;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.SSH;
using System.Threading;
using System.Threading.Tasks;
using static Brivitro.Shared.Enums.AuthenticationType;

namespace Brivitro.App.Classes.Synchronize
{
    /// <summary>
    /// One documented source as the desktop program holds it: its connection settings, the
    /// filter and schemas of the import, the open connection and the objects read into it.
    /// </summary>
    public class DatabaseRow : DatabaseRowBase, IImportDatabaseRow, IDatabaseRow
    {
        private DatabaseVersionUpdate databaseVersionUpdate;

        public DatabaseRow()
        {
        }

        public DatabaseRow(SharedDatabaseTypeEnum.DatabaseType? databaseType)
        {
            Type = databaseType;
        }

        /// <summary>
        /// A row for a source given by its connection settings; <paramref name="filter"/> is the
        /// import filter as stored (see FilterRulesCollection.GetRulesXml) and
        /// <paramref name="port"/> the port as entered.
        /// </summary>
        public DatabaseRow(SharedDatabaseTypeEnum.DatabaseType? databaseType, string name, string title, string host, string user,
            string password, bool windowsAuthentication, int? id, string filter, string dbmsVersion, string port = null,
            AuthenticationTypeEnum? sqlAuthentication = null, string perspective = null, string serviceName = null, string sslType = null)
            : this(databaseType)
        {
            Name = name;
            Title = title;
            Host = host;
            User = user;
            Password = password;
            WindowsAutentication = windowsAuthentication;
            Id = id;
            Filter.SetRulesFromXml(filter);
            DbmsVersion = dbmsVersion;
            Port = int.TryParse(port, out int portNumber) ? portNumber : null;
            SelectedAuthenticationType = sqlAuthentication
                ?? (windowsAuthentication ? AuthenticationTypeEnum.WindowsAuthentication : AuthenticationTypeEnum.SQL);
            Perspective = perspective;
            ServiceName = serviceName;
            SSLType = sslType;
        }

        /// <summary>
        /// A row for a documentation as the repository stores it.
        /// </summary>
        public DatabaseRow(DocumentationObject documentation, App.Tools.CustomFields.CustomFieldsSupport customFieldsSupport = null)
            : this(SharedDatabaseTypeEnum.StringToType(documentation?.Type))
        {
            if (documentation == null)
            {
                return;
            }
            Id = documentation.DatabaseId;
            Name = documentation.Name;
            Title = documentation.Title;
            Description = documentation.Description;
            Host = documentation.Host;
            Port = documentation.Port;
            User = documentation.User;
            // The repository keeps the password encrypted (DatabaseAddingService writes PasswordEncrypted).
            PasswordEncrypted = documentation.Password;
            WindowsAutentication = documentation.WindowsAuthentication ?? false;
            SelectedAuthenticationType = AuthenticationType.StringToType(documentation.ConnectionType);
            ServiceName = documentation.ServiceName;
            DbmsVersion = documentation.DbmsVersion;
            SSLType = documentation.SslType;
            OracleSid = documentation.OracleSid;
            DatabaseClass = SharedDatabaseClassEnum.StringToType(documentation.Class);
            MultiHost = documentation.Multihost;
            MongoDBAuthenticationDatabase = documentation.AuthenticationDatabase;
            MongoDBReplicaSet = documentation.ReplicaSet;
            ConnectionRole = documentation.ConnectionRole;
            Perspective = documentation.PerspectiveName;
            HasMultipleSchemas = documentation.MultipleSchemas;
            UseDifferentSchema = documentation.DifferentSchema;
            DefaultSchema = documentation.DefaultSchema;
            DocumentationGuid = documentation.Guid == Guid.Empty ? null : documentation.Guid.ToString();
            ImportAutomaticLineage = documentation.ImportAutomaticLineage;
            ImportCopyHistory = documentation.ImportCopyHistory;
            ImportBasicStatistics = documentation.ImportBasicStatistics;
            ImportReportsUsage = documentation.ImportReportsUsage;
            SqlDialect = documentation.SqlDialect;
            IsCustomConnector = documentation.IsCustomConnector;
            CustomConnectorFilePath = documentation.CustomConnectorFilePath;
            CustomConnectorId = documentation.CustomConnectorId;
            ParseSQL = documentation.ParseSql;
            AppendOnlyImport = documentation.AppendOnlyImport;
            SSHConnectionDetailsJson = documentation.SshConnectionDetails;
            Filter.SetRulesFromXml(documentation.Filter);
            Param1 = documentation.Param1;
            Param2 = documentation.Param2;
            Param3 = documentation.Param3;
            Param4 = documentation.Param4;
            Param5 = documentation.Param5;
            Param6 = documentation.Param6;
            Param7 = documentation.Param7;
            Param8 = documentation.Param8;
            Param9 = documentation.Param9;
            Param10 = documentation.Param10;
            if (customFieldsSupport != null)
            {
                CustomFields = new CustomFieldContainer(SharedObjectTypeEnum.ObjectType.Database, Id, customFieldsSupport);
                CustomFields.RetrieveCustomFields(documentation);
            }
        }

        /// <summary>
        /// A row for a documentation with the current user's own connection settings (personal
        /// profile). With <paramref name="withConnectionSettings"/> the settings of the connection
        /// (host, login, filter ...) are taken from the profile too, otherwise only the
        /// documentation's import options.
        /// </summary>
        public DatabaseRow(PersonalSettingsObject settings, bool withConnectionSettings = true)
            : this(SharedDatabaseTypeEnum.StringToType(settings?.Type))
        {
            if (settings == null)
            {
                return;
            }
            Id = settings.DatabaseId;
            Name = settings.Name;
            Title = settings.Title;
            Description = settings.Description;
            DatabaseClass = SharedDatabaseClassEnum.StringToType(settings.Class);
            DbmsVersion = settings.DbmsVersion;
            Perspective = settings.Perspective;
            AppendOnlyImport = settings.AppendOnlyImport;
            ImportAutomaticLineage = settings.ImportAutomaticLineage;
            ImportBasicStatistics = settings.ImportBasicStatistics;
            ImportCopyHistory = settings.ImportCopyHistory;
            ImportReportsUsage = settings.ImportReportsUsage;
            IsCustomConnector = settings.IsCustomConnector;
            CustomConnectorFilePath = settings.CustomConnectorFilePath;
            CustomConnectorId = settings.CustomConnectorId;
            ParseSQL = settings.ParseSQL;
            SSHConnectionDetailsJson = settings.SSHConnectionDetailsJson;
            if (!withConnectionSettings)
            {
                return;
            }
            Host = settings.Host;
            Port = settings.Port;
            User = settings.User;
            Password = settings.Password;
            WindowsAutentication = settings.WindowsAuthentication ?? false;
            SelectedAuthenticationType = AuthenticationType.StringToType(settings.ConnectionType);
            ServiceName = settings.ServiceName;
            SSLType = settings.SslType;
            OracleSid = settings.OracleSid;
            MultiHost = settings.Multihost;
            MongoDBAuthenticationDatabase = settings.AuthenticationDatabase;
            MongoDBReplicaSet = settings.ReplicaSet;
            ConnectionRole = settings.ConnectionRole;
            HasMultipleSchemas = settings.MultipleSchemas;
            UseDifferentSchema = settings.DifferentSchema;
            DefaultSchema = settings.DefaultSchema;
            if (!string.IsNullOrEmpty(settings.SshConnectionDetails))
            {
                SSHConnectionDetailsJson = settings.SshConnectionDetails;
            }
            Filter.SetRulesFromXml(settings.Filter);
            Param1 = settings.Param1;
            Param2 = settings.Param2;
            Param3 = settings.Param3;
            Param4 = settings.Param4;
            Param5 = settings.Param5;
            Param6 = settings.Param6;
            Param7 = settings.Param7;
            Param8 = settings.Param8;
            Param9 = settings.Param9;
            Param10 = settings.Param10;
        }

        public ConnectionTypeEnum.ConnectionType ConnectionType { get; set; }
        public string DocumentationGuid { get; set; }
        public SharedDatabaseClassEnum.DatabaseClass? DatabaseClass { get; set; }
        public bool IsCustomConnector { get; set; }

        /// <summary>
        /// The name of the custom connector's file, without folder and extension.
        /// </summary>
        public string CustomConnectorName => string.IsNullOrEmpty(CustomConnectorFilePath) ? null : System.IO.Path.GetFileNameWithoutExtension(CustomConnectorFilePath);

        public bool ForceFullReimport { get; set; }
        public bool? ImportAutomaticLineage { get; set; }
        public bool? ImportBasicStatistics { get; set; }
        public bool? ImportReportsUsage { get; set; }
        public bool? ImportCopyHistory { get; set; }

        /// <summary>
        /// The SQL dialect the documentation's scripts are parsed with.
        /// </summary>
        public string SqlDialect { get; set; }

        /// <summary>
        /// The schemas offered in the import's schema filter tree.
        /// </summary>
        public List<Brivitro.Import.Models.Synchronization.ImportSchema> ImportSchemas { get; } = new List<Brivitro.Import.Models.Synchronization.ImportSchema>();

        /// <summary>
        /// The state of the last connection or import of the row.
        /// </summary>
        public Enums.SynchConnectStateEnum.SynchConnectStateType? ConnectAndSynchronizeState { get; set; }

        public SSHConnection SSHConnectionDetails { get; set; }

        /// <summary>
        /// The tunnel opened for the connection; one is made when the SSH settings ask for it.
        /// </summary>
        public ISSHConnectionObject SSHConnectionObject { get; set; }

        /// <summary>
        /// The SSH settings as stored with the documentation (JSON); empty text clears them.
        /// </summary>
        public string SSHConnectionDetailsJson
        {
            get => SSHConnectionDetails == null ? null : Newtonsoft.Json.JsonConvert.SerializeObject(SSHConnectionDetails);
            set => SSHConnectionDetails = string.IsNullOrWhiteSpace(value) ? null : Newtonsoft.Json.JsonConvert.DeserializeObject<SSHConnection>(value);
        }

        /// <summary>
        /// Whether the schema is shown with object names: the documentation's own setting when it
        /// overrides the default (<paramref name="showSchemaOverride"/>), else the default
        /// (<paramref name="showSchema"/>), else <paramref name="defaultValue"/>.
        /// </summary>
        public static bool GetShowSchema(bool? showSchema, bool? showSchemaOverride, bool defaultValue = true)
        {
            return showSchemaOverride ?? showSchema ?? defaultValue;
        }

        /// <summary>
        /// Whether the schema is shown with object names of a documentation, from its settings.
        /// </summary>
        public static bool GetShowSchemaByDatabase(bool? databaseShowSchema, bool? databaseShowSchemaOverride)
        {
            return GetShowSchema(databaseShowSchema, databaseShowSchemaOverride);
        }

        /// <summary>
        /// The import filter as stored with the documentation; null when it is not to be saved.
        /// </summary>
        public string GetFilter(bool saveFilter)
        {
            return saveFilter ? Filter.GetRulesXml() : null;
        }

        /// <summary>
        /// Interactive sign-in (Azure AD integrated) needs a user at the screen.
        /// </summary>
        public bool IsUsingInteractiveAuthentication()
        {
            return SelectedAuthenticationType == AuthenticationTypeEnum.AzureADIntegrated;
        }

        /// <summary>
        /// Opens the SSH tunnel when the settings ask for one, then tests the connection with the
        /// support of the row's source type. On success the open connection is kept in
        /// <see cref="Connection"/>.
        /// </summary>
        public virtual ConnectionResult TryConnection(IExceptionHandler exceptionHandler, bool useOnlyRequiredFields = false)
        {
            if (!OpenSSHConnectionIfNeeded(out ConnectionResult failure))
            {
                return failure;
            }
            ConnectionResult result = ConnectionsSupportFactory.GetConnectionsSupport(Type).TryConnection(GetTryConnectionParameters(useOnlyRequiredFields, CancellationToken.None));
            KeepConnection(result);
            return result;
        }

        /// <summary>
        /// As <see cref="TryConnection(IExceptionHandler, bool)"/>; an action of the scheduler
        /// agent (<paramref name="isAgentAction"/>) has no user at the screen, so a row with
        /// interactive sign-in fails without trying.
        /// </summary>
        public ConnectionResult TryConnection(IExceptionHandler exceptionHandler, bool isAgentAction, bool useOnlyRequiredFields = false)
        {
            if (isAgentAction && IsUsingInteractiveAuthentication())
            {
                return new ConnectionResult(null, "Interactive sign-in cannot be used by the scheduler agent.", failedConnection: true);
            }
            return TryConnection(exceptionHandler, useOnlyRequiredFields);
        }

        public async Task<ConnectionResult> TryConnectionAsync(IExceptionHandler exceptionHandler, CancellationToken cancellationToken, bool useOnlyRequiredFields = false)
        {
            if (!OpenSSHConnectionIfNeeded(out ConnectionResult failure))
            {
                return failure;
            }
            ConnectionResult result = await ConnectionsSupportFactory.GetConnectionsSupport(Type).TryConnectionAsync(GetTryConnectionParameters(useOnlyRequiredFields, cancellationToken));
            KeepConnection(result);
            return result;
        }

        /// <summary>
        /// Closes the open connection, if any, with the support of the row's source type.
        /// </summary>
        public void CloseConnection()
        {
            if (Connection != null)
            {
                ConnectionsSupportFactory.GetConnectionsSupport(Type).CloseConnection(Connection);
                Connection = null;
            }
        }

        public void CloseSSHConnection()
        {
            SSHConnectionObject?.CloseSSHConnection();
        }

        private bool OpenSSHConnectionIfNeeded(out ConnectionResult failure)
        {
            failure = null;
            if (SSHConnectionDetails?.UseSSH != true)
            {
                return true;
            }
            SSHConnectionObject ??= new App.Tools.SSH.SSHConnectionObject();
            if (!SSHConnectionObject.OpenSSHConnection(Host, SSHConnectionDetails))
            {
                failure = new ConnectionResult(null, App.Tools.SSH.SSHConnectionObject.CONNECTION_FAIL_MESSAGE, failedConnection: true);
                return false;
            }
            return true;
        }

        private TryConnectionParameters GetTryConnectionParameters(bool useOnlyRequiredFields, CancellationToken cancellationToken)
        {
            return new TryConnectionParameters
            {
                ConnectionStringBuilder = () => ConnectionString,
                Host = Host,
                Port = Port,
                User = User,
                Password = Password,
                DatabaseName = Name,
                Warehouse = ServiceName,
                SSLType = SSLType,
                Param1 = Param1,
                Param2 = Param2,
                Param3 = Param3,
                Param4 = Param4,
                Param5 = Param5,
                Param6 = Param6,
                Param7 = Param7,
                ImportReportsUsage = ImportReportsUsage,
                UseOnlyRequiredFields = useOnlyRequiredFields,
                Connection = Connection,
                CancellationToken = cancellationToken
            };
        }

        private void KeepConnection(ConnectionResult result)
        {
            if (result?.IsSuccess == true && result.Connection != null)
            {
                Connection = result.Connection;
            }
        }

        /// <summary>
        /// The row of a documentation as the repository stores it; its custom field values are
        /// kept when a custom fields support is given.
        /// </summary>
        public DatabaseRow(Brivitro.Model.Data.Documentations.DocumentationObject documentation, Brivitro.DataProcessing.CustomFields.BaseCustomFieldsSupport customFieldsSupport)
            : this(SharedDatabaseTypeEnum.StringToType(documentation?.Type))
        {
            if (documentation == null)
            {
                return;
            }

            Id = documentation.DatabaseId;
            Name = documentation.Name;
            Title = documentation.Title;
            Host = documentation.Host;
            DefaultSchema = documentation.DefaultSchema;
            if (customFieldsSupport != null)
            {
                CustomFields = new Brivitro.DataProcessing.CustomFields.CustomFieldContainer(customFieldsSupport);
                CustomFields.RetrieveCustomFields(documentation);
            }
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

        /// <summary>
        /// The password as the repository and commands files keep it, encrypted; it reads and
        /// writes Password, so the two forms always agree.
        /// </summary>
        public string PasswordEncrypted
        {
            get => string.IsNullOrEmpty(Password) ? Password : new Brivitro.Settings.Cryptography.SimpleAES().EncryptToString(Password);
            set => Password = string.IsNullOrEmpty(value) ? value : new Brivitro.Settings.Cryptography.SimpleAES().DecryptString(value);
        }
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
                IdentifierName = InstanceIdentifier == InstanceIdentifierEnum.InstanceIdentifier.SID ? OracleSid : ServiceName,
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
