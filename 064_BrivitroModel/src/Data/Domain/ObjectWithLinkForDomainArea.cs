using Brivitro.Shared.Enums;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Domain
{
    public class ObjectWithLinkForDomainArea : IInitializable
    {
        public int ObjectDocumentationId { get; set; }
        public string ObjectDocumentationClass { get; set; }
        public int? ObjectLinkId { get; set; }
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public SharedObjectTypeEnum.ObjectType? ObjectTypeEnum { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
