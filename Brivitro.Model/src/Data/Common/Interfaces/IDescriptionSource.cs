namespace Brivitro.Model.Data.Common.Interfaces
{
    /// <summary>
    /// An object with the description read from its source.
    /// </summary>
    public interface IDescriptionSource
    {
        string DescriptionSource { get; }
    }
}
