/*
 * Menu tree item for a lookup model. It exports with fixed type strings instead of a helper lookup
 * and carries no column names.
 */
using System.Collections.Generic;
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class Lookup : Base.BaseMenuTreeItem
    {
        /// <summary>
        /// The short label is used as the export file label, and the longer string as the type
        /// string.
        /// </summary>
        public const string EXPORT_TYPE_LABEL = "l";
        public const string EXPORT_TYPE_STRING = "lookup";

        internal override string TypeExportFileLabel => EXPORT_TYPE_LABEL;
        internal override string TypeStringForExport => EXPORT_TYPE_STRING;
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Lookup;

        /// <summary>
        /// Lookups expose no columns, so this is null rather than empty.
        /// </summary>
        public override IEnumerable<string> ColumnNames => null;

        public Lookup(ILookup model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
