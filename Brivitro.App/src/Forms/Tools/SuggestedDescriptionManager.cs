using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Model.Data.SuggestedDescription;
using Brivitro.Shared.Enums;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Brivitro.App.Forms.Tools
{
    /// <summary>
    /// Finds, for the rows of one object (the columns of a table, the values of a lookup), the
    /// descriptions and text custom field values that rows of the same name have in other objects of
    /// the repository, stores them in the rows and offers them in the grid's context menu.
    /// </summary>
    public class SuggestedDescriptionManager
    {
        /// <summary>The repository field of the description itself.</summary>
        public const string DescriptionFieldName = "description";

        private const int MaxCaptionLength = 100;

        private readonly int objectId;
        private readonly string objectName;
        private readonly string objectIdName;
        private readonly SharedObjectTypeEnum.ObjectType objectType;
        private readonly Dictionary<string, string> fieldNamesWithTitles;
        private CancellationTokenSource cancellationTokenSource;

        /// <param name="contextShowSchema">Whether the context the rows are shown in shows schemas.</param>
        /// <param name="objectId">The object whose rows get suggestions (table id, lookup id ...).</param>
        /// <param name="customFieldNamesWithTitles">The custom fields searched besides the description, with their titles.</param>
        /// <param name="objectName">The repository table of the rows ("columns", "lookups_values").</param>
        /// <param name="objectIdName">The column of that table holding the object's id ("table_id", "lookup_id").</param>
        /// <param name="rows">The rows that get suggestions.</param>
        /// <param name="objectType">The type of the object (LookupValue for the values of a lookup).</param>
        public SuggestedDescriptionManager(bool contextShowSchema, int objectId, Dictionary<string, string> customFieldNamesWithTitles,
            string objectName, string objectIdName, List<IObjectWithSuggestedDescriptions> rows, SharedObjectTypeEnum.ObjectType objectType)
        {
            ContextShowSchema = contextShowSchema;
            this.objectId = objectId;
            this.objectName = objectName;
            this.objectIdName = objectIdName;
            this.objectType = objectType;
            Rows = rows;

            fieldNamesWithTitles = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { DescriptionFieldName, "Description" }
            };
            if (customFieldNamesWithTitles != null)
            {
                foreach (var field in customFieldNamesWithTitles)
                {
                    fieldNamesWithTitles[field.Key] = field.Value;
                }
            }
        }

        public bool ContextShowSchema { get; }

        public List<IObjectWithSuggestedDescriptions> Rows { get; set; }

        /// <summary>
        /// Starts reading the suggestions in the background; a read still running is cancelled. When
        /// it ends, the rows' suggestions are replaced and the given grids are refreshed, on the
        /// thread that started the read (the UI thread).
        /// </summary>
        public void GetSuggestedDescriptions(params GridView[] gridViews)
        {
            Cancel();
            var rows = Rows?.Where(x => x != null).ToList();
            if (rows == null || rows.Count == 0)
            {
                return;
            }

            var tokenSource = new CancellationTokenSource();
            cancellationTokenSource = tokenSource;
            var token = tokenSource.Token;
            var views = gridViews?.Where(x => x != null).ToArray() ?? Array.Empty<GridView>();
            var context = SynchronizationContext.Current;

            Task.Run(() => ReadSuggestions(token), token).ContinueWith(task =>
            {
                if (task.IsCanceled || token.IsCancellationRequested)
                {
                    return;
                }

                void Complete()
                {
                    if (token.IsCancellationRequested)
                    {
                        return;
                    }

                    if (task.IsFaulted)
                    {
                        GeneralExceptionHandling.Handle(task.Exception?.GetBaseException(), "Unable to read the suggested descriptions.",
                            views.Select(x => x.GridControl?.FindForm()).FirstOrDefault(x => x != null));
                        return;
                    }

                    SetSuggestions(rows, task.Result);
                    foreach (var view in views)
                    {
                        view.RefreshData();
                    }
                }

                if (context != null)
                {
                    context.Post(_ => Complete(), null);
                }
                else
                {
                    Complete();
                }
            }, TaskScheduler.Default);
        }

        /// <summary>
        /// Stops a read in progress; its results are dropped.
        /// </summary>
        public void Cancel()
        {
            cancellationTokenSource?.Cancel();
            cancellationTokenSource = null;
        }

        /// <summary>
        /// Adds to the menu one item per suggestion of the grid's focused row: for the focused column
        /// only when <paramref name="singleColumn"/> is set, else for every field. Clicking an item
        /// writes the suggestion into the cell of its field.
        /// </summary>
        public void CreateSuggestedDescriptionContextMenuItems(GridView gridView, PopupMenu popupMenu, bool singleColumn, bool showHints)
        {
            if (!showHints || gridView == null || popupMenu == null)
            {
                return;
            }

            int rowHandle = gridView.FocusedRowHandle;
            if (rowHandle < 0 || !(gridView.GetRow(rowHandle) is IObjectWithSuggestedDescriptions row))
            {
                return;
            }

            IEnumerable<string> fieldNames = singleColumn
                ? new[] { gridView.FocusedColumn?.FieldName }
                : fieldNamesWithTitles.Keys;

            bool isFirst = true;
            foreach (string fieldName in fieldNames)
            {
                GridColumn column = GetColumn(gridView, fieldName);
                if (column == null || column.OptionsColumn.ReadOnly
                    || !row.SuggestedDescriptions.TryGetValue(fieldName, out List<string> descriptions))
                {
                    continue;
                }

                foreach (string description in descriptions)
                {
                    string text = GetCaptionText(description);
                    string caption = singleColumn ? text : $"{GetFieldTitle(fieldName)}: {text}";
                    var item = new BarButtonItem(popupMenu.Manager, caption);
                    string value = description;
                    item.ItemClick += (s, e) =>
                    {
                        gridView.FocusedRowHandle = rowHandle;
                        gridView.SetRowCellValue(rowHandle, column, value);
                    };
                    popupMenu.ItemLinks.Add(item, isFirst && popupMenu.ItemLinks.Count > 0);
                    isFirst = false;
                }
            }
        }

        /// <summary>
        /// The title of a searched field ("Description" or the custom field's title).
        /// </summary>
        public string GetFieldTitle(string fieldName)
        {
            return fieldName != null && fieldNamesWithTitles.TryGetValue(fieldName, out string title) ? title : fieldName;
        }

        /// <summary>
        /// The grid column showing a field (grid field names differ from the repository's in case only).
        /// </summary>
        public static GridColumn GetColumn(GridView gridView, string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                return null;
            }

            return gridView.Columns.FirstOrDefault(x => string.Equals(x.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// One line of a suggestion for a menu or tooltip: line breaks become spaces and long texts are cut.
        /// </summary>
        public static string GetCaptionText(string description)
        {
            string text = (description ?? string.Empty).Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ').Trim();
            return text.Length > MaxCaptionLength ? text.Substring(0, MaxCaptionLength) + "..." : text;
        }

        private Dictionary<string, List<SuggestedDescriptionContainer>> ReadSuggestions(CancellationToken token)
        {
            // The rows of the other objects are read through their parent table, joined on the
            // object's id column.
            bool isLookupValue = objectType == SharedObjectTypeEnum.ObjectType.LookupValue;
            string joinTableName = isLookupValue ? "lookups" : "tables";

            var result = new Dictionary<string, List<SuggestedDescriptionContainer>>(StringComparer.OrdinalIgnoreCase);
            foreach (string fieldName in fieldNamesWithTitles.Keys)
            {
                token.ThrowIfCancellationRequested();
                result[fieldName] = isLookupValue
                    ? SuggestedDescriptionContainer.Create(fieldName,
                        StaticData.UnitOfWork.Lookups.GetSuggestedDescriptionsByColumnName(objectId, fieldName, objectName, objectIdName, joinTableName, objectIdName))
                    : StaticData.UnitOfWork.Table.GetSuggestedDescriptionsByColumnName(objectId, fieldName, objectName, objectIdName, joinTableName, objectIdName);
            }

            return result;
        }

        private static void SetSuggestions(List<IObjectWithSuggestedDescriptions> rows, Dictionary<string, List<SuggestedDescriptionContainer>> suggestions)
        {
            foreach (var row in rows)
            {
                row.SuggestedDescriptions.Clear();
                string identifier = row.IdentifierForSuggestedDescriptions;
                if (string.IsNullOrEmpty(identifier))
                {
                    continue;
                }

                foreach (var field in suggestions)
                {
                    var container = field.Value?.FirstOrDefault(x => string.Equals(x.Name, identifier, StringComparison.OrdinalIgnoreCase));
                    if (container != null && container.Descriptions.Count > 0)
                    {
                        row.SuggestedDescriptions[field.Key] = container.Descriptions.ToList();
                    }
                }
            }
        }
    }
}
