/*
 * Binds the DataLink object type to the base descriptor and keeps every base default.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class DataLinkObjectTypeSupport: BaseObjectTypeSupport
    {
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.DataLink;
    }
}
