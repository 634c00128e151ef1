namespace Brivitro.Model.Data.Common.Interfaces.DragDrop
{
    public interface IDraggableDomain
    {
    }
}
