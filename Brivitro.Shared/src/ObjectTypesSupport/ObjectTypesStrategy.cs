using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport
{
    /// <summary>
    /// The strategy the program uses; the default one until a layer sets its own.
    /// </summary>
    public static class ObjectTypesStrategy
    {
        public static DefaultObjectTypesStrategy Strategy { get; set; } = new DefaultObjectTypesStrategy();

        public static IDictionary<SharedObjectTypeEnum.ObjectType, IObjectTypeSupportShared> ObjectTypes => Strategy.ObjectTypes;
    }
}
