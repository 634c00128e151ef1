/*
 * Menu tree item for a dataset that sets its object type and lists its flattened column names; the
 * base class supplies the rest.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class Dataset : Base.BaseMenuTreeItem
    {
        internal override string TypeExportFileLabel => TypeStringForExport;

        /// <summary>
        /// Both the type string and the file label come from this lookup, so changing the export
        /// label also changes the file names.
        /// </summary>
        internal override string TypeStringForExport => Brivitro.App.Helpers.Enums.ObjectTypeHelper.GetExportSupport(ObjectType).ExportTypeLabel;

        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Dataset;

        /// <summary>
        /// Duplicate display names collapse to one; null for a model that is not a dataset.
        /// </summary>
        public override IEnumerable<string> ColumnNames => (model as IDataset)?.Columns?.FlattenColumns().Select(x => x.DisplayNameWithoutPath).Distinct();

        public Dataset(IDataset model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
