/*
 * Builds the row for a source reached by host and API key. The key is stored in Password, so the
 * base row hands it to the connection string and the connection test as the password, and the
 * filter is restored from its stored XML.
 */
using Brivitro.DataProcessing.Classes;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Shared.Enums;
using System.Data.SqlClient;

namespace Brivitro.App.Classes.Synchronize
{
    public class DatabricksDatabaseRow : DatabaseRow
    {
        public DatabricksDatabaseRow(SharedDatabaseTypeEnum.DatabaseType? databaseType, string name, string host, string apiKey,
        string documentationTitle, int? Id, string filter)
            : base(databaseType)
        {
            IsValidDatabase = true;
            UseDifferentSchema = null;
            Name = name;
            Host = host;
            Password = apiKey;
            Title = documentationTitle;
            this.Id = Id;
            Filter.SetRulesFromXml(filter);
        }
    }
}
