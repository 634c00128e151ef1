/*
 * A Redshift connection row set up property by property after a type-only base constructor, in the
 * same way as the PostgreSQL row. Param1 holds the trust-server-certificate flag and Param2 holds
 * the certificate password.
 */
using Brivitro.DataProcessing.Classes;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Import.Tools.SSL;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Classes.Synchronize.DatabaseRows
{
    internal class RedshiftDatabaseRow : DatabaseRow
    {
        public RedshiftDatabaseRow(SharedDatabaseTypeEnum.DatabaseType? databaseType,
            string name, string title, string host, string user, string password, object port,
            int? id, string filter, string dbmsVersion, string sslType, bool trustServerCertificate, SSLSettings sslSettings = null)
            : base(databaseType)
        {
            this.IsValidDatabase = true;
            UseDifferentSchema = null;
            HasMultipleSchemas = null;
            Name = name;
            Title = title;
            Host = host;
            User = user;
            Password = password;
            Port = PrepareValue.ToInt(port);
            Id = id;
            Filter.SetRulesFromXml(filter);
            DbmsVersion = dbmsVersion;
            SSLType = sslType;
            // bool.ToString gives "True" or "False", so anything reading Param1 sees those exact
            // forms.
            Param1 = trustServerCertificate.ToString();
            // sslSettings is optional; a null value becomes a default instance so CertPassword can
            // be read on the next line.
            SSLSettings = sslSettings ?? new SSLSettings();
            Param2 = SSLSettings.CertPassword;
        }
    }
}
