namespace Brivitro.Model.Data.Common.Interfaces
{
    /// <summary>
    /// An object with a title.
    /// </summary>
    public interface ITitle
    {
        string Title { get; }
    }
}
