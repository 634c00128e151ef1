/*
 * Builds the row for a source reached by host, API key and workspace. The key is kept in Password
 * and the workspace in ServiceName, so both pass through the base row's connection string and
 * connection test parameters.
 */
using Brivitro.DataProcessing.Classes;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Shared.Enums;
using System.Data.SqlClient;

namespace Brivitro.App.Classes.Synchronize
{
    public class CoalesceDatabaseRow : DatabaseRow
    {
        public CoalesceDatabaseRow(SharedDatabaseTypeEnum.DatabaseType? databaseType, string name, string host, string apiKey,
            string workspace, string documentationTitle, int? Id, string filter)
            : base(databaseType)
        {
            IsValidDatabase = true;
            UseDifferentSchema = null;
            Name = name;
            Host = host;
            Password = apiKey;
            ServiceName = workspace;
            Title = documentationTitle;
            this.Id = Id;
            Filter.SetRulesFromXml(filter);
        }
    }
}
