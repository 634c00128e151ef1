namespace Brivitro.Model.Data.Interfaces
{
    /// <summary>
    /// An object shown by its name.
    /// </summary>
    public interface IName
    {
        string Name { get; }
    }
}
