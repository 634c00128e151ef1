using System.Drawing;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Shared.Enums;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace Brivitro.App.Tools
{
    /// <summary>
    /// The image columns of the columns grid: each row's own icon and its key icon.
    /// </summary>
    public static class Icons
    {
        /// <summary>
        /// Fills the icon column with the image of the row's element (its type, origin and
        /// whether it was deleted from the source).
        /// </summary>
        public static void SetIcon(CustomColumnDataEventArgs e, GridColumn column, SharedObjectTypeEnum.ObjectType objectType)
        {
            if (e == null || e.Column != column || !e.IsGetData)
            {
                return;
            }

            e.Value = GetImageForContextMenu(e.Row as ColumnRow, objectType);
        }

        /// <summary>
        /// Fills the key column with the primary key image for a column of the primary key (the
        /// deleted variant when the column was deleted from the source); empty otherwise.
        /// </summary>
        public static void SetColumnPKIcon(CustomColumnDataEventArgs e, GridColumn column)
        {
            if (e == null || e.Column != column || !e.IsGetData)
            {
                return;
            }

            e.Value = e.Row is ColumnRow { IsPrimaryKey: true } columnRow
                ? IconsSupport.GetObjectIcon("PRIMARY_KEY", null, null, GetDeletedState(columnRow))
                : null;
        }

        /// <summary>
        /// The image of a column as shown in menus: by its type, its kind (e.g. a nested
        /// column), its origin and whether it was deleted from the source.
        /// </summary>
        public static Image GetImageForContextMenu(ColumnRow column, SharedObjectTypeEnum.ObjectType objectType)
        {
            if (column == null)
            {
                return IconsSupport.GetObjectIcon(objectType);
            }

            return IconsSupport.GetObjectIcon(SharedObjectTypeEnum.TypeToString(objectType), column.Type,
                UserTypeEnum.TypeToString(column.Source), GetDeletedState(column));
        }

        /// <summary>
        /// Only a column deleted from the source is drawn differently.
        /// </summary>
        private static string GetDeletedState(ColumnRow column)
        {
            return column.Status == SynchronizeStateEnum.SynchronizeState.Deleted
                ? SynchronizeStateEnum.StateToStringForImage(SynchronizeStateEnum.SynchronizeState.Deleted)
                : null;
        }
    }
}
