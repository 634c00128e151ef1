/*
 * Exports a menu-tree form item through the table-like base and adds no members.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects
{
    class Form : Objects.Base.TableLikeObject
    {
        public Form(MenuTree.Form menuTreeItem) : base(menuTreeItem)
        { }
    }
}
