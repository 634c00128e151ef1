/*
 * Folder subtype that adds nothing but passes its parent to Folder.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders
{
    internal class EtlPrograms : Folder
    {
        public EtlPrograms(IMenuTreeItem parent) : base(parent)
        {
        }
    }
}
