/*
 * Folder subtype whose constructor just forwards its parent to Folder.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders
{
    class Programs : Folder
    {
        public Programs(IMenuTreeItem parent) : base(parent)
        {
        }
    }
}
