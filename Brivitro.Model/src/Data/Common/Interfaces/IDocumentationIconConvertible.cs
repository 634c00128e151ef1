namespace Brivitro.Model.Data.Common.Interfaces
{
    /// <summary>
    /// An object whose icon is the one of its documentation (database type and class).
    /// </summary>
    public interface IDocumentationIconConvertible
    {
        /// <summary>Database type code, as stored.</summary>
        string DatabaseType { get; }
        /// <summary>Database class code, as stored.</summary>
        string DatabaseClass { get; }
    }
}
