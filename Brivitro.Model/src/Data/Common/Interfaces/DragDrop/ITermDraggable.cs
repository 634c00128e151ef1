namespace Brivitro.Model.Data.Common.Interfaces.DragDrop
{
    public interface ITermDraggable
    {
        int Id { get; }
        /// <summary>The object's type code, as stored.</summary>
        string ObjectType { get; }
        string NameWithSchema { get; }
        /// <summary>Title of the documentation the object belongs to.</summary>
        string DatabaseTitle { get; }
    }
}
