/*
 * Menu tree item for a view model. It uses fixed export strings and lists the distinct path-free
 * names of the view's flattened columns.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal class View : Base.BaseMenuTreeItem
    {
        /// <summary>
        /// "v" becomes the export file label and "view" the exported type string.
        /// </summary>
        public const string EXPORT_TYPE_LABEL = "v";
        public const string EXPORT_TYPE_STRING = "view";
        internal override string TypeExportFileLabel => EXPORT_TYPE_LABEL;
        internal override string TypeStringForExport => EXPORT_TYPE_STRING;
        internal override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.View;

        /// <summary>
        /// Nested columns are flattened before names are taken, and Distinct keeps one entry per
        /// repeated path-free name. The result is null when the model is not an IView.
        /// </summary>
        public override IEnumerable<string> ColumnNames => (model as IView)?.Columns.FlattenColumns().Select(x => x.DisplayNameWithoutPath).Distinct();

        public View(IView model, IMenuTreeItem parent) : base(model, parent)
        {
        }
    }
}
