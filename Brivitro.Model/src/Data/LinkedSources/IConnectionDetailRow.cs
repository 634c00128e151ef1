namespace Brivitro.Model.Data.LinkedSources
{
    /// <summary>
    /// One property of a linked source's connection (for example Host = "db01").
    /// </summary>
    public interface IConnectionDetailRow
    {
        string Property { get; set; }
        string Value { get; set; }
    }
}
