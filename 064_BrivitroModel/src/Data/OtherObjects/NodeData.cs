namespace Brivitro.Model.Data.OtherObjects
{
    public class NodeData
    {
    }
}
