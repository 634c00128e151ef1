/*
 * Folder subtype; its constructor only forwards its parent to Folder.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders
{
    internal class Jobs : Folder
    {
        public Jobs(IMenuTreeItem parent) : base(parent)
        {
        }
    }
}
