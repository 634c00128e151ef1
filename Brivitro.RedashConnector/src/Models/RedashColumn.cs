/*
 * Holds the intermediate column records that ColumnSynchronizationForRedashObject copies into the
 * sync model. Each constructor covers one source: query result columns, bare column names, nested
 * or flat visualization columns, dashboard entries and text boxes. Every constructor sets Type,
 * the owning object's id in ObjectExternalId, ExternalId, Position, Level, Path and
 * ParentExternalId. Dashboard entries get their subtype from TypePicker, and the other
 * constructors set it directly.
 */
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.RedashConnector.Models
{
    public class RedashColumn
    {
        private string externalId;

        public string Name { get; set; }
        public string DataType { get; set; }
        public int Level { get; set; }
        public string Path { get; set; }
        public SharedObjectSubtypeEnum.ObjectSubtype Type { get; set; }
        public string ExternalId
        {
            get
            {
                return externalId;
            }
            set
            {
                externalId = value;
            }
        }
        public string ObjectExternalId { get; set; }
        public string ParentExternalId { get; set; }
        public int? Position { get; set; }

        /// <summary>
        /// Query result column: ExternalId is "{queryId}:{position}", e.g. "42:3", at level 1 with
        /// no parent or path.
        /// </summary>
        public RedashColumn(Columns column, string queryId, int position)
        {
            this.Name = column.Name;
            this.DataType = column.Type;
            this.Type = SharedObjectSubtypeEnum.ObjectSubtype.Column;
            this.ObjectExternalId = queryId;
            this.ExternalId = $"{queryId}:{position}";
            this.Position = position;
            Level = 1;
            Path = null;
            ParentExternalId = null;
        }

        /// <summary>
        /// Same identity scheme as the previous constructor, for a name with no known type:
        /// DataType becomes an empty string.
        /// </summary>
        public RedashColumn(string columnName, string queryId, int position)
        {
            this.Name = columnName;
            this.DataType = string.Empty;
            this.Type = SharedObjectSubtypeEnum.ObjectSubtype.Column;
            this.ObjectExternalId = queryId;
            this.ExternalId = $"{queryId}:{position}";
            this.Position = position;
            Level = 1;
            Path = null;
            ParentExternalId = null;
        }

        /// <summary>
        /// Nested visualization column: ExternalId is the parent id plus the column name, e.g.
        /// "42:7" and "amount" give "42:7:amount", so two columns with the same name under one
        /// parent get the same id.
        /// </summary>
        public RedashColumn(VisualizationObjectColumn column, string visId, int position, int level, string parentExternalId, string visualName)
        {
            this.Name = column.Name;
            this.DataType = column.DataType;
            this.Type = SharedObjectSubtypeEnum.ObjectSubtype.Select;
            this.ObjectExternalId = visId;
            this.ExternalId = $"{parentExternalId}:{column.Name}";
            this.Position = position;
            this.ParentExternalId = parentExternalId;
            this.Level = level;
            // A null visual name becomes an empty string.
            this.Path = visualName == null ? string.Empty : visualName;
        }

        /// <summary>
        /// Dashboard entry: the caller supplies ExternalId, the subtype text is stored as DataType,
        /// and the kind comes from TypePicker.
        /// </summary>
        public RedashColumn(string name, string type, string subtype, int level, string externalId, string dashboardId, int position)
        {
            this.Name = name;
            this.Type = TypePicker(type);
            this.DataType = subtype;
            this.ObjectExternalId = dashboardId;
            this.ExternalId = externalId;
            this.Position = position;
            this.Level = level;
            this.Path = null;
            ParentExternalId = null;
        }

        /// <summary>
        /// Flat visualization column: ExternalId is "{visId}:{position}", e.g. "42:7:2" for visId
        /// "42:7" and position 2, with no parent.
        /// </summary>
        public RedashColumn(VisualizationObjectColumn column, string visId, int position, int level)
        {
            this.Name = column.Name;
            this.DataType = column.DataType;
            this.Type = SharedObjectSubtypeEnum.ObjectSubtype.Select;
            this.ObjectExternalId = visId;
            this.ExternalId = $"{visId}:{position}";
            this.Position = position;
            this.ParentExternalId = null;
            this.Level = level;
            this.Path = string.Empty;
        }

        /// <summary>
        /// Text box entry: fixed name, null DataType and null ExternalId, identified only by
        /// dashboard id and position.
        /// </summary>
        public RedashColumn(int level, string dashboardId, int position)
        {
            this.Name = "Text box";
            this.Type = TypePicker("Text box");
            this.DataType = null;
            this.ObjectExternalId = dashboardId;
            this.ExternalId = null;
            this.Position = position;
            this.Level = level;
            this.Path = null;
            ParentExternalId = null;
        }

        /// <summary>
        /// Case-sensitive match: "TABLE" gives VerticalGroup and "Text box" gives Textbox. Anything
        /// else, including "table" or null, gives Horizontal.
        /// </summary>
        private SharedObjectSubtypeEnum.ObjectSubtype TypePicker(string Type)
        {
            switch (Type)
            {
                case "TABLE":
                    return SharedObjectSubtypeEnum.ObjectSubtype.VerticalGroup;
                case "Text box":
                    return SharedObjectSubtypeEnum.ObjectSubtype.Textbox;
                default:
                    return SharedObjectSubtypeEnum.ObjectSubtype.Horizontal;
            }
        }
    }
}
