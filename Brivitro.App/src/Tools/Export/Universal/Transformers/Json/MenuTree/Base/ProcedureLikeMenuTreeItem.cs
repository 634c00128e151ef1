/*
 * Abstract base for menu tree items built from procedure-like models. Both export type strings
 * come from the export support that the helper returns for the subclass's ObjectType, so a
 * subclass only has to supply ObjectType.
 */
using System.Collections.Generic;
using Brivitro.App.DataRepository.Models.Base;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Base
{
    internal abstract class ProcedureLikeMenuTreeItem : BaseMenuTreeItem
    {
        /// <summary>
        /// The file label and the type string are the same value, and the helper is asked again on
        /// every access.
        /// </summary>
        internal override string TypeExportFileLabel => TypeStringForExport;
        internal override string TypeStringForExport => Brivitro.App.Helpers.Enums.ObjectTypeHelper.GetExportSupport(ObjectType).ExportTypeLabel;
        /// <summary>
        /// These items never export column names; callers get null, not an empty sequence.
        /// </summary>
        public override IEnumerable<string> ColumnNames => null;

        public ProcedureLikeMenuTreeItem(IProcedureLikeObject model, IMenuTreeItem parent) : base(model, parent)
        {

        }
    }
}
