/*
 * Menu tree item for a table model. It uses fixed export strings and lists the distinct path-free
 * names of the table's flattened columns.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class Table : Base.BaseMenuTreeItem
    {
        /// <summary>
        /// "t" is the export file label and "table" the type string.
        /// </summary>
        public const string EXPORT_TYPE_LABEL = "t";
        public const string EXPORT_TYPE_STRING = "table";
        internal override string TypeExportFileLabel => EXPORT_TYPE_LABEL;
        internal override string TypeStringForExport => EXPORT_TYPE_STRING;
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Table;

        /// <summary>
        /// Columns are flattened, then names are taken without path and duplicates dropped; columns
        /// named "id" at two levels give one "id". The result is null if the model is not an
        /// ITable.
        /// </summary>
        public override IEnumerable<string> ColumnNames => (model as ITable)?.Columns.FlattenColumns().Select(x => x.DisplayNameWithoutPath).Distinct();

        public Table(ITable model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
