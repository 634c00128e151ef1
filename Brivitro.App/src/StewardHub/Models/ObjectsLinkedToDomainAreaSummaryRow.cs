using Brivitro.Shared.Enums;

namespace Brivitro.App.StewardHub.Models;

/// <summary>
/// How many objects of one kind in one database a Steward Hub summary counts (objects linked to a
/// domain or area, tables without a primary key, ...).
/// </summary>
public class ObjectsLinkedToDomainAreaSummaryRow
{
    public ObjectsLinkedToDomainAreaSummaryRow(int count, string objectType, int databaseId)
    {
        Count = count;
        ObjectType = objectType;
        DatabaseId = databaseId;
    }

    public int Count { get; }
    /// <summary>The kind of the objects, as stored.</summary>
    public string ObjectType { get; }
    public int DatabaseId { get; }
    public SharedObjectTypeEnum.ObjectType? ObjectTypeEnum => SharedObjectTypeEnum.StringToType(ObjectType);
}
