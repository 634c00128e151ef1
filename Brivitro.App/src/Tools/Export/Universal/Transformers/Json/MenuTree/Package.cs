/*
 * Menu tree item for a package model. Its export labels come from the export support registered
 * for ObjectType.Package.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class Package : Base.ProcedureLikeMenuTreeItem
    {
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Package;

        public Package(IPackage model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
