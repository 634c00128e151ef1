/*
 * Read-only contract for a report change record, on top of ISCTChange. It exposes current and
 * Before values for schema, name, object type, subtype, definition, both external ids and both
 * URLs.
 */
using Brivitro.Repository.EntityFrameworkModel.Models.ChangesViews;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces.Changes
{
    public interface IReportsChanges : ISCTChange
    {
        /// <summary>
        /// ReportId is a non-nullable int, so an implementer always supplies a number; unlike
        /// IColumnsChanges.ReportId, it cannot be empty.
        /// </summary>
        int ReportId { get; }

        string BeforeSchema { get; }
        string Schema { get; }
        string BeforeName { get; }
        string Name { get; }
        string BeforeObjectType { get; }
        string ObjectType { get; }
        string BeforeSubtype { get; }
        string Subtype { get; }
        string BeforeDefinition { get; }
        string Definition { get; }

        string BeforeExternalId { get; }
        string ExternalId { get; }

        string BeforeFolderExternalId { get; }
        string FolderExternalId { get; }

        string BeforeUrl { get; }
        string Url { get; }

        string BeforeEmbedUrl { get; }
        string EmbedUrl { get; }
    }
}
