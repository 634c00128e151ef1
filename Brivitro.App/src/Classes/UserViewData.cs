using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows.Forms;
using Brivitro.Shared.Enums;
using DevExpress.XtraGrid.Views.Grid;

namespace Brivitro.App.Classes
{
    /// <summary>
    /// Keeps the column layout (which columns are shown, in what order and how wide) the user
    /// gives a grid, per screen, grid and object type, in a file of the user's application data
    /// ({application data}\Brivitro\Views\{view name}.json).
    /// </summary>
    public static class UserViewData
    {
        private static string ViewsFolder => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify),
            "Brivitro", "Views");

        /// <summary>
        /// The name a grid's layout is kept under: the screen, the grid and the object type it
        /// shows, e.g. "ColumnsUserControl.tableColumnsGridView.Table".
        /// </summary>
        public static string GetViewName(Control control, GridView gridView, SharedObjectTypeEnum.ObjectType? objectType)
        {
            return string.Join(".", new[] { control?.GetType().Name, gridView?.Name, objectType?.ToString() }.Where(x => !string.IsNullOrEmpty(x)));
        }

        /// <summary>
        /// Stores the grid's current column layout.
        /// </summary>
        public static void SaveColumns(string viewName, GridView gridView)
        {
            if (string.IsNullOrEmpty(viewName) || gridView == null)
            {
                return;
            }

            var viewInfo = new UserViewInfo
            {
                ViewName = viewName,
                UserColumns = gridView.Columns
                    .Where(x => !string.IsNullOrEmpty(x.FieldName))
                    .Select(x => new UserColumnInfo { FieldName = x.FieldName, Visible = x.Visible, VisibleIndex = x.VisibleIndex, Width = x.Width })
                    .ToList()
            };

            Directory.CreateDirectory(ViewsFolder);
            File.WriteAllText(GetFilePath(viewName), JsonSerializer.Serialize(viewInfo));
        }

        /// <summary>
        /// The stored layout of the view; null when none was stored or it cannot be read.
        /// </summary>
        public static UserViewInfo GetUserViewInfo(string viewName)
        {
            if (string.IsNullOrEmpty(viewName))
            {
                return null;
            }

            string path = GetFilePath(viewName);
            if (!File.Exists(path))
            {
                return null;
            }

            try
            {
                return JsonSerializer.Deserialize<UserViewInfo>(File.ReadAllText(path));
            }
            catch (Exception ex) when (ex is JsonException || ex is IOException || ex is UnauthorizedAccessException)
            {
                return null;
            }
        }

        /// <summary>
        /// Gives the grid the stored layout of the view; columns the layout does not know keep
        /// theirs. True when a stored layout was applied.
        /// </summary>
        public static bool LoadColumns(string viewName, GridView gridView)
        {
            var viewInfo = GetUserViewInfo(viewName);
            if (viewInfo?.UserColumns == null || gridView == null)
            {
                return false;
            }

            gridView.BeginUpdate();
            try
            {
                foreach (var columnInfo in viewInfo.UserColumns.OrderBy(x => x.VisibleIndex))
                {
                    var column = gridView.Columns.FirstOrDefault(x => x.FieldName == columnInfo.FieldName);
                    if (column == null)
                    {
                        continue;
                    }

                    column.Visible = columnInfo.Visible;
                    if (columnInfo.Visible)
                    {
                        column.VisibleIndex = columnInfo.VisibleIndex;
                    }

                    if (columnInfo.Width > 0)
                    {
                        column.Width = columnInfo.Width;
                    }
                }
            }
            finally
            {
                gridView.EndUpdate();
            }

            return true;
        }

        private static string GetFilePath(string viewName)
        {
            string fileName = string.Concat(viewName.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c));
            return Path.Combine(ViewsFolder, fileName + ".json");
        }
    }
}
