using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Tools.Export
{
    /// <summary>
    /// Parts left out of an export, each given as the type of the owning object and the type of the
    /// part (for example a table's column type definitions).
    /// </summary>
    public class ExcludedObjects
    {
        private readonly HashSet<(SharedObjectTypeEnum.ObjectType Owner, SharedObjectTypeEnum.ObjectType Part)> excluded;

        public ExcludedObjects(IEnumerable<(SharedObjectTypeEnum.ObjectType Owner, SharedObjectTypeEnum.ObjectType Part)> excluded = null)
        {
            this.excluded = new HashSet<(SharedObjectTypeEnum.ObjectType, SharedObjectTypeEnum.ObjectType)>(
                excluded ?? Enumerable.Empty<(SharedObjectTypeEnum.ObjectType, SharedObjectTypeEnum.ObjectType)>());
        }

        /// <summary>
        /// Whether parts of the given type are left out of objects of the given owner type.
        /// </summary>
        public bool IsExcluded(SharedObjectTypeEnum.ObjectType ownerType, SharedObjectTypeEnum.ObjectType partType)
        {
            return excluded.Contains((ownerType, partType));
        }
    }
}
