using Brivitro.App.Tools.Exceptions;
using Brivitro.CustomControls;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Forms
{
    /// <summary>
    /// Dialog that edits the repository's custom fields: their titles, types, descriptions and the
    /// kinds of objects they show on; fields are added in the free slots the licence allows and
    /// removed with their values. Saving writes them all at once.
    /// </summary>
    public class CustomFieldsForm : BaseXtraForm
    {
        private readonly int customFieldsLimit;
        private readonly List<CustomFieldRow> storedFields;
        private readonly List<CustomFieldRow> removedFields = new List<CustomFieldRow>();
        private readonly GridView fieldsGridView;

        public CustomFieldsForm(Form parentForm, int customFieldsLimit)
        {
            Owner = parentForm;
            this.customFieldsLimit = customFieldsLimit;
            storedFields = ReadFields();
            Fields = new BindingList<CustomFieldRow>(ReadFields());

            Text = "Custom fields";
            Size = new Size(860, 480);
            MinimizeBox = false;
            ShowInTaskbar = false;

            fieldsGridView = new GridView();
            fieldsGridView.OptionsSelection.MultiSelect = true;
            foreach (var (fieldName, caption) in new[]
            {
                (nameof(CustomFieldRow.Title), "Title"), (nameof(CustomFieldRow.Type), "Type"), (nameof(CustomFieldRow.Description), "Description"),
                (nameof(CustomFieldRow.DocumentationVisibility), "Documentations"), (nameof(CustomFieldRow.TableVisibility), "Tables"),
                (nameof(CustomFieldRow.ColumnVisibility), "Columns"), (nameof(CustomFieldRow.ProcedureVisibility), "Procedures"),
                (nameof(CustomFieldRow.ParameterVisibility), "Parameters"), (nameof(CustomFieldRow.ReportVisibility), "Reports"),
                (nameof(CustomFieldRow.TermVisibility), "Glossary"), (nameof(CustomFieldRow.LookupVisibility), "Lookups"),
                (nameof(CustomFieldRow.DomainVisibility), "Domains")
            })
            {
                fieldsGridView.Columns.Add(new GridColumn { FieldName = fieldName, Caption = caption, Visible = true });
            }
            var fieldsGridControl = new GridControl { Name = "fieldsGridControl", Location = new Point(12, 12), Size = new Size(818, 380), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, DataSource = Fields };
            fieldsGridControl.MainView = fieldsGridView;

            var addSimpleButton = new SimpleButton { Name = "addSimpleButton", Text = "Add field", Location = new Point(12, 402), Size = new Size(100, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            var removeSimpleButton = new SimpleButton { Name = "removeSimpleButton", Text = "Remove", Location = new Point(118, 402), Size = new Size(90, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            var saveSimpleButton = new SimpleButton { Name = "saveSimpleButton", Text = "Save", Location = new Point(664, 402), Size = new Size(80, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            var cancelSimpleButton = new SimpleButton { Name = "cancelSimpleButton", Text = "Cancel", Location = new Point(750, 402), Size = new Size(80, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { fieldsGridControl, addSimpleButton, removeSimpleButton, saveSimpleButton, cancelSimpleButton });
            CancelButton = cancelSimpleButton;

            addSimpleButton.Click += (s, e) => AddField();
            removeSimpleButton.Click += (s, e) => Remove(fieldsGridView.GetSelectedRows().Select(x => fieldsGridView.GetRow(x)).OfType<CustomFieldRow>().ToList());
            saveSimpleButton.Click += (s, e) => Save();
        }

        public BindingList<CustomFieldRow> Fields { get; }

        private List<CustomFieldRow> ReadFields() =>
            StaticData.UnitOfWork.CustomField.GetCustomFields(customFieldsLimit).Select(x => new CustomFieldRow(x)).ToList();

        /// <summary>
        /// A text field in the first slot (field1, field2 ...) that no field holds or gives up in this
        /// save; none when the licence's slots are taken.
        /// </summary>
        public CustomFieldRow AddField()
        {
            var taken = Fields.Concat(removedFields).Select(x => x.FieldName).ToHashSet(StringComparer.OrdinalIgnoreCase);
            int? slot = Enumerable.Range(1, customFieldsLimit).Cast<int?>().FirstOrDefault(x => !taken.Contains("field" + x));
            if (slot == null)
            {
                App.Tools.MessageBoxes.GeneralMessageBoxesHandling.Show($"The licence allows {customFieldsLimit} custom fields.", "No free custom field",
                    MessageBoxButtons.OK, MessageBoxIcon.Information, null, 1, this);
                return null;
            }
            var field = new CustomFieldRow { FieldName = "field" + slot, Title = "Custom field " + slot, Type = CustomFieldTypeEnum.CustomFieldType.Text };
            Fields.Add(field);
            return field;
        }

        public void Remove(IEnumerable<CustomFieldRow> fields)
        {
            foreach (var field in fields.ToList())
            {
                Fields.Remove(field);
                if (field.CustomFieldId != 0)
                {
                    removedFields.Add(field);
                }
            }
        }

        private void Save()
        {
            try
            {
                fieldsGridView.CloseEditor();
                var prepared = StaticData.UnitOfWork.CustomField.GetPreparedCustomFields(Fields, removedFields, storedFields);
                if (StaticData.UnitOfWork.CustomField.UpdateCustomFields(prepared))
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while saving the custom fields:", this);
            }
        }
    }
}
