/*
 * Menu tree item for a structure model. It uses fixed export strings and lists the distinct
 * path-free names of the structure's flattened columns.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class Structure : Base.BaseMenuTreeItem
    {
        /// <summary>
        /// "s" serves as the export file label and "structure" as the exported type string.
        /// </summary>
        public const string EXPORT_TYPE_LABEL = "s";
        public const string EXPORT_TYPE_STRING = "structure";
        internal override string TypeExportFileLabel => EXPORT_TYPE_LABEL;
        internal override string TypeStringForExport => EXPORT_TYPE_STRING;
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Structure;

        /// <summary>
        /// The name is taken without path, so nested fields with equal names collapse into one
        /// entry by Distinct. The result is null when the model is not an IStructure.
        /// </summary>
        public override IEnumerable<string> ColumnNames => (model as IStructure)?.Columns.FlattenColumns().Select(x => x.DisplayNameWithoutPath).Distinct();

        public Structure(IStructure model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
