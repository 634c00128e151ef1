using System.Collections.Generic;
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Naming;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    /// <summary>
    /// A documentation (data source) in the menu: its objects in one folder per object type.
    /// The objects' parent is the documentation itself, so names within it leave out the
    /// documentation and follow its schema setting.
    /// </summary>
    internal class Documentation : IMenuTreeItem
    {
        public const string EXPORT_TYPE_STRING = "documentation";

        internal IDocumentation Model { get; }

        public IMenuTreeItem Parent { get; }

        public string Id => LinkGenerator.ToDocumntationObjectId(Model.Id);

        public string ObjectId => Id;

        public string MenuType => EXPORT_TYPE_STRING;

        public string MenuSubtype => SharedDatabaseTypeEnum.TypeToString(Model.Type);

        public bool IsUserDefined => false;

        public string MenuName => NameBuilder.For(Model).WithTitle().Build() ?? Model.Title ?? Model.Name;

        public IEnumerable<string> ColumnNames => null;

        public IEnumerable<IMenuTreeItem> MenuChildren => DataConverter.ToObjectFolders(Model as IObjectWithLinkedObjects, this);

        public Documentation(IDocumentation model, IMenuTreeItem parent)
        {
            Model = model;
            Parent = parent;
        }
    }
}
