using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.ComponentModel;

namespace Brivitro.App.UserControls
{
    /// <summary>
    /// Settings of <see cref="CustomMemoEdit"/>: a memo item without scroll bars whose editor grows
    /// with its text. Inside a grid, plain Enter closes the editor and Up/Down at the first or last
    /// line move to the neighbouring row.
    /// </summary>
    [UserRepositoryItem("RegisterAutoHeightMemoEdit")]
    public class RepositoryItemAutoHeightMemoEdit : BrivitroRepositoryItemMemoEdit
    {
        public const string CustomEditName = "AutoHeightMemoEdit";

        static RepositoryItemAutoHeightMemoEdit()
        {
            RegisterAutoHeightMemoEdit();
        }

        public RepositoryItemAutoHeightMemoEdit()
        {
            Init();
        }

        /// <summary>
        /// Adds the editor to the registry once; later calls do nothing.
        /// </summary>
        public static void RegisterAutoHeightMemoEdit()
        {
            if (EditorRegistrationInfo.Default.Editors.Contains(CustomEditName))
            {
                return;
            }

            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(CustomEditName, typeof(CustomMemoEdit),
                typeof(RepositoryItemAutoHeightMemoEdit), typeof(TextEditViewInfo), new TextEditPainter(), true));
        }

        [Browsable(false)]
        public override string EditorTypeName
        {
            get { return CustomEditName; }
        }

        protected override void CloseEditor(object sender)
        {
            GetGridView(sender)?.CloseEditor();
        }

        public override void ProcessToNewRowOnKeyDown(object sender)
        {
            GridView gridView = GetGridView(sender);
            if (gridView == null)
            {
                return;
            }

            gridView.CloseEditor();
            gridView.MoveNext();
        }

        public override void ProcessToNewRowOnKeyUp(object sender)
        {
            GridView gridView = GetGridView(sender);
            if (gridView == null)
            {
                return;
            }

            gridView.CloseEditor();
            gridView.MovePrev();
        }

        /// <summary>
        /// The grid view that hosts the in-place editor, or null outside a grid.
        /// </summary>
        private static GridView GetGridView(object sender)
        {
            return (GetMemoEdit(sender)?.Parent as GridControl)?.FocusedView as GridView;
        }
    }
}
