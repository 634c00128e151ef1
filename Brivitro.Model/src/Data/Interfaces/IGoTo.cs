namespace Brivitro.Model.Data.Interfaces
{
    /// <summary>
    /// An object that can be opened in the navigation tree: its id and type, and the container
    /// (documentation, domain ...) it sits in.
    /// </summary>
    public interface IGoTo : IObjectIdAndType
    {
        int? ContainerId { get; }
        string ContainerClass { get; }
        string ObjectSubtype { get; }
        string ObjectSource { get; }
    }
}
