/*
 * Exports a SQL script menu-tree item; its JSON content comes entirely from ProcedureLikeObject.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects
{
    internal class SqlScript : ProcedureLikeObject
    {
        public SqlScript(MenuTree.SqlScript menuTreeItem) : base(menuTreeItem) { }
    }
}
