namespace Brivitro.Model.Data.Common.Interfaces
{
    /// <summary>
    /// An object with a description.
    /// </summary>
    public interface IDescription
    {
        string Description { get; }
    }
}
