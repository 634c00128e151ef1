using Brivitro.App.GlossaryEntriesTypes.Models;
using Brivitro.Resources;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.App.GlossaryEntriesTypes.Forms
{
    /// <summary>
    /// Dialog that lists the glossary entry types with buttons to add, edit, delete and save them.
    /// </summary>
    public class GlossaryEntryTypesConfigurationView : Form, IGlossaryEntryTypesConfigurationView
    {
        private readonly DataGridView grid;
        private readonly BindingSource bindingSource;
        private readonly Button addButton;
        private readonly Button editButton;
        private readonly Button removeButton;
        private readonly Button saveButton;
        private readonly Button closeButton;
        private readonly ToolTip toolTip;

        public event Action AddEntryType;
        public event Action<object> EditEntryType;
        public event Action<object> DeleteEntryType;
        public event Action<bool> OnSave;
        public event Func<bool> OnClose;

        public GlossaryEntryTypesConfigurationView()
        {
            Text = Strings.GlossaryEntryType;
            Size = new Size(640, 420);
            StartPosition = FormStartPosition.CenterParent;
            toolTip = new ToolTip();
            bindingSource = new BindingSource();

            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                DataSource = bindingSource
            };
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(GlossaryEntryTypeRow.Title), HeaderText = Strings.GlossaryEntryType_Title_Column, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(GlossaryEntryTypeRow.ListName), HeaderText = Strings.GlossaryEntryType_ListName_Column, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(GlossaryEntryTypeRow.IconId), HeaderText = Strings.GlossaryEntryType_Icon_Column });
            grid.CellDoubleClick += (sender, e) => { if (e.RowIndex >= 0) EditEntryType?.Invoke(SelectedRow); };

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.LeftToRight };
            addButton = new Button { Text = "Add" };
            editButton = new Button { Text = "Edit" };
            removeButton = new Button { Text = "Remove" };
            saveButton = new Button { Text = "Save" };
            closeButton = new Button { Text = "Close" };
            buttons.Controls.AddRange(new Control[] { addButton, editButton, removeButton, saveButton, closeButton });

            Controls.Add(grid);
            Controls.Add(buttons);

            addButton.Click += (sender, e) => AddEntryType?.Invoke();
            editButton.Click += (sender, e) => EditEntryType?.Invoke(SelectedRow);
            removeButton.Click += (sender, e) => DeleteEntryType?.Invoke(SelectedRow);
            saveButton.Click += (sender, e) => OnSave?.Invoke(false);
            closeButton.Click += (sender, e) => Close();
            FormClosing += (sender, e) => { if (OnClose != null && !OnClose()) e.Cancel = true; };
        }

        private GlossaryEntryTypeRow SelectedRow => bindingSource.Current as GlossaryEntryTypeRow;

        public List<GlossaryEntryTypeRow> GlossaryEntryTypes
        {
            set { bindingSource.DataSource = value ?? new List<GlossaryEntryTypeRow>(); }
        }

        public void RefreshGrid()
        {
            bindingSource.ResetBindings(false);
        }

        public void EnableRemoveButton(bool enabled)
        {
            removeButton.Enabled = enabled;
        }

        public void EnableEditButton(bool enabled)
        {
            editButton.Enabled = enabled;
        }

        public void SetRemoveButtonTooltip(string message)
        {
            toolTip.SetToolTip(removeButton, message);
        }

        /// <summary>
        /// Selects the row of the entry type, when it is listed.
        /// </summary>
        public void FocusRow(GlossaryEntryTypeRow glossaryEntryTypeRow)
        {
            int index = bindingSource.IndexOf(glossaryEntryTypeRow);
            if (index >= 0)
            {
                bindingSource.Position = index;
            }
        }
    }
}
