/*
 * Builds the JSON view of a folder listing menu items: each child becomes one row of the items
 * table, and the custom field names found on the children fill custom_fields.
 */
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree.Base;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Base;

abstract class TypeFolderBaseObject : IObject
{
    internal Folder menuTreeItem;
    public string ObjectId => menuTreeItem.ObjectId;

    public TypeFolderBaseObject(Folder menuTreeItem)
    {
        this.menuTreeItem = menuTreeItem;

        // Cast is lazy, so a child that is not a BaseMenuTreeItem throws InvalidCastException when
        // first enumerated, here in the custom field scan.
        var folderItems = menuTreeItem.MenuChildren.Cast<BaseMenuTreeItem>();

        CustomFields = CustomField.GetUniqueNamesWithValue(folderItems, x => x.model.CustomFields);

        // Rows are built from a deferred query; ToDictionary throws if one model has two custom
        // fields with the same name.
        Items = folderItems.Select(x => new ItemsTableRow()
        {
            Id = x.Id,
            Name = x.MenuName,
            Type = SharedObjectTypeEnum.TypeToString(x.model.ObjectType),
            Subtype = SharedObjectSubtypeEnum.TypeToString(x.model.ObjectType, x.model.Subtype),
            IsUserDefined = x.model.Source == UserTypeEnum.UserType.User,
            CustomFields = x.model.CustomFields.ToDictionary(m => m.Name, m => new CustomField(m))
        });
    }

    [JsonProperty("title_prefix")]
    public string TitlePrefix { get; }
    [JsonProperty("custom_fields")]
    public IList<string> CustomFields { get; }
    [JsonProperty("items")]
    public virtual IEnumerable<ItemsTableRow> Items { get; }
}
