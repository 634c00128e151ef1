using Brivitro.Model.Data.Common.Interfaces;

namespace Brivitro.Model.Data.Common.Objects
{
    /// <summary>
    /// A documented object (table-like, procedure-like or report-like) as the repository stores
    /// it: its documentation, schema, name, title, description, where it comes from and when it
    /// was last imported, with its custom field values.
    /// </summary>
    public class ExtendedBaseDataObjectWithCustomFields : BaseDataObjectFromDatabaseWithCustomFields, ITitle, IDescription, IExtendedBaseDataObjectWithCustomFields
    {
        public string Location { get; set; }
        /// <summary>
        /// Subtype code (SharedObjectSubtypeEnum).
        /// </summary>
        public string Subtype { get; set; }

        /// <summary>
        /// The object's kind read from ObjectType; null when it names no known kind.
        /// </summary>
        public Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType? ObjectTypeEnum => Brivitro.Shared.Enums.SharedObjectTypeEnum.StringToType(ObjectType);

        /// <summary>
        /// The object's subtype read from Subtype for its kind.
        /// </summary>
        public Brivitro.Shared.Enums.SharedObjectSubtypeEnum.ObjectSubtype ObjectSubtype => Brivitro.Shared.Enums.SharedObjectSubtypeEnum.StringToType(ObjectTypeEnum, Subtype);

        /// <summary>
        /// The name with its schema in front when it has one, e.g. "dbo.Customers".
        /// </summary>
        public string NameWithSchema => string.IsNullOrEmpty(Schema) ? Name : Schema + "." + Name;
    }
}
