/*
 * Menu tree item for a SQL script model. Its export labels come from the export support registered
 * for ObjectType.SqlScript.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class SqlScript : Base.ProcedureLikeMenuTreeItem
    {
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.SqlScript;

        public SqlScript(ISqlScript model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
