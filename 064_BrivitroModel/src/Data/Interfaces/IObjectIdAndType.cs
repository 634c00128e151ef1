namespace Brivitro.Model.Data.Interfaces
{
    public interface IObjectIdAndType
    {
        int ObjectId { get; set; }
        string ObjectType { get; set; }
    }
}
