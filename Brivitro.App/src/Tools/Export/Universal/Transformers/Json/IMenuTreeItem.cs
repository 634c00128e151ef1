using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json
{
    /// <summary>
    /// An item of the exported menu tree: a repository, a folder or a documented object, with the
    /// items under it.
    /// </summary>
    public interface IMenuTreeItem
    {
        IMenuTreeItem Parent { get; }

        /// <summary>
        /// Unique in the tree; an object listed in two places has two ids.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// The same for every place the object is listed in.
        /// </summary>
        string ObjectId { get; }

        string MenuType { get; }

        string MenuSubtype { get; }

        bool IsUserDefined { get; }

        string MenuName { get; }

        IEnumerable<string> ColumnNames { get; }

        /// <summary>
        /// Null for an item that has no items under it.
        /// </summary>
        IEnumerable<IMenuTreeItem> MenuChildren { get; }
    }
}
