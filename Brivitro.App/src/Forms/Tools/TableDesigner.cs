using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Columns.Services;
using Brivitro.App.Data.MetadataServer.Repositories;
using Brivitro.App.History.Services;
using Brivitro.App.Tools.CustomFields;
using Brivitro.Shared.Enums;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Parsers.Domain;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Forms.Tools
{
    /// <summary>
    /// A table-like object (table, view, structure ...) or the visualizations of a report-like
    /// object designed by hand: its name, title, schema, definition and columns. Saving adds it with
    /// its columns to the documentation, or, in edit mode, saves the object that was opened.
    /// </summary>
    public class TableDesigner
    {
        private readonly CustomFieldsSupport customFieldsSupport;
        private readonly IHistoryInserterService historyInserterService;
        private readonly List<int> savedColumnIds = new List<int>();
        private string subtype;
        private string externalId;
        private string location;
        private string url;
        private string embedUrl;
        private string savedTitle;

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

        /// <summary>
        /// Opens a stored object (a table-like one, or a report-like one with its visualizations)
        /// with its columns, to be saved in place.
        /// </summary>
        public static TableDesigner Open(int objectId, SharedObjectTypeEnum.ObjectType objectType, CustomFieldsSupport customFieldsSupport,
            IHistoryInserterService historyInserterService)
        {
            var designer = new TableDesigner(0, objectType, customFieldsSupport, historyInserterService);
            designer.Load(objectId);
            return designer;
        }

        private void Load(int objectId)
        {
            ObjectId = objectId;
            IsEditMode = true;
            BaseDatabaseObject stored;
            List<Brivitro.Model.Data.Tables.Columns.ColumnObject> columns;
            if (IsReport)
            {
                var report = StaticData.UnitOfWork.Report.Get(objectId);
                (stored, location, url, embedUrl) = (report, report.Location, report.Url, report.EmbedUrl);
                columns = StaticData.UnitOfWork.Column.GetDataByReport(objectId, true);
            }
            else
            {
                var table = StaticData.UnitOfWork.Table.Get(objectId);
                (stored, location, url, embedUrl) = (table, table.Location, table.Url, table.EmbedUrl);
                columns = StaticData.UnitOfWork.Column.GetDataByTable(objectId, true);
            }

            DatabaseId = stored.DatabaseId;
            Schema = stored.Schema;
            Name = stored.Name;
            Title = savedTitle = stored.Title;
            Definition = stored.Definition;
            Source = UserTypeEnum.ObjectToType(stored.Source) ?? UserTypeEnum.UserType.User;
            subtype = stored.Subtype;
            externalId = stored.ExternalId;
            foreach (var column in columns)
            {
                Columns.Add(new ColumnRow(column, customFieldsSupport));
                savedColumnIds.Add(column.ColumnId ?? 0);
            }
        }

        public int DatabaseId { get; private set; }
        public int ObjectId { get; private set; }
        public SharedObjectTypeEnum.ObjectType ObjectTypeValue { get; }
        public UserTypeEnum.UserType Source { get; private set; }
        public bool IsEditMode { get; private set; }
        private bool IsReport => SharedObjectTypeEnum.IsReportLikeObject(ObjectTypeValue);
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
        /// Adds the object and its named columns (in edit mode: saves the object, its named columns,
        /// the new ones, and deletes the removed ones); false when the object could not be saved.
        /// </summary>
        public bool Save(Form owner)
        {
            if (IsEditMode)
            {
                return Update(owner);
            }

            int? objectId = IsReport
                ? StaticData.UnitOfWork.Report.InsertManualReport(new ReportModel
                {
                    DatabaseId = DatabaseId,
                    Schema = Schema,
                    Name = Name,
                    Title = Title,
                    ObjectType = ObjectTypeValue,
                    Definition = Definition,
                    Source = Source
                }, owner)
                : StaticData.UnitOfWork.Table.InsertManualTable(new TableModel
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
            var columns = GetNamedColumns();
            if (columns.Count > 0 && !StaticData.UnitOfWork.Column.InsertManualColumn(columns, owner))
            {
                return false;
            }

            historyInserterService?.InsertHistoryRow(DatabaseId, ObjectId, Title, null, null, ObjectTypeValue);
            return true;
        }

        /// <summary>
        /// A change by hand makes an imported object count as imported and edited, like a rename.
        /// </summary>
        private bool Update(Form owner)
        {
            if (Source == UserTypeEnum.UserType.AutoExtracted)
            {
                Source = UserTypeEnum.UserType.AutoAndManual;
            }
            string source = UserTypeEnum.TypeToString(Source);
            if (IsReport)
            {
                StaticData.UnitOfWork.Report.UpdateManualReport(ObjectId, Schema, Name, externalId, Title, location, subtype, Definition, false, false,
                    source, url, embedUrl, owner);
            }
            else if (!StaticData.UnitOfWork.Table.UpdateManualTable(ObjectId, Schema, Name, externalId, Title, location, url, embedUrl, subtype,
                Definition, false, false, source, owner))
            {
                return false;
            }

            var columns = GetNamedColumns();
            new ColumnsDeletingService(StaticData.UnitOfWork).Delete(savedColumnIds.Except(columns.Select(x => x.Id)).ToList());
            var storedColumns = columns.Where(x => x.Id > 0).ToArray();
            var newColumns = columns.Where(x => x.Id <= 0).ToList();
            if ((storedColumns.Length > 0 && !StaticData.UnitOfWork.Column.UpdateManualColumns(owner, storedColumns))
                || (newColumns.Count > 0 && !StaticData.UnitOfWork.Column.InsertManualColumn(newColumns, owner)))
            {
                return false;
            }

            if (Title != savedTitle)
            {
                historyInserterService?.InsertHistoryRow(DatabaseId, ObjectId, Title, null, null, ObjectTypeValue);
            }
            return true;
        }

        /// <summary>
        /// The columns given a name, numbered in their order and joined to the object.
        /// </summary>
        private List<ColumnRow> GetNamedColumns()
        {
            var columns = Columns.Where(x => !string.IsNullOrWhiteSpace(x.Name)).ToList();
            int position = 1;
            foreach (var column in columns)
            {
                column.TableId = IsReport ? null : ObjectId;
                column.ReportId = IsReport ? ObjectId : null;
                column.Position = position++;
                if (column.Id <= 0)
                {
                    column.Source = IsEditMode ? UserTypeEnum.UserType.User : Source;
                }
            }
            return columns;
        }
    }
}
