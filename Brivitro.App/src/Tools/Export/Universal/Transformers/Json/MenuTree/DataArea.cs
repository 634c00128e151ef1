/*
 * Menu tree item for an area of the data area class. It uses "data_area" as both its export type
 * string and its menu type.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class DataArea : Area
    {
        public const string EXPORT_TYPE_STRING = "data_area";

        public override string TypeStringForExport => EXPORT_TYPE_STRING;

        public override string MenuType => EXPORT_TYPE_STRING;

        public DataArea(IArea model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
