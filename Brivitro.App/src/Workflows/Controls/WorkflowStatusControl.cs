/*
 * Wraps a DevExpress combo box in a user control so a list of workflow status objects can be shown
 * by name and one picked. Callers fill it through SetDataSource, which replaces the items and
 * preselects a status without raising StatusChanged. After that, each selection change raises
 * StatusChanged, and SelectedStatusId reads the chosen id.
 */
using Brivitro.App.Workflows.Controllers;
using Brivitro.App.Workflows.Models;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Workflows.Controls
{
    /// <summary>
    /// Drop-down for picking the workflow status of an object.
    /// </summary>
    public class WorkflowStatusControl : UserControl
    {
        protected ComboBoxEdit workflowComboBoxEdit;

        public WorkflowStatusControl()
        {
            workflowComboBoxEdit = new ComboBoxEdit
            {
                Name = "workflowComboBoxEdit",
                Dock = DockStyle.Fill
            };
            // The user can only choose from the list, never type free text.
            workflowComboBoxEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            workflowComboBoxEdit.Properties.AllowHtmlDraw = DefaultBoolean.True;
            workflowComboBoxEdit.CustomDisplayText += workflowComboBoxEdit_CustomDisplayText;
            workflowComboBoxEdit.SelectedValueChanged += workflowComboBoxEdit_SelectedValueChanged;
            Controls.Add(workflowComboBoxEdit);
            // Sizes the control to the editor's own height, since the editor fills the control.
            Height = workflowComboBoxEdit.Height;
        }

        /// <summary>
        /// Raised when the user picks another status.
        /// </summary>
        public event Action StatusChanged;

        /// <summary>
        /// Null when nothing is selected.
        /// </summary>
        public int? SelectedStatusId => (workflowComboBoxEdit.SelectedItem as WorkflowStatusObject)?.WorkflowStatusId;

        /// <summary>
        /// Fills the list with the statuses and selects the one with the given id, if any.
        /// </summary>
        public virtual void SetDataSource(List<WorkflowStatusObject> statuses, int? statusId, IWorkflowsDataController workflowsDataController)
        {
            // Detached so that filling the list and preselecting an item do not raise
            // StatusChanged.
            workflowComboBoxEdit.SelectedValueChanged -= workflowComboBoxEdit_SelectedValueChanged;
            workflowComboBoxEdit.Properties.Items.Clear();
            workflowComboBoxEdit.Properties.Items.AddRange((statuses ?? new List<WorkflowStatusObject>()).Cast<object>().ToArray());
            // When no status matches the id, the selection becomes null.
            workflowComboBoxEdit.SelectedItem = statuses?.FirstOrDefault(x => x.WorkflowStatusId == statusId);
            workflowComboBoxEdit.SelectedValueChanged += workflowComboBoxEdit_SelectedValueChanged;
        }

        protected virtual void workflowComboBoxEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Items show their Name; any other value keeps its default text.
            if (e.Value is WorkflowStatusObject workflow)
            {
                e.DisplayText = workflow.Name;
            }
        }

        protected virtual void workflowComboBoxEdit_SelectedValueChanged(object sender, EventArgs e)
        {
            StatusChanged?.Invoke();
        }
    }
}
