/*
 * Builds the row for this source type from its connection settings, marking it valid and leaving
 * the schema options unset.
 */
using Brivitro.DataProcessing.Classes;
using Brivitro.Shared.Enums;
using System.Data.SqlClient;

namespace Brivitro.App.Classes.Synchronize
{
    public class SapAseDatabaseRow : DatabaseRow
    {
        public SapAseDatabaseRow(SharedDatabaseTypeEnum.DatabaseType? databaseType, string name, string title, string host, string user, string password,
           object port, int? id, string filter, string dbmsVersion, string charset)
            : base(databaseType)
        {
            IsValidDatabase = true;
            UseDifferentSchema = null;
            HasMultipleSchemas = null;

            Name = name;
            Title = title;
            Host = host;
            User = user;
            Password = password;
            // The port comes in as an object and is converted by PrepareValue.ToInt.
            Port = PrepareValue.ToInt(port);
            Id = id;
            Filter.SetRulesFromXml(filter);
            DbmsVersion = dbmsVersion;
            // The character set travels in Param1, which the base row passes to its connection
            // string and connection test.
            Param1 = charset;
        }
    }
}
