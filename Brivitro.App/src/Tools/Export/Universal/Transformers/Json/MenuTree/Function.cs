/*
 * Menu-tree item that wraps an IFunction model. Unlike the table-like and procedure-like items, it
 * derives straight from the common base and supplies its own export file label, export type string
 * and Function object type.
 */
using System.Collections.Generic;
using Brivitro.App.DataRepository.Models;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Base;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class Function : BaseMenuTreeItem
    {
        public const string EXPORT_TYPE_LABEL = "f";
        public const string EXPORT_TYPE_STRING = "function";

        internal override string TypeExportFileLabel => EXPORT_TYPE_LABEL;

        internal override string TypeStringForExport => EXPORT_TYPE_STRING;

        internal override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Function;

        /// <summary>
        /// Returns null rather than an empty sequence, so any caller that enumerates ColumnNames
        /// has to check for null first.
        /// </summary>
        public override IEnumerable<string> ColumnNames => null;

        public Function(IFunction model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
