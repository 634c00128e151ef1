/*
 * Menu tree item for a program model. Its export labels come from the export support registered
 * for ObjectType.Program.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class Program : Base.ProcedureLikeMenuTreeItem
    {
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Program;

        public Program(DataRepository.Models.IProgram model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
