using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Interfaces
{
    /// <summary>
    /// A documentation-like container in the menus (database, glossary, domain): its class and
    /// stored type, for its icon and for opening it.
    /// </summary>
    public interface IDocumentationMenuObject : IBaseMenuObject
    {
        SharedDatabaseClassEnum.DatabaseClass DatabaseClass { get; }
        /// <summary>The stored type code (the database type of a documentation, the class of a domain).</summary>
        string Type { get; }
    }
}
