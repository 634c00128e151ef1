/*
 * Wraps an area model as an abstract node of the export menu tree. Its identity, subtype and
 * display name are all derived from that model. Its child nodes are built from the model's nested
 * areas, with this node passed to them as their parent.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using static Brivitro.Shared.Enums.SharedDatabaseClassEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    internal abstract class Area : ObjectWithLinkedObjects, IMenuTreeItem
    {
        public IArea model;

        public string TypeExportFileLabel => TypeStringForExport;
        public override string Id => ObjectId;
        /// <summary>
        /// Id returns this same value, so both identifiers are built from the model id together
        /// with its database class.
        /// </summary>
        public override string ObjectId => LinkGenerator.ToAreaObjectId(model.Id, model.DatabaseClass);
        public ObjectType ObjectType => model.ObjectType;
        public DatabaseClass DatabaseClass => model.DatabaseClass;
        public override bool IsUserDefined => false;
        public override string MenuSubtype => SharedDatabaseClassEnum.TypeToString(DatabaseClass);
        public override string MenuName => DataRepository.Naming.NameBuilder.For(model).Full().Build();
        /// <summary>
        /// Areas report no column names: callers get null, not an empty sequence.
        /// </summary>
        public override IEnumerable<string> ColumnNames => null;
        public override IEnumerable<IMenuTreeItem> MenuChildren => Children();

        public Area(IArea model, IMenuTreeItem parent)
        {
            this.model = model;
            this.Parent = parent;
        }

        /// <summary>
        /// A new list is built on every MenuChildren read, so the nested subtree is converted again
        /// each time and never cached.
        /// </summary>
        private IEnumerable<IMenuTreeItem> Children()
        {
            List<IMenuTreeItem> output = new List<IMenuTreeItem>();
            output.AddRange(DataConverter.ToMenuTree(model.Areas, this));
            return output;
        }

        /// <summary>
        /// Hands the wrapped model to the base class.
        /// </summary>
        protected override IObjectWithLinkedObjects GetIModel()
        {
            return model;
        }
    }
}
