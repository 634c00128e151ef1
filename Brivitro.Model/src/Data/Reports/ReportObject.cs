/*
 * Extends the base data object that has custom fields with three settable strings: an external
 * identifier, a URL and an embed URL.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Reports
{
    public class ReportObject : Brivitro.Model.Data.Common.Objects.ExtendedBaseDataObjectWithCustomFields, IInitializable
    {
        public string ExternalId { get; set; }
        public string Url { get; set; }
        public string EmbedUrl { get; set; }
    }
}
