/*
 * Folder subtype; the constructor only forwards its parent to Folder.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders
{
    class DataChangeTrackings : Folder
    {
        public DataChangeTrackings(IMenuTreeItem parent) : base(parent)
        {
        }
    }
}
