/*
 * Folder subtype that forwards its parent to Folder and nothing more.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders
{
    internal class SqlScripts : Folder
    {
        public SqlScripts(IMenuTreeItem parent) : base(parent)
        {
        }
    }
}
