using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;

namespace Brivitro.App.StewardHub.Extensions;

/// <summary>
/// What the Steward Hub asks about an object type (e.g. whether it has unique keys).
/// </summary>
public static class ObjectTypeSupportHelper
{
    public static IObjectTypeSupportShared GetSharedSupport(SharedObjectTypeEnum.ObjectType objectType)
    {
        return ObjectTypeSupportFactoryShared.GetObjectTypeSupportShared(objectType);
    }
}
