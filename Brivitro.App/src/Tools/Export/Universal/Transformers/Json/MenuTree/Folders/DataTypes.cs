/*
 * Folder subtype that adds no members; it only forwards its parent.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders
{
    internal class DataTypes : Folder
    {
        public DataTypes(IMenuTreeItem parent) : base(parent)
        {
        }
    }
}
