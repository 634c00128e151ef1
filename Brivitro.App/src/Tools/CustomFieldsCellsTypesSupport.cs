using System.Linq;
using Brivitro.DataProcessing.CustomFields;
using DevExpress.XtraGrid.Views.Grid;

namespace Brivitro.App.Tools
{
    /// <summary>
    /// The custom field columns of the grids (their Tag holds the field's definition).
    /// </summary>
    public static class CustomFieldsCellsTypesSupport
    {
        /// <summary>
        /// Puts the shown custom field columns in the order of their definitions, where the first
        /// of them stands now.
        /// </summary>
        public static void SortCustomColumns(GridView gridView)
        {
            var customColumns = gridView?.Columns
                .Where(x => x.Visible && x.Tag is CustomFieldRowExtended)
                .OrderBy(x => ((CustomFieldRowExtended)x.Tag).OrdinalPosition)
                .ToList();
            if (customColumns == null || customColumns.Count == 0)
            {
                return;
            }

            int firstIndex = customColumns.Min(x => x.VisibleIndex);
            gridView.BeginUpdate();
            try
            {
                for (int i = 0; i < customColumns.Count; i++)
                {
                    customColumns[i].VisibleIndex = firstIndex + i;
                }
            }
            finally
            {
                gridView.EndUpdate();
            }
        }
    }
}
