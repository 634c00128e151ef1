using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.MetadataServer.Repositories;
using Brivitro.App.History.Services;
using Brivitro.App.Tools.CustomFields;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Forms.Tools
{
    /// <summary>
    /// A table-like object (table, view, structure ...) designed by hand: its name, title, schema,
    /// definition and columns. Saving adds it with its columns to the documentation.
    /// </summary>
    public class TableDesigner
    {
        private readonly CustomFieldsSupport customFieldsSupport;
        private readonly IHistoryInserterService historyInserterService;

        public TableDesigner(int databaseId, SharedObjectTypeEnum.ObjectType objectType, CustomFieldsSupport customFieldsSupport,
            IHistoryInserterService historyInserterService, UserTypeEnum.UserType source = UserTypeEnum.UserType.User, SqlLanguage? sqlDialect = null)
        {
            DatabaseId = databaseId;
            ObjectTypeValue = objectType;
            Source = source;
            SqlDialect = sqlDialect;
            this.customFieldsSupport = customFieldsSupport;
            this.historyInserterService = historyInserterService;
        }

        public int DatabaseId { get; }
        public int ObjectId { get; private set; }
        public SharedObjectTypeEnum.ObjectType ObjectTypeValue { get; }
        public UserTypeEnum.UserType Source { get; }
        public SqlLanguage? SqlDialect { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Definition { get; set; }
        public BindingList<ColumnRow> Columns { get; } = new BindingList<ColumnRow>();

        public ColumnRow AddColumn(string name = null, string dataType = null, bool nullable = true, string description = null)
        {
            var column = new ColumnRow
            {
                Name = name,
                Title = null,
                DataType = dataType,
                Nullable = nullable,
                Description = description,
                ObjectType = SharedObjectTypeEnum.ObjectType.Column
            };
            Columns.Add(column);
            return column;
        }

        /// <summary>
        /// Adds the object and its named columns; false when the object could not be added.
        /// </summary>
        public bool Save(Form owner)
        {
            int? objectId = StaticData.UnitOfWork.Table.InsertManualTable(new TableModel
            {
                DatabaseId = DatabaseId,
                Schema = Schema,
                Name = Name,
                Title = Title,
                ObjectType = ObjectTypeValue,
                Definition = Definition,
                Source = Source
            }, owner);
            if (!objectId.HasValue)
            {
                return false;
            }

            ObjectId = objectId.Value;
            var columns = Columns.Where(x => !string.IsNullOrWhiteSpace(x.Name)).ToList();
            int position = 1;
            foreach (var column in columns)
            {
                column.TableId = ObjectId;
                column.Position = position++;
                column.Source = Source;
            }

            if (columns.Count > 0 && !StaticData.UnitOfWork.Column.InsertManualColumn(columns, owner))
            {
                return false;
            }

            historyInserterService?.InsertHistoryRow(DatabaseId, ObjectId, Title, null, null, ObjectTypeValue);
            return true;
        }
    }
}
