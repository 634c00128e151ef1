using Brivitro.Shared.Enums;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Tables.Tables
{
    public class TableObject : IInitializable, Brivitro.Model.Data.Common.Interfaces.ICustomFieldsDataAccess
    {
        public System.Collections.Generic.Dictionary<string, Brivitro.Model.Data.CustomFields.CustomFieldWithValue> CustomFields { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public string Schema { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Object type code (SharedObjectTypeEnum.TypeToString).
        /// </summary>
        public string ObjectType { get; set; }
        public string Subtype { get; set; }
        public string Location { get; set; }
        public string Language { get; set; }
        public string ExternalId { get; set; }
        public SharedObjectTypeEnum.ObjectType? ObjectTypeEnum => SharedObjectTypeEnum.StringToType(ObjectType);

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
