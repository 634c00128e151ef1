using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Erd
{
    /// <summary>
    /// One row of an area's diagram: a node with its table and documentation, repeated once per
    /// relation of the table (FkTableId, PkTableId and RelationStatus differ between the rows).
    /// </summary>
    public class ErdNodeObject : IInitializable
    {
        public int NodeId { get; set; }
        public int AreaId { get; set; }
        public int TableId { get; set; }
        public string Name { get; set; }
        public string Schema { get; set; }
        public string Title { get; set; }
        public string Status { get; set; }
        public string Source { get; set; }
        public string Subtype { get; set; }
        /// <summary>
        /// Object type code of the table (SharedObjectTypeEnum.TypeToString).
        /// </summary>
        public string ObjectType { get; set; }
        public SharedObjectTypeEnum.ObjectType ObjectTypeEnum => SharedObjectTypeEnum.StringToType(ObjectType) ?? SharedObjectTypeEnum.ObjectType.Table;
        public int? PosX { get; set; }
        public int? PosY { get; set; }
        public int? Width { get; set; }
        public string Color { get; set; }
        public bool IsInArea { get; set; }
        public int? DatabaseId { get; set; }
        public string DatabaseName { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseClass { get; set; }
        public bool? DatabaseMultipleSchemas { get; set; }
        public bool? DatabaseShowSchema { get; set; }
        public bool? DatabaseShowSchemaOverride { get; set; }
        public int? FkTableId { get; set; }
        public int? PkTableId { get; set; }
        public string RelationStatus { get; set; }

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
