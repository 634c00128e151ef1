/*
 * Menu-tree item that wraps an IEtlProgram model. It reports the ETLProgram object type and passes
 * the model and parent to the procedure-like base constructor, adding nothing else.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Base;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class EtlProgram : ProcedureLikeMenuTreeItem
    {
        internal override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.ETLProgram;

        public EtlProgram(IEtlProgram model, IMenuTreeItem parent) : base(model, parent)
        {

        }
    }
}
