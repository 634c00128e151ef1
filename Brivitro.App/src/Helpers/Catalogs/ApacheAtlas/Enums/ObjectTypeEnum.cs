using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Enums;

/// <summary>
/// Catalog object kinds named as the catalog names them. Each member has the value of the local
/// object type it becomes, so a cast to SharedObjectTypeEnum.ObjectType gives that type.
/// </summary>
public static class ObjectTypeEnum
{
    public enum ObjectType
    {
        TABLE = (int)SharedObjectTypeEnum.ObjectType.Table,
        FOLDER = (int)SharedObjectTypeEnum.ObjectType.Folder,
        DATASET = (int)SharedObjectTypeEnum.ObjectType.Dataset,
        DATA_PACKAGE = (int)SharedObjectTypeEnum.ObjectType.Package
    }
}
