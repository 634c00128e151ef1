using Brivitro.Shared.Enums;

namespace Brivitro.DataProcessing.CustomFields
{
    /// <summary>
    /// Marks an object that holds a custom field container and an optional object type.
    /// </summary>
    public interface ISupportsCustomFields
    {
        CustomFieldContainer CustomFields { get; set; }
        SharedObjectTypeEnum.ObjectType? ObjectTypeValue { get; }
    }
}
