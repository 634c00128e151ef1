/*
 * A PostgreSQL connection row whose base constructor receives only the type. Every other property
 * is then set directly, the row is marked valid, and the schema options are left unset as null.
 */
using Brivitro.DataProcessing.Classes;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Import.Tools.SSL;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Classes.Synchronize.DatabaseRows
{
    internal class PostgresDatabaseRow : DatabaseRow
    {
        public PostgresDatabaseRow(SharedDatabaseTypeEnum.DatabaseType? databaseType,
            string name, string title, string host, string user, string password, object port,
            int? id, string filter, string dbmsVersion, string sslType, SSLSettings sslSettings)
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
            // The port arrives as an object of any form and is converted to an int by
            // PrepareValue.ToInt.
            Port = PrepareValue.ToInt(port);
            Id = id;
            Filter.SetRulesFromXml(filter);
            DbmsVersion = dbmsVersion;
            SSLType = sslType;
            // A null sslSettings is replaced by a default instance before CertPassword is read, so
            // the next line never reads through a null reference. Param1 then carries the
            // certificate password.
            SSLSettings = sslSettings ?? new SSLSettings();
            Param1 = SSLSettings.CertPassword;
        }
    }
}
