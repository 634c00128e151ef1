/*
 * Table-like counterpart of the report node, with the same label lookup by object type and the
 * same column listing, but over an ITableLikeObject model.
 */
using Brivitro.App.DataRepository.Models.Base;
using Brivitro.App.Helpers.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Base
{
    internal abstract class TableLikeMenuTreeItem : BaseMenuTreeItem
    {
        internal override string TypeExportFileLabel => TypeStringForExport;

        internal override string TypeStringForExport => ObjectTypeHelper.GetExportSupport(ObjectType).ExportTypeLabel;

        /// <summary>
        /// Null when the model is not an ITableLikeObject, and a display name shared by columns on
        /// different paths appears once.
        /// </summary>
        public override IEnumerable<string> ColumnNames => (model as ITableLikeObject)?.Columns
                    .FlattenColumns()
                    .Select(x => x.DisplayNameWithoutPath)
                    .Distinct();


        public TableLikeMenuTreeItem(ITableLikeObject model, IMenuTreeItem parent) : base(model, parent) { }
    }
}
