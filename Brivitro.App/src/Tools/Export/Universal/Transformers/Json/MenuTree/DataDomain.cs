/*
 * Menu tree item for an area of the data domain class. It uses "data_domain" as both its export
 * type string and its menu type.
 */
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class DataDomain : Domain
    {
        public const string EXPORT_TYPE_STRING = "data_domain";

        public override string TypeStringForExport => EXPORT_TYPE_STRING;

        public override string MenuType => EXPORT_TYPE_STRING;

        public DataDomain(IDomain model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
