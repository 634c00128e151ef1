using System.Collections.Generic;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    /// <summary>
    /// A folder of the exported menu tree. Its creator sets what it shows and holds, and its place
    /// among its siblings (<see cref="Order"/>).
    /// </summary>
    internal abstract class Folder : IMenuTreeItem, IMenuTreeFolder
    {
        public IMenuTreeItem Parent { get; }

        public string Id { get; set; }

        public string ObjectId { get; set; }

        public string MenuType { get; set; }

        public string MenuSubtype { get; set; }

        public bool IsUserDefined { get; set; }

        public string MenuName { get; set; }

        public IEnumerable<string> ColumnNames { get; set; }

        public IEnumerable<IMenuTreeItem> MenuChildren { get; set; }

        public int Order { get; set; }

        protected Folder(IMenuTreeItem parent)
        {
            Parent = parent;
        }
    }
}
