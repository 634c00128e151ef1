/*
 * Builds one RepositoryItemLookUpEdit for editing workflow status cells. The bound rows supply
 * WorkflowStatusId as the stored value and DisplayName as the shown text. The dropdown lists an
 * image column and a name column, with no header, footer or grid lines. Create returns the same
 * stored item on every call, so all editors that use it share its settings.
 */
using DevExpress.XtraEditors;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace Brivitro.App.Workflows.Controls
{
    public class WorkflowStatusRepositoryItemFactory
    {
        private readonly RepositoryItemLookUpEdit riLookupEdit;

        public WorkflowStatusRepositoryItemFactory()
        {
            // AllowNullInput False keeps the cell from being cleared to null, and ExportMode
            // DisplayText exports the shown name rather than the id. The popup's minimum height of
            // 0 constrains only its width.
            var riLookUpEdit = new RepositoryItemLookUpEdit()
            {
                AllowFocused = false,
                AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True,
                AllowNullInput = DevExpress.Utils.DefaultBoolean.False,
                DropDownRows = 7,
                DisplayMember = "DisplayName",
                ValueMember = "WorkflowStatusId",
                ShowHeader = false,
                ShowFooter = false,
                ShowLines = false,
                PopupFormMinSize = new System.Drawing.Size(150, 0),
                TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor,
                ExportMode = DevExpress.XtraEditors.Repository.ExportMode.DisplayText
            };
            riLookupEdit = riLookUpEdit;

            // The field names "Image" and "Name" must match properties of the bound rows, and the
            // first column is untitled and fixed at 40 pixels wide.
            riLookupEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                        new LookUpColumnInfo("Image", "", 40){MaxWidth = 40},
                        new LookUpColumnInfo("Name")
                 });
        }

        public RepositoryItemLookUpEdit Create()
        {
            return riLookupEdit;
        }
    }
}
