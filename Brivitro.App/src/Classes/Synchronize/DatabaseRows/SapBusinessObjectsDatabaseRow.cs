/*
 * A SAP BusinessObjects connection row built from the type alone. The constructor then sets the
 * name, host, credentials, title, id and filter, marks the row valid, and leaves the schema choice
 * unset.
 */
using Brivitro.DataProcessing.Classes;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Classes.Synchronize.DatabaseRows
{
    internal class SapBusinessObjectsDatabaseRow : DatabaseRow
    {
        public SapBusinessObjectsDatabaseRow(SharedDatabaseTypeEnum.DatabaseType? databaseType,
            string name, string host, string userName, string password,
            string documentationTitle, int? Id, string filter)
            : base(databaseType)
        {
            this.IsValidDatabase = true;
            UseDifferentSchema = null;
            Name = name;
            Host = host;
            User = userName;
            Password = password;
            Title = documentationTitle;
            this.Id = Id;
            // The filter arrives as XML text and is turned into rules on the base row's Filter
            // object.
            Filter.SetRulesFromXml(filter);
        }
    }
}
