/*
 * Describes a user's full set of permission flags as nullable integers, with default-implemented
 * properties that turn selected flags into booleans for every implementer.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Interfaces
{
    public interface IPermissionsFull
    {
        int UserId { get; set; }
        int? CommunityEdit { get; set; }
        int? CommunityView { get; set; }
        int? DocumentationEdit { get; set; }
        int? DocumentationView { get; set; }
        int? ProfilingViewData { get; set; }
        int? ProfilingViewDistribution { get; set; }
        int? SchemaChangesView { get; set; }
        int? ScriptsView { get; set; }
        int? SourceConnectionView { get; set; }
        int? WebAccess { get; set; }
        int? AiDescriptionGenerate { get; set; }
        int? Admin { get; set; }
        int? HistoryView { get; set; }
        int? Badge { get; set; }
        int? ManageExternalQueries { get; set; }

        /// <summary>
        /// Each check is true only when the flag is exactly 1: GetValueOrDefault turns null into 0,
        /// so null, 0 and 2 all give false.
        /// </summary>
        public bool HasDocumentationEdit => DocumentationEdit.GetValueOrDefault() == 1;
        public bool HasDocumentationView => DocumentationView.GetValueOrDefault() == 1;
        public bool HasSourceConnectionView => SourceConnectionView.GetValueOrDefault() == 1;
        public bool HasScriptsView => ScriptsView.GetValueOrDefault() == 1;
        public bool HasManageExternalQueries => ManageExternalQueries.GetValueOrDefault() == 1;
        public bool IsAdmin => Admin.GetValueOrDefault() == 1;
    }
}
