/*
 * Exports a menu-tree dimension item through the table-like base class and adds no members.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects
{
    class Dimension : Objects.Base.TableLikeObject
    {
        public Dimension(MenuTree.Dimension menuTreeItem) : base(menuTreeItem)
        { }
    }
}
