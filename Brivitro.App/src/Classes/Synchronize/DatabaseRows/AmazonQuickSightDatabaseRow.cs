/*
 * Builds a connection row for an Amazon QuickSight source, storing the account credentials and
 * region in the generic DatabaseRow fields and marking the row valid.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.Classes.Synchronize.DatabaseRows
{
    public class AmazonQuickSightDatabaseRow : DatabaseRow
    {
        public AmazonQuickSightDatabaseRow(SharedDatabaseTypeEnum.DatabaseType? databaseType,
            string name, string host, string awsAccountId, string accessKeyId, string secretAccessKey, 
            string region,
            string documentationTitle, int? Id, string filter)
            : base(databaseType: databaseType)
        {
            this.IsValidDatabase = true;
            this.UseDifferentSchema = null;

            this.Host = host;
            this.Name = name;
            // The generic fields hold QuickSight values: User is the account id, Password the
            // secret access key, Param1 the access key id and Param2 the region.
            this.User = awsAccountId;
            this.Password = secretAccessKey;
            this.Param1 = accessKeyId;
            this.Param2 = region;
            this.Title = documentationTitle;
            this.Id = Id;
            // Filter rules are parsed from the filter XML string.
            Filter.SetRulesFromXml(filter);
        }
    }
}
