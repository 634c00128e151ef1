/*
 * Menu tree item for a report model. It exports the same fixed string as both file label and type
 * string, and it lists the report's column names.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class Report : Base.BaseMenuTreeItem
    {
        public const string EXPORT_TYPE_LABEL = "report";
        internal override string TypeExportFileLabel => EXPORT_TYPE_LABEL;
        internal override string TypeStringForExport => EXPORT_TYPE_LABEL;
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Report;

        /// <summary>
        /// The model is flattened to single columns and their display names without path are taken,
        /// with duplicates removed; two flattened columns both named "id" give one "id". The result
        /// is null if the model is not an IReport.
        /// </summary>
        public override IEnumerable<string> ColumnNames => (model as IReport)?.Columns.FlattenColumns().Select(x => x.DisplayNameWithoutPath).Distinct();

        public Report(IReport model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
