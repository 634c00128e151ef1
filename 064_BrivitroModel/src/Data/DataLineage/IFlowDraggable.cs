namespace Brivitro.Model.Data.DataLineage
{
    public interface IFlowDraggable
    {
    }
}
