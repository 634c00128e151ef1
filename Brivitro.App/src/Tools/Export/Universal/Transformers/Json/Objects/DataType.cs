/*
 * Exports a menu-tree data type item through the table-like base and adds no members.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects
{
    class DataType : Objects.Base.TableLikeObject
    {
        public DataType(MenuTree.DataType menuTreeItem) : base(menuTreeItem)
        { }
    }
}
