namespace Brivitro.Model.Data.Dependencies
{
    /// <summary>
    /// An object that can be dragged onto the dependencies view.
    /// </summary>
    public interface IDependencyDraggable
    {
    }
}
