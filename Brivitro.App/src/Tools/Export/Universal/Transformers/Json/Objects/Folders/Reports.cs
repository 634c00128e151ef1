/*
 * Exposes a reports folder as the base type-folder object unchanged; with no override, its item
 * list keeps the base JSON key.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Folders
{
    class Reports : TypeFolderBaseObject
    {
        public Reports(MenuTree.Folders.Reports menuTreeItem) : base(menuTreeItem)
        {
        }
    }
}
