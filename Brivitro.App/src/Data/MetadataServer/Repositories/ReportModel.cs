using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    /// <summary>
    /// A report-like object added by hand (or from an imported file) to a documentation, as
    /// IReportDB.InsertManualReport stores it. ReportId is set when the report already exists.
    /// </summary>
    public class ReportModel
    {
        public int? ReportId { get; set; }

        public int DatabaseId { get; set; }

        public string Schema { get; set; }

        public string Name { get; set; }

        public string Title { get; set; }

        public SharedObjectTypeEnum.ObjectType ObjectType { get; set; }

        public SharedObjectSubtypeEnum.ObjectSubtype? Subtype { get; set; }

        /// <summary>
        /// The subtype's stored code; the kind's own code when the report has no subtype.
        /// </summary>
        public string SubtypeString => SharedObjectSubtypeEnum.TypeToString(ObjectType, Subtype);

        public string ExternalId { get; set; }

        public string Location { get; set; }

        public string Url { get; set; }

        public string EmbedUrl { get; set; }

        public string Definition { get; set; }

        /// <summary>
        /// Who created the report; null is stored as created by the user.
        /// </summary>
        public UserTypeEnum.UserType? Source { get; set; }
    }
}
