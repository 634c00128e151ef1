/*
 * Folder subtype with just a constructor that passes the parent along.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders
{
    internal class Tables : Folder
    {
        public Tables(IMenuTreeItem parent) : base(parent)
        {
        }
    }
}
