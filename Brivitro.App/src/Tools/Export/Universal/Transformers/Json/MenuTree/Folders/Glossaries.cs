/*
 * Folder subtype that Repository builds for glossary models, with Order 2.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders
{
    internal class Glossaries : Folder
    {
        public Glossaries(IMenuTreeItem parent) : base(parent)
        {
        }
    }
}
