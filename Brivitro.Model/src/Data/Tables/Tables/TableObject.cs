using Brivitro.Shared.Enums;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Tables.Tables
{
    public class TableObject : Brivitro.Model.Data.Common.Objects.ExtendedBaseDataObjectWithCustomFields, IInitializable, Brivitro.Model.Data.Common.Interfaces.ICustomFieldsDataAccess, Brivitro.Model.Data.Common.Interfaces.IDefinition, Brivitro.Model.Data.Common.Interfaces.IDataLineageTableObject
    {
        public string Language { get; set; }
        /// <summary>
        /// The description as plain text (Description holds it formatted).
        /// </summary>
        public string DescriptionPlain { get; set; }
        /// <summary>
        /// When the object was last changed at its source (for a file, its last write time).
        /// </summary>
        public System.DateTime? LastModificationDate { get; set; }
        public SharedObjectTypeEnum.ObjectType? ObjectTypeEnum => SharedObjectTypeEnum.StringToType(ObjectType);

        public string Definition { get; set; }

        /// <summary>
        /// The host of the documentation the object belongs to.
        /// </summary>
        public string Host { get; set; }

        /// <summary>
        /// The linked source the object is read through, when it has one.
        /// </summary>
        public int? LinkedSourceId { get; set; }

        public SharedDatabaseTypeEnum.DatabaseType? DatabaseTypeEnum => SharedDatabaseTypeEnum.StringToType(DatabaseType);

        int? Brivitro.Model.Data.Common.Interfaces.IDataLineageObjectRow.ObjectId => Id;
        int? Brivitro.Model.Data.Common.Interfaces.IDataLineageObjectRow.DatabaseId => DatabaseId;
        string Brivitro.Model.Data.Common.Interfaces.IDataLineageObjectRow.TypeAsString => ObjectType;
        string Brivitro.Model.Data.Common.Interfaces.IDataLineageObjectRow.SubtypeAsString => Subtype;
    }
}
