/*
 * Exports a menu-tree destination item through the table-like base class and adds no members.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects
{
    class Destination : Objects.Base.TableLikeObject
    {
        public Destination(MenuTree.Destination menuTreeItem) : base(menuTreeItem)
        { }
    }
}
