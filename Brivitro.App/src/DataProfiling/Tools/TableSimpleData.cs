using Brivitro.Shared.Enums;

namespace Brivitro.App.DataProfiling.Tools
{
    /// <summary>
    /// The few facts about a table that profiling and lookups need: its id, names, the filter
    /// its statistics are taken with, and its object type.
    /// </summary>
    public class TableSimpleData
    {
        public TableSimpleData(int id, string name, string title, string schema,
            SharedObjectTypeEnum.ObjectType? objectType, SharedObjectSubtypeEnum.ObjectSubtype? subtype)
            : this(id, name, title, schema, null, objectType, subtype)
        {
        }

        public TableSimpleData(int id, string name, string title, string schema, string statsWhereFilter,
            SharedObjectTypeEnum.ObjectType? objectType, SharedObjectSubtypeEnum.ObjectSubtype? subtype)
        {
            Id = id;
            Name = name;
            Title = title;
            Schema = schema;
            StatsWhereFilter = statsWhereFilter;
            ObjectType = objectType;
            Subtype = subtype;
        }

        /// <summary>
        /// The table a tree node stands for, with its bare name (without schema or title).
        /// </summary>
        public TableSimpleData(Brivitro.Model.Data.DataLineage.IFlowDraggable node)
            : this(node.Id, node.BaseName, node.Title, node.Schema, node.ObjectType, node.Subtype)
        {
        }

        public int Id { get; set; }

        public int TableId => Id;

        public string Name { get; set; }

        public string Title { get; set; }

        public string Schema { get; set; }

        public string StatsWhereFilter { get; set; }

        public SharedObjectTypeEnum.ObjectType? ObjectType { get; set; }

        public SharedObjectSubtypeEnum.ObjectSubtype? Subtype { get; set; }

        /// <summary>
        /// The title when there is one, otherwise the name with its schema.
        /// </summary>
        public string DisplayName => !string.IsNullOrEmpty(Title)
            ? Title
            : string.IsNullOrEmpty(Schema) ? Name : Schema + "." + Name;
    }
}
