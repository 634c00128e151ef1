/*
 * Menu tree item for a SQL query model. It uses fixed export strings and takes its column names
 * from the query's flattened column list.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class SqlQuery : Base.BaseMenuTreeItem
    {
        /// <summary>
        /// "q" is the file label and "sql_query" the type string written to the export.
        /// </summary>
        public const string EXPORT_TYPE_LABEL = "q";
        public const string EXPORT_TYPE_STRING = "sql_query";
        internal override string TypeExportFileLabel => EXPORT_TYPE_LABEL;
        internal override string TypeStringForExport => EXPORT_TYPE_STRING;
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.SqlQuery;

        /// <summary>
        /// The null-conditional yields null when the model is not an ISqlQuery. Otherwise nested
        /// columns are flattened and their path-free display names are deduplicated, so repeated
        /// names appear once.
        /// </summary>
        public override IEnumerable<string> ColumnNames => (model as ISqlQuery)?.Columns.FlattenColumns().Select(x => x.DisplayNameWithoutPath).Distinct();

        public SqlQuery(ISqlQuery model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
