using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Common.Interfaces.DragDrop
{
    /// <summary>
    /// A dragged domain; its class (business or data domain) decides where it may be dropped.
    /// </summary>
    public interface IDraggableDomain
    {
        SharedDatabaseClassEnum.DatabaseClass? Class { get; }
    }
}
