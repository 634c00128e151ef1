using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    /// <summary>
    /// A table-like object added by hand (or from an imported file) to a documentation, as
    /// ITableDB.InsertManualTable stores it.
    /// </summary>
    public class TableModel
    {
        public int DatabaseId { get; set; }

        public string Schema { get; set; }

        public string Name { get; set; }

        public string Title { get; set; }

        public SharedObjectTypeEnum.ObjectType ObjectType { get; set; }

        public SharedObjectSubtypeEnum.ObjectSubtype? Subtype { get; set; }

        public string ExternalId { get; set; }

        public string Location { get; set; }

        public string Url { get; set; }

        public string EmbedUrl { get; set; }

        public string Definition { get; set; }

        public UserTypeEnum.UserType Source { get; set; } = UserTypeEnum.UserType.User;
    }
}
