/*
 * Read-only identity of an object-level item: schema, name, and a nullable type and object id.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.DataLineage;

public interface IObjectLevelObject
{
    string Schema { get; }

    string Name { get; }

    System.Nullable<SharedObjectTypeEnum.ObjectType> Type { get; }

    System.Nullable<int> ObjectId { get; }
}
