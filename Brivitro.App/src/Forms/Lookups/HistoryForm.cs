/*
 * Shows the stored history of one field of one object in a read-only grid. The caller builds the
 * form with a history service, optionally sets CustomField, and then calls SetParameters.
 * SetParameters builds the window title and the header text from the field and object names, then
 * loads the rows and binds them newest first. Nothing is loaded before SetParameters is called.
 */
using Brivitro.App.History.Services;
using Brivitro.CustomControls;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Helpers;
using Brivitro.Model.Data.History;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Forms.Lookups
{
    /// <summary>
    /// Shows the history of one field of one object (its description, title or a custom field):
    /// each saved value with when and by whom it was saved, newest first.
    /// </summary>
    public class HistoryForm : BaseXtraForm
    {
        private readonly IHistoryService historyService;
        private readonly LabelControl objectLabelControl;
        private readonly GridControl historyGridControl;
        private readonly GridView historyGridView;

        public HistoryForm(IHistoryService historyService)
        {
            this.historyService = historyService;

            Size = new Size(720, 460);
            MinimizeBox = false;
            ShowInTaskbar = false;

            // Header label with a fixed height of 30 pixels that shows the field, the object type
            // and the object name, with an optional icon.
            objectLabelControl = new LabelControl { Name = "objectLabelControl", Dock = DockStyle.Top, AutoSize = false, Height = 30, Padding = new Padding(6) };
            historyGridView = new GridView();
            // The grid is read-only; history rows cannot be edited here.
            historyGridView.OptionsBehavior.Editable = false;
            historyGridView.Columns.AddRange(new[]
            {
                new GridColumn { FieldName = nameof(HistoryModel.Datetime), Caption = "Saved", Visible = true },
                new GridColumn { FieldName = nameof(HistoryModel.CreatedBy), Caption = "By", Visible = true },
                new GridColumn { FieldName = nameof(HistoryModel.ValuePlain), Caption = "Value", Visible = true }
            });
            historyGridControl = new GridControl { Name = "historyGridControl", Dock = DockStyle.Fill };
            historyGridControl.MainView = historyGridView;
            var closeSimpleButton = new SimpleButton { Name = "closeSimpleButton", Text = "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            // Docking is laid out in reverse order of addition, so the label and the button claim
            // the top and bottom edges first and the Fill grid takes the space between them.
            Controls.Add(historyGridControl);
            Controls.Add(closeSimpleButton);
            Controls.Add(objectLabelControl);
            CancelButton = closeSimpleButton;
        }

        /// <summary>
        /// The custom field whose history is shown; null for the title or the description.
        /// </summary>
        public CustomFieldRowExtended CustomField { get; set; }

        /// <summary>
        /// Type of the documentation, when the object is one.
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? DatabaseType { get; set; }

        public void SetParameters(int objectId, string fieldName, string name, string schema, bool? showSchema, bool? showSchemaOverride,
            string title, string tableName, string objectType, string subtype, string source, Image icon = null)
        {
            // A custom field's title is preferred to the raw field name.
            string fieldTitle = CustomField?.Title ?? fieldName;
            // The override decides first, then showSchema, and finally false. E.g. override null
            // with showSchema true shows the schema.
            string objectName = NamesGenerator.GetNameWithSchema(schema, name, showSchemaOverride ?? showSchema ?? false);
            if (!string.IsNullOrEmpty(title))
            {
                // A non-empty title is appended in brackets after the name.
                objectName += " (" + title + ")";
            }

            Text = "History of " + fieldTitle;
            // Falls back to the raw objectType string when no single-object name is returned for
            // it.
            objectLabelControl.Text = fieldTitle + " of " + (SharedObjectTypeEnum.TypeToStringForSingle(SharedObjectTypeEnum.StringToType(objectType)) ?? objectType) + " " + objectName;
            objectLabelControl.ImageOptions.Image = icon;

            // A null result from the service becomes an empty list, so the grid shows no rows.
            List<HistoryModel> history = historyService.SelectHistoryRows(objectId, fieldName, tableName) ?? new List<HistoryModel>();
            // A sorted copy is bound, newest Datetime first.
            historyGridControl.DataSource = history.OrderByDescending(x => x.Datetime).ToList();
        }
    }
}
