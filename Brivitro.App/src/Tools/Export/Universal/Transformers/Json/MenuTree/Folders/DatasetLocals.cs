/*
 * Folder subtype whose only member passes the parent to Folder.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders
{
    internal class DatasetLocals : Folder
    {
        public DatasetLocals(IMenuTreeItem parent) : base(parent)
        {
        }
    }
}
