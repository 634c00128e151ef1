/*
 * Wraps a domain model as one node of the exported JSON menu tree, deriving its identifiers,
 * subtype and display name from the model when they are read. Its only children are the model's
 * areas, which DataConverter.ToMenuTree converts with this node passed as their parent.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal abstract class Domain : ObjectWithLinkedObjects, IMenuTreeItem
    {
        public IDomain model;

        public string TypeExportFileLabel { get => this.TypeStringForExport; }
        public override string Id { get => this.ObjectId; }
        /// <summary>
        /// The id combines the model's Id with its database class, so Id and ObjectId return the
        /// same string.
        /// </summary>
        public override string ObjectId => LinkGenerator.ToDomainObjectId(model.Id, model.DatabaseClass);
        public SharedObjectTypeEnum.ObjectType ObjectType => model.ObjectType;
        public SharedDatabaseClassEnum.DatabaseClass DatabaseClass => model.DatabaseClass;
        public override bool IsUserDefined => false;
        public override string MenuSubtype => SharedDatabaseClassEnum.TypeToString(DatabaseClass);
        public override string MenuName => DataRepository.Naming.NameBuilder.For(this.model).Full().Build();
        /// <summary>
        /// Domains report null rather than an empty sequence for column names.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<string> ColumnNames => null;
        /// <summary>
        /// Each read builds a new list, so enumerating twice converts the areas twice.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<IMenuTreeItem> MenuChildren => this.Children();

        /// <summary>
        /// The constructor does not dereference the model, so a null model only fails once a
        /// property reads it.
        /// </summary>
        public Domain(IDomain model, IMenuTreeItem parent)
        {
            this.model = model;
            this.Parent = parent;
        }
        
        private System.Collections.Generic.IEnumerable<IMenuTreeItem> Children()
        {
            var result = new System.Collections.Generic.List<IMenuTreeItem>();
            result.AddRange(DataConverter.ToMenuTree(this.model.Areas, this));

            return result;
        }
        protected override IObjectWithLinkedObjects GetIModel() => this.model;
    }
}
