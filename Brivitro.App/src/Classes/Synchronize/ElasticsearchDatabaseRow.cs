/*
 * Builds rows for three ways of reaching the source: host and port with an optional CA fingerprint
 * check, cloud id with user name and password, and cloud id with API key. Each constructor marks
 * the row valid, restores the filter from XML and stores the connection choices as text in Param1
 * to Param4. The base row passes these on to its connection string and connection test.
 */
using Brivitro.DataProcessing.Classes;
using Brivitro.Settings.Cryptography;
using Brivitro.Shared.Enums;
using System.Data.SqlClient;

namespace Brivitro.App.Classes.Synchronize
{
    public class ElasticsearchDatabaseRow : DatabaseRow
    {
        public ElasticsearchDatabaseRow(SharedDatabaseTypeEnum.DatabaseType? databaseType, string name, string title, string host, string user, string password,
            string port, bool isCAFingerprintChecked, string cAFingerprint, int? id, string filter, string dbmsVersion, 
            ElasticsearchConnectionType.ElasticsearchConnectionTypeEnum connectionType)
            : base(databaseType)
        {
            IsValidDatabase = true;
            UseDifferentSchema = null;

            Name = name;
            Title = title;
            Host = host;
            User = user;
            Password = password;
            Port = PrepareValue.ToInt(port);
            Id = id;
            Filter.SetRulesFromXml(filter);
            DbmsVersion = dbmsVersion;
            // Param1 holds the check flag as bool text ("True" or "False"). Param2 holds the
            // fingerprint encrypted with SimpleAES only when the check is on and a fingerprint was
            // given; otherwise it is an empty string, so an unchecked fingerprint is not kept.
            Param1 = isCAFingerprintChecked.ToString();
            Param2 = isCAFingerprintChecked && cAFingerprint != null ? new SimpleAES().EncryptToString(cAFingerprint) : string.Empty ;
            Param3 = ElasticsearchConnectionType.TypeToString(connectionType);
        }

        public ElasticsearchDatabaseRow(SharedDatabaseTypeEnum.DatabaseType? databaseType, string name, string title, string cloudId, string username, string password, 
            int? id, string filter, string dbmsVersion, 
            ElasticsearchConnectionType.ElasticsearchConnectionTypeEnum connectionType, ElasticsearchAuthenticationType.ElasticsearchAuthenticationTypeEnum authenticationType)
           : base(databaseType)
        {
            IsValidDatabase = true;
            UseDifferentSchema = null;

            // The cloud id takes the place of the host, and no port is set.
            Host = cloudId;
            Name = name;
            Title = title;
            User = username;
            Password = password;
            Id = id;
            Filter.SetRulesFromXml(filter);
            DbmsVersion = dbmsVersion;
            Param3 = ElasticsearchConnectionType.TypeToString(connectionType);
            Param4 = ElasticsearchAuthenticationType.TypeToString(authenticationType);
        }

        public ElasticsearchDatabaseRow(SharedDatabaseTypeEnum.DatabaseType? databaseType, string name, string title, string cloudId, string apiKey,
            int? id, string filter, string dbmsVersion, ElasticsearchConnectionType.ElasticsearchConnectionTypeEnum connectionType, ElasticsearchAuthenticationType.ElasticsearchAuthenticationTypeEnum authenticationType)
: base(databaseType)
        {
            IsValidDatabase = true;
            UseDifferentSchema = null;

            // With an API key, User stays unset and the key is stored in Password. Param4 records
            // the chosen authentication type.
            Host = cloudId;
            Name = name;
            Title = title;
            Password = apiKey;
            Id = id;
            Filter.SetRulesFromXml(filter);
            DbmsVersion = dbmsVersion;
            Param3 = ElasticsearchConnectionType.TypeToString(connectionType);
            Param4 = ElasticsearchAuthenticationType.TypeToString(authenticationType);
        }
    }
}
