/*
 * Maps the Repository object type onto BaseObjectTypeSupport, changing only its enum value and
 * marking opening in web as supported.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class RepositoryObjectTypeSupport : BaseObjectTypeSupport
    {
        public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Repository;
        public override bool IsOpenInWebSupported => true;
    }
}
