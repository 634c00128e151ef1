/*
 * Folder subtype; its constructor only passes the parent to Folder.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders
{
    internal class AppLists : Folder
    {
        public AppLists(IMenuTreeItem parent) : base(parent)
        {
        }
    }
}
