using Brivitro.Shared.Enums;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Common.Objects
{
    public class LinkedObject : IInitializable
    {
        public int ParentId { get; set; }
        public int LinkedObjectId { get; set; }
        public string LinkedObjectType { get; set; }
        public SharedObjectTypeEnum.ObjectType? LinkedObjectTypeEnum { get; set; }
        public bool IsImportant { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
        public string ParentObjectType { get; set; }
    }
}
