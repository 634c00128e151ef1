/*
 * Wraps one repository model object as a leaf of the export menu tree. Subclasses give the object
 * type, the label used in identifiers and the export type string. The parent passed in sets the Id
 * and MenuType prefixes and, for a Documentation parent, whether MenuName shows the schema.
 * MenuChildren is null, so these items have no children.
 */
using System.Collections.Generic;
using Brivitro.App.DataRepository.Naming;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.DataRepository.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Base
{
    internal abstract class BaseMenuTreeItem : IMenuTreeItem
    {
        internal IBaseObject model;
        internal abstract SharedObjectTypeEnum.ObjectType ObjectType { get; }
        internal abstract string TypeExportFileLabel { get; }
        internal abstract string TypeStringForExport { get; }
        public IMenuTreeItem Parent { get; private set; }
        /// <summary>
        /// An Area or Domain parent prefixes its own Id. For example, parent "p1", label "x" and
        /// model Id 7 give "p1x7"; any other parent gives "x7", which is also what ObjectId
        /// returns.
        /// </summary>
        public string Id => Parent is Area || Parent is Domain ? $"{Parent.Id}{TypeExportFileLabel}{model.Id}" : $"{TypeExportFileLabel}{model.Id}";
        public string ObjectId => $"{TypeExportFileLabel}{model.Id}";
        public string MenuType => GetMenuType();
        public string MenuSubtype => SharedObjectSubtypeEnum.TypeToString(ObjectType, (SharedObjectSubtypeEnum.ObjectSubtype?)model.Subtype);
        public bool IsUserDefined => model.Source == UserTypeEnum.UserType.Custom;
        public string MenuName => NameBuilder
                .For(model)
                .Full()
                .Build(null, Parent is Documentation ? ((Documentation)Parent).Model.ShowSchemaEffective : true);
        public abstract IEnumerable<string> ColumnNames { get; }
        public IEnumerable<IMenuTreeItem> MenuChildren => null;

        public BaseMenuTreeItem(IBaseObject model, IMenuTreeItem parent)
        {
            this.model = model;
            Parent = parent;
        }
        /// <summary>
        /// Joins the Area or Domain parent's export type string to this item's export type string
        /// with an underscore.
        /// </summary>
        private string GetMenuType()
        {
            switch (Parent)
            {
                case Area area:
                    return area.TypeStringForExport + "_" + TypeStringForExport;
                case Domain domain:
                    return domain.TypeStringForExport + "_" + TypeStringForExport;
                default:
                    return TypeStringForExport;
            }
        }
    }
}
