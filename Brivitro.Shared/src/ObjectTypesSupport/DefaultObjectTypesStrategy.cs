using System;
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport
{
    /// <summary>
    /// Holds the support object of each object type. The default fills every type with its shared
    /// support; a layer with richer support (the desktop) derives, passes false and registers its
    /// own.
    /// </summary>
    public class DefaultObjectTypesStrategy
    {
        public DefaultObjectTypesStrategy() : this(true)
        {
        }

        /// <summary>
        /// With initialize false no type is registered here, so a derived strategy can register its
        /// own after its fields are set.
        /// </summary>
        protected DefaultObjectTypesStrategy(bool initialize)
        {
            if (initialize)
            {
                InitializeObjectTypesSupport();
            }
        }

        public IDictionary<SharedObjectTypeEnum.ObjectType, IObjectTypeSupportShared> ObjectTypes { get; } =
            new Dictionary<SharedObjectTypeEnum.ObjectType, IObjectTypeSupportShared>();

        public virtual void InitializeObjectTypesSupport()
        {
            foreach (SharedObjectTypeEnum.ObjectType objectType in Enum.GetValues(typeof(SharedObjectTypeEnum.ObjectType)))
            {
                ObjectTypes[objectType] = ObjectTypeSupportFactoryShared.GetObjectTypeSupportShared(objectType);
            }
        }
    }
}
