/*
 * Exports a menu-tree area as a data area and relies entirely on Area.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects
{
    class DataArea : Area
    {
        public DataArea(MenuTree.Area menuTreeItem) : base(menuTreeItem)
        {}
    }
}
