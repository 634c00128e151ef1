/*
 * Menu tree item for a procedure model. It derives from BaseMenuTreeItem directly, not from
 * ProcedureLikeMenuTreeItem, so its labels are fixed constants rather than looked up by
 * ObjectType.
 */
using System.Collections.Generic;
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class Procedure : Base.BaseMenuTreeItem
    {
        /// <summary>
        /// "p" becomes the export file label and "procedure" the exported type string.
        /// </summary>
        public const string EXPORT_TYPE_LABEL = "p";
        public const string EXPORT_TYPE_STRING = "procedure";
        internal override string TypeExportFileLabel => EXPORT_TYPE_LABEL;
        internal override string TypeStringForExport => EXPORT_TYPE_STRING;
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Procedure;

        /// <summary>
        /// Procedures export no column names; this returns null.
        /// </summary>
        public override IEnumerable<string> ColumnNames => null;

        public Procedure(IProcedure model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
