using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Common.Objects
{
    public class RegularObjectForSummaryView : IInitializable
    {
        public int Id { get; set; }

        /// <summary>
        /// Id of the documentation the object belongs to.
        /// </summary>
        public int DatabaseId { get; set; }

        /// <summary>
        /// Object type code (SharedObjectTypeEnum.TypeToString).
        /// </summary>
        public string ObjectType { get; set; }

        /// <summary>
        /// The object's kind read from ObjectType; Unknown when it names no known kind.
        /// </summary>
        public string Name { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Class code of the object's container (SharedDatabaseClassEnum.TypeToString).
        /// </summary>
        public string DatabaseClass { get; set; }

        /// <summary>
        /// The container's class read from DatabaseClass; null when it names no known class.
        /// </summary>
        public Brivitro.Shared.Enums.SharedDatabaseClassEnum.DatabaseClass? DatabaseClassEnum => Brivitro.Shared.Enums.SharedDatabaseClassEnum.StringToType(DatabaseClass, true);

        public Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectTypeEnum => Brivitro.Shared.Enums.SharedObjectTypeEnum.StringToType(ObjectType) ?? Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Unknown;

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
