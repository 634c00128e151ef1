/*
 * Supplies menu views with a helper that renumbers tree-list columns. The visible columns are
 * placed in the order given, after a number of fixed leading positions.
 */
using Brivitro.App.UserControls.Base;
using DevExpress.XtraTreeList.Columns;

namespace Brivitro.App.MenuTree.Views
{
    public class BaseMenuControl : BaseUserControl
    {
        /// <summary>
        /// Derived views override this to reserve leading column positions that reordering must not
        /// touch.
        /// </summary>
        protected virtual int MaxStaticColumnsIndex => 0;

        /// <summary>
        /// Hidden columns are skipped and take no slot. With base 0 and columns [A visible, B
        /// hidden, C visible], A gets index 1 and C gets 2.
        /// </summary>
        protected void SetVisibleColumnsOrder(params TreeListColumn[] columns)
        {
            var index = MaxStaticColumnsIndex;
            var correctColumnIndexModifier = 1;
            for (int i = 0; i < columns.Length; i++)
            {
                if (columns[i].Visible)
                {
                    columns[i].VisibleIndex = index + correctColumnIndexModifier;
                    correctColumnIndexModifier++;
                }
            }
        }
    }
}
