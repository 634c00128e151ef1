using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.ObjectBrowser
{
    /// <summary>
    /// An object offered in the object browser, to be added to a diagram or a lineage.
    /// </summary>
    public class ObjectBrowserItem
    {
        public int Id { get; set; }

        public SharedObjectTypeEnum.ObjectType ObjectType { get; set; }

        public SharedObjectSubtypeEnum.ObjectSubtype? Subtype { get; set; }

        public string Schema { get; set; }

        public string Name { get; set; }

        public string Title { get; set; }

        public int? DatabaseId { get; set; }

        public string DatabaseTitle { get; set; }

        /// <summary>
        /// Set when the object is related to what is selected, so the browser lists it first.
        /// </summary>
        public bool IsSuggested { get; set; }

        /// <summary>
        /// Whether the object belongs to the documentation the browser was opened in.
        /// </summary>
        public bool IsFromParentDatabase { get; private set; }

        /// <summary>
        /// The name with its schema, followed by the title when there is one.
        /// </summary>
        public virtual string DisplayName
        {
            get
            {
                var name = string.IsNullOrEmpty(Schema) ? Name : $"{Schema}.{Name}";
                return string.IsNullOrEmpty(Title) ? name : $"{name} ({Title})";
            }
        }

        public void SetParentDatabase(int? parentDatabaseId)
        {
            IsFromParentDatabase = parentDatabaseId.HasValue && DatabaseId == parentDatabaseId;
        }
    }
}
