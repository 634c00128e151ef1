/*
 * Menu-tree node for report-like objects that takes its export labels from the export support for
 * its object type and lists its columns' flattened, distinct display names.
 */
using Brivitro.App.DataRepository.Models.Base;
using Brivitro.App.Helpers.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Base
{
    internal abstract class ReportLikeMenuTreeItem : BaseMenuTreeItem
    {
        internal override string TypeExportFileLabel => TypeStringForExport;

        internal override string TypeStringForExport => ObjectTypeHelper.GetExportSupport(ObjectType).ExportTypeLabel;

        /// <summary>
        /// Yields null if the model is not an IReportLikeObject, and names that recur under
        /// different paths are listed once.
        /// </summary>
        public override IEnumerable<string> ColumnNames => (model as IReportLikeObject)?.Columns
                    .FlattenColumns()
                    .Select(x => x.DisplayNameWithoutPath)
                    .Distinct();

        public ReportLikeMenuTreeItem(IReportLikeObject model, IMenuTreeItem parent) : base(model, parent) { }
    }
}
