/*
 * Abstract Folder base for BusinessDomains and DataDomains; it only forwards the parent.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Folders
{
    internal abstract class Domains : Folder
    {
        public Domains(IMenuTreeItem parent) : base(parent) { }
    }
}
