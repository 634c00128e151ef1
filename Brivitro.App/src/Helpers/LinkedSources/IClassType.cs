namespace Brivitro.App.Helpers.LinkedSources
{
    /// <summary>
    /// A grid row that names a database type and class, from which its icon is drawn.
    /// </summary>
    public interface IClassType
    {
        string Type { get; }

        string Class { get; }
    }
}
