using System;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Lookups
{
    /// <summary>
    /// A column linked (or linkable) to a lookup, with the table-like object and documentation it
    /// belongs to, as the lookup's linked-columns grids show it.
    /// </summary>
    public class LinkedColumnObject : IInitializable, IObjectLinkedToLookup
    {
        /// <summary>The lookup the column is linked to; null when it is not linked.</summary>
        public int? LookupId { get; set; }
        /// <summary>Id of the table-like object holding the column.</summary>
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public string ObjectSubtype { get; set; }
        public string ObjectSource { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectName { get; set; }
        public string ObjectTitle { get; set; }
        public int ObjectDocumentationId { get; set; }
        public string ObjectDocumentationTitle { get; set; }
        /// <summary>Database type and class of the documentation, stored codes.</summary>
        public string ObjectDocumentationType { get; set; }
        public string ObjectDocumentationClass { get; set; }
        /// <summary>Whether the object's schema is shown in its documentation's context.</summary>
        public bool ContextShowSchema { get; set; }
        /// <summary>Id of the column.</summary>
        public int? ElementId { get; set; }
        public string ElementType { get; set; }
        public string ElementSubtype { get; set; }
        public string ElementSource { get; set; }
        /// <summary>Name of the column (with its path for nested columns).</summary>
        public string LinkedElementName { get; set; }
        public DateTime? LastLookupSynchronizationDate { get; set; }
        /// <summary>How many of the lookup's values the column holds; null while unknown.</summary>
        public long? ValuesStatsCounter { get; set; }
        /// <summary>Marked for unlinking; the link is removed when the object is saved.</summary>
        public bool IsDeleted { get; set; }

        public SharedObjectTypeEnum.ObjectType? ObjectTypeEnum => SharedObjectTypeEnum.StringToType(ObjectType);
        public SharedObjectSubtypeEnum.ObjectSubtype ObjectSubtypeEnum => SharedObjectSubtypeEnum.StringToType(ObjectTypeEnum, ObjectSubtype);

        /// <summary>The column itself: its kind, subtype and source, for its icon.</summary>
        public SharedObjectTypeEnum.ObjectType CurrentType => SharedObjectTypeEnum.StringToType(ElementType) ?? SharedObjectTypeEnum.ObjectType.Column;
        public SharedObjectSubtypeEnum.ObjectSubtype CurrentSubtype => SharedObjectSubtypeEnum.StringToType(CurrentType, ElementSubtype);
        public UserTypeEnum.UserType? CurrentSource => UserTypeEnum.ObjectToType(ElementSource);

        /// <summary>"schema.table.column" (the schema when shown).</summary>
        public string FullName => (ContextShowSchema && !string.IsNullOrEmpty(ObjectSchema) ? ObjectSchema + "." : null)
            + ObjectName + "." + LinkedElementName;

        /// <summary>The full name with the documentation it comes from, e.g. "dbo.Orders.Status (Sales)".</summary>
        public string FullNameWithPathFormatted => string.IsNullOrEmpty(ObjectDocumentationTitle)
            ? FullName
            : FullName + " (" + ObjectDocumentationTitle + ")";

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
