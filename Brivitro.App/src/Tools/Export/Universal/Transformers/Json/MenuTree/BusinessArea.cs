/*
 * Menu tree item for an area of the business area class. It uses "business_area" as both its
 * export type string and its menu type.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class BusinessArea : Area
    {
        public const string EXPORT_TYPE_STRING = "business_area";

        public override string TypeStringForExport => EXPORT_TYPE_STRING;

        public override string MenuType => EXPORT_TYPE_STRING;

        public BusinessArea(IArea model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
