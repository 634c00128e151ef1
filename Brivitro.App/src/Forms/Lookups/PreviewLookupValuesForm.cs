using Brivitro.App.UserControls.WindowControls;
using Brivitro.CustomControls;
using Brivitro.Model.Data.Lookups;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.App.Forms.Lookups
{
    /// <summary>
    /// A window beside the main window that shows the approved values of one lookup, so they can
    /// be read while documenting. Only one is open at a time: showing another lookup retargets it.
    /// </summary>
    public class PreviewLookupValuesForm : BaseXtraForm
    {
        private LabelControl lookupLabelControl;
        private GridControl valuesGridControl;
        private GridView valuesGridView;

        public PreviewLookupValuesForm()
        {
            // LookupsHelper finds the open preview by this name.
            Name = nameof(PreviewLookupValuesForm);
            Size = new Size(420, 520);
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            MinimizeBox = false;
        }

        public int LookupId { get; private set; }
        public int LookupDatabaseId { get; private set; }

        /// <summary>
        /// Builds the window's controls.
        /// </summary>
        public void Init()
        {
            lookupLabelControl = new LabelControl { Name = "lookupLabelControl", Dock = DockStyle.Top, AutoSize = false, Height = 28, Padding = new Padding(6) };
            valuesGridView = new GridView();
            valuesGridView.OptionsBehavior.Editable = false;
            valuesGridView.Columns.AddRange(new[]
            {
                new GridColumn { FieldName = nameof(LookupValueObject.Value), Caption = "Value", Visible = true },
                new GridColumn { FieldName = nameof(LookupValueObject.Title), Caption = "Title", Visible = true },
                new GridColumn { FieldName = nameof(LookupValueObject.Description), Caption = "Description", Visible = true }
            });
            valuesGridControl = new GridControl { Name = "valuesGridControl", Dock = DockStyle.Fill };
            valuesGridControl.MainView = valuesGridView;
            Controls.Add(valuesGridControl);
            Controls.Add(lookupLabelControl);
        }

        public void SetParameters(int lookupId, int lookupDatabaseId, string lookupName, IMetadataEditorUserControl metadataEditorUserControl)
        {
            LookupId = lookupId;
            LookupDatabaseId = lookupDatabaseId;
            Text = "Values of the '" + lookupName + "' Lookup";
            lookupLabelControl.Text = "Approved values of the '" + lookupName + "' Lookup:";

            var owner = metadataEditorUserControl?.FindForm();
            if (owner != null && Owner == null && !Visible)
            {
                Owner = owner;
                Location = new Point(owner.Right - Width - 24, owner.Top + 80);
            }

            List<LookupValueObject> values = StaticData.UnitOfWork.Lookups.GetApprovedLookupValues(lookupId);
            valuesGridControl.DataSource = values;
        }
    }
}
