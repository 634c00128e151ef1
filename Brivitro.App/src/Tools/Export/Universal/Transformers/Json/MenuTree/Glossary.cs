/*
 * Menu tree item for a glossary: its ids come from the glossary id through LinkGenerator, and its
 * name comes from NameBuilder, falling back to the title.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Naming;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree
{
    /// <summary>
    /// A glossary in the menu, with its terms under it.
    /// </summary>
    internal class Glossary : IMenuTreeItem
    {
        public const string EXPORT_TYPE_STRING = "glossary";

        internal IGlossary model;

        public IMenuTreeItem Parent { get; }

        public string Id => LinkGenerator.ToGlossaryObjectId(model.Id);

        public string ObjectId => Id;

        public string MenuType => EXPORT_TYPE_STRING;

        public string MenuSubtype => null;

        public bool IsUserDefined => false;

        public string MenuName => NameBuilder.For(model).Build() ?? model.Title;

        public IEnumerable<string> ColumnNames => null;

        /// <summary>
        /// Each read builds new Term items, one per term, with this glossary as their parent; a
        /// null Terms list gives an empty list, not null.
        /// </summary>
        public IEnumerable<IMenuTreeItem> MenuChildren => model.Terms?.Select(x => (IMenuTreeItem)new Term(x, this)).ToList()
            ?? new List<IMenuTreeItem>();

        public Glossary(IGlossary model, IMenuTreeItem parent)
        {
            this.model = model;
            Parent = parent;
        }
    }
}
