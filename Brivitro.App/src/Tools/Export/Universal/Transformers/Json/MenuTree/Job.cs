/*
 * Menu tree item for a job model. Its export labels come from the export support registered for
 * ObjectType.Job.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class Job : Base.ProcedureLikeMenuTreeItem
    {
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Job;

        public Job(IJob model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
