using System.Collections.Concurrent;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport
{
    /// <summary>
    /// Gives the shared support of an object type; one instance per type, made on first use.
    /// </summary>
    public static class ObjectTypeSupportFactoryShared
    {
        private static readonly ConcurrentDictionary<SharedObjectTypeEnum.ObjectType, IObjectTypeSupportShared> supports =
            new ConcurrentDictionary<SharedObjectTypeEnum.ObjectType, IObjectTypeSupportShared>();

        public static IObjectTypeSupportShared GetObjectTypeSupportShared(SharedObjectTypeEnum.ObjectType objectType)
        {
            return supports.GetOrAdd(objectType, type => new ObjectTypeSupportShared(type));
        }
    }
}
