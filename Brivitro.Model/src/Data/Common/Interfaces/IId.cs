namespace Brivitro.Model.Data.Common.Interfaces
{
    /// <summary>
    /// An object known by its repository id.
    /// </summary>
    public interface IId
    {
        int Id { get; }
    }
}
