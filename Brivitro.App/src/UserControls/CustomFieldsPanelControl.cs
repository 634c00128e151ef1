using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.EventArgsDef;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.Common.CustomFields;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.UserControls
{
    /// <summary>
    /// The custom fields of an object in its panel: one row per field with the field's title, an
    /// editor for its value and a link that shows the field's history.
    /// </summary>
    public class CustomFieldsPanelControl : XtraUserControl
    {
        private const int RowHeight = 26;
        private const int LabelWidth = 160;
        private const int HistoryLinkWidth = 50;

        private readonly TableLayoutPanel fieldsTableLayoutPanel;

        public CustomFieldsPanelControl()
        {
            fieldsTableLayoutPanel = new TableLayoutPanel
            {
                Name = "fieldsTableLayoutPanel",
                Dock = DockStyle.Top,
                AutoSize = true,
                ColumnCount = 3
            };
            fieldsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, LabelWidth));
            fieldsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            fieldsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, HistoryLinkWidth));
            Controls.Add(fieldsTableLayoutPanel);
        }

        /// <summary>
        /// The editors of the fields, in the order they are shown.
        /// </summary>
        public List<CustomFieldControl> FieldControls { get; } = new List<CustomFieldControl>();

        /// <summary>
        /// Raised when the value of any field's editor starts changing.
        /// </summary>
        public event EventHandler EditValueChanging;

        /// <summary>
        /// Raised when the user asks for a field's history; the arguments are a
        /// <see cref="TextEventArgs"/> holding the field's name (e.g. "field3").
        /// </summary>
        public event EventHandler ShowHistoryClick;

        /// <summary>
        /// Shows an editor for each of the fields, ordered by their position. Every value change is
        /// reported to <paramref name="editValueChanged"/>; the layout item hosting the panel gets a
        /// height that fits all rows.
        /// </summary>
        public void LoadFields(IEnumerable<CustomFieldDefinition> fields, EventHandler editValueChanged, LayoutControlItem layoutControlItem, bool readOnly)
        {
            fieldsTableLayoutPanel.SuspendLayout();
            fieldsTableLayoutPanel.Controls.Clear();
            fieldsTableLayoutPanel.RowStyles.Clear();
            foreach (CustomFieldControl fieldControl in FieldControls)
            {
                fieldControl.Dispose();
            }
            FieldControls.Clear();

            int row = 0;
            foreach (CustomFieldDefinition field in (fields ?? Enumerable.Empty<CustomFieldDefinition>()).OrderBy(x => x.OrdinalPosition))
            {
                var titleLabelControl = new LabelControl
                {
                    Text = field.CustomField?.Title,
                    Dock = DockStyle.Fill
                };

                var fieldControl = new CustomFieldControl(field)
                {
                    Dock = DockStyle.Fill,
                    ReadOnly = readOnly
                };
                fieldControl.EditValueChanging += (s, e) => EditValueChanging?.Invoke(s, e);
                if (editValueChanged != null)
                {
                    fieldControl.EditValueChanged += editValueChanged;
                }

                string fieldName = field.ColumnName;
                var historyLinkLabel = new LinkLabel
                {
                    Text = "History",
                    Dock = DockStyle.Fill,
                    TextAlign = ContentAlignment.MiddleLeft
                };
                historyLinkLabel.LinkClicked += (s, e) => ShowHistoryClick?.Invoke(this, new TextEventArgs(fieldName));

                fieldsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, RowHeight));
                fieldsTableLayoutPanel.Controls.Add(titleLabelControl, 0, row);
                fieldsTableLayoutPanel.Controls.Add(fieldControl, 1, row);
                fieldsTableLayoutPanel.Controls.Add(historyLinkLabel, 2, row);
                FieldControls.Add(fieldControl);
                row++;
            }

            fieldsTableLayoutPanel.RowCount = row;
            fieldsTableLayoutPanel.ResumeLayout();

            if (layoutControlItem != null)
            {
                int height = Math.Max(RowHeight, row * RowHeight + Padding.Vertical);
                layoutControlItem.SizeConstraintsType = SizeConstraintsType.Custom;
                layoutControlItem.MinSize = new Size(layoutControlItem.MinSize.Width, height);
                layoutControlItem.MaxSize = new Size(layoutControlItem.MaxSize.Width, height);
            }
        }

        /// <summary>
        /// Takes the values in the editors as the fields' values.
        /// </summary>
        public void UpdateDefinitionValues()
        {
            foreach (CustomFieldControl fieldControl in FieldControls.Where(x => x.Definition != null))
            {
                fieldControl.Definition.FieldValue = fieldControl.Value;
            }
        }

        /// <summary>
        /// Writes the values in the editors into the row's custom fields.
        /// </summary>
        public void SetCustomFieldsValuesInRow(BasicRow basicRow)
        {
            if (basicRow?.CustomFields == null)
            {
                return;
            }

            foreach (CustomFieldControl fieldControl in FieldControls.Where(x => x.FieldName != null))
            {
                basicRow.CustomFields.SetCustomFieldValue(fieldControl.FieldName, fieldControl.Value);
            }
        }

        /// <summary>
        /// Shows the values read with an object.
        /// </summary>
        public void SetCustomFieldsValues(CustomFieldsData customFieldsData)
        {
            if (customFieldsData == null)
            {
                return;
            }

            foreach (CustomFieldControl fieldControl in FieldControls.Where(x => x.FieldName != null))
            {
                fieldControl.Value = customFieldsData.GetField(fieldControl.FieldName);
            }
        }

        /// <summary>
        /// Shows the values held by an object's custom fields.
        /// </summary>
        public void SetCustomFieldsValues(CustomFieldContainer customFieldContainer)
        {
            if (customFieldContainer == null)
            {
                return;
            }

            foreach (CustomFieldControl fieldControl in FieldControls.Where(x => x.FieldName != null))
            {
                fieldControl.Value = customFieldContainer.GetCustomFieldValue(fieldControl.FieldName);
            }
        }
    }
}
