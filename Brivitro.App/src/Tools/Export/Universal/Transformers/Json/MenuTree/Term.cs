/*
 * Menu item for a glossary term. It is always a leaf, and its id and object id are one value made
 * from the term's id and the Term object type. It is never marked user-defined.
 */
using System.Collections.Generic;
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Naming;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    /// <summary>
    /// A term of a glossary in the menu; it has no items under it.
    /// </summary>
    internal class Term : IMenuTreeItem
    {
        internal ITerm model;

        public IMenuTreeItem Parent { get; }

        public string Id => ObjectId;

        public string ObjectId => LinkGenerator.ToObjectId(SharedObjectTypeEnum.ObjectType.Term, model.Id);

        public string MenuType => "term";

        public string MenuSubtype => null;

        public bool IsUserDefined => false;

        /// <summary>
        /// Falls back to the title when the name builder yields null.
        /// </summary>
        public string MenuName => NameBuilder.For(model).Build() ?? model.Title;

        public IEnumerable<string> ColumnNames => null;

        /// <summary>
        /// Returns a new empty list each time, so the menu JSON gets an empty children array rather
        /// than no children key.
        /// </summary>
        public IEnumerable<IMenuTreeItem> MenuChildren => new List<IMenuTreeItem>();

        public Term(ITerm model, IMenuTreeItem parent)
        {
            this.model = model;
            Parent = parent;
        }
    }
}
