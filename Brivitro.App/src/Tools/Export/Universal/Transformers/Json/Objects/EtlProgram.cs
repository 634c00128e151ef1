/*
 * Exports a menu-tree ETL program item through the procedure-like base class and has no members of
 * its own.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects
{
    class EtlProgram : ProcedureLikeObject
    {
        public EtlProgram(MenuTree.EtlProgram menuTreeItem) : base(menuTreeItem)
        { }
    }
}
