namespace Brivitro.Model.Data.Interfaces
{
    /// <summary>
    /// An object with a name and the source it came from (a user type code, as stored).
    /// </summary>
    public interface INameSource : IName
    {
        string Source { get; }
    }
}
