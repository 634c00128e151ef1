/*
 * Extends an object row read from synchronization data with a report's folder reference and two
 * URLs, and passes the shared fields and the custom field support on to the base row.
 */
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;

namespace Brivitro.Import.Models
{
    public class ReportObjectRow : ObjectRow
    {
        public string FolderExternalId { get; set; }
        public string Url { get; set; }
        public string EmbedUrl { get; set; }
        public ReportObjectRow(ObjectSynchronizationObject dataReader, int? databaseId, bool? multipleSchemasDatabase, SharedDatabaseTypeEnum.DatabaseType? databaseType, string externalId,
            string folderExternalId, string url, string embedUrl, BaseCustomFieldsSupport customFieldsSupport = null) : base(dataReader, databaseId, multipleSchemasDatabase, databaseType, customFieldsSupport)
        {
            // This runs after the base constructor, so if the base set ExternalId, the externalId
            // argument replaces it, even when that argument is null.
            this.ExternalId = externalId;
            this.FolderExternalId = folderExternalId;
            this.Url = url;
            this.EmbedUrl = embedUrl;
        }
    }
}
