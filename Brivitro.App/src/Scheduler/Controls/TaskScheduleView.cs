/*
 * Collects a task's recurrence settings in a two-column grid of editors and hands them to a
 * presenter on demand. Every editor goes through AddRow, which gives it a caption, registers it by
 * its Name for SetError and makes any value change raise SchedulingDataChanged with no payload.
 * The listener then calls GetRepeatabilityRawData to read all editors at once, and answers with
 * ClearErrors, SetError and SetNextOccurrencesDescription. Only the repeatability choice changes
 * which editors are enabled.
 */
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Models;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Controls
{
    /// <summary>
    /// Schedule of a task: how often it repeats, on which days, from when and in which time zone,
    /// with the next occurrences shown below. Every change is reported so the presenter can
    /// describe the new occurrences.
    /// </summary>
    public class TaskScheduleView : UserControl, ITaskScheduleView
    {
        private readonly ComboBoxEdit repeatabilityComboBoxEdit;
        private readonly SpinEdit daysRecurSpinEdit;
        private readonly CheckedComboBoxEdit weekDaysTextEdit;
        private readonly SpinEdit monthsRecurSpinEdit;
        private readonly ComboBoxEdit daysDeclarationComboBoxEdit;
        private readonly CheckedComboBoxEdit onDaysCheckEdit;
        private readonly DateEdit startDateEdit;
        private readonly ComboBoxEdit timeZoneComboBoxEdit;
        private readonly LabelControl nextOccurrencesLabelControl;
        private readonly DXErrorProvider errorProvider;
        /// <summary>
        /// Filled only by AddRow and keyed by each editor's Name, so SetError addresses an editor
        /// by a string such as "daysRecurSpinEdit". The caption labels and the occurrences label
        /// are never in it.
        /// </summary>
        private readonly Dictionary<string, Control> controlsByName = new Dictionary<string, Control>();

        public TaskScheduleView()
        {
            TableLayoutPanel layout = new TableLayoutPanel { Name = "layoutPanel", Dock = DockStyle.Fill, ColumnCount = 2 };

            repeatabilityComboBoxEdit = new ComboBoxEdit { Name = "repeatabilityComboBoxEdit" };
            // The items are boxed JobRepeatability values, which lets the later nullable-enum
            // casts recover the choice; anything else in SelectedItem reads as null.
            repeatabilityComboBoxEdit.Properties.Items.AddRange(Enum.GetValues(typeof(JobRepeatability)).Cast<object>().ToArray());
            // Daily is the default, and the SetControlsVisibility call at the end of the
            // constructor enables the days spin editor to match it.
            repeatabilityComboBoxEdit.SelectedItem = JobRepeatability.Daily;

            daysRecurSpinEdit = new SpinEdit { Name = "daysRecurSpinEdit", Value = 1 };
            weekDaysTextEdit = new CheckedComboBoxEdit { Name = "weekDaysTextEdit" };
            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
            {
                // The item value is the DayOfWeek itself, so the checked values can be cast
                // straight back to DayOfWeek; the list runs Sunday to Saturday in enum order.
                weekDaysTextEdit.Properties.Items.Add(day, day.ToString());
            }

            monthsRecurSpinEdit = new SpinEdit { Name = "monthsRecurSpinEdit", Value = 1 };
            daysDeclarationComboBoxEdit = new ComboBoxEdit { Name = "daysDeclarationComboBoxEdit" };
            daysDeclarationComboBoxEdit.Properties.Items.AddRange(Enum.GetValues(typeof(DaysDeclarationType)).Cast<object>().ToArray());
            daysDeclarationComboBoxEdit.SelectedItem = DaysDeclarationType.DaysOfMonth;
            onDaysCheckEdit = new CheckedComboBoxEdit { Name = "onDaysCheckEdit" };
            // Days 1 to 31 are stored as int item values, which GetRepeatabilityRawData casts back
            // to int.
            for (int day = 1; day <= 31; day++)
            {
                onDaysCheckEdit.Properties.Items.Add(day, day.ToString());
            }

            startDateEdit = new DateEdit { Name = "startDateEdit", DateTime = DateTime.Now };
            timeZoneComboBoxEdit = new ComboBoxEdit { Name = "timeZoneComboBoxEdit" };
            timeZoneComboBoxEdit.Properties.Items.AddRange(TimeZoneInfo.GetSystemTimeZones().Cast<object>().ToArray());
            timeZoneComboBoxEdit.SelectedItem = TimeZoneInfo.Local;
            nextOccurrencesLabelControl = new LabelControl { Name = "nextOccurrencesLabelControl", AutoSize = true };

            // With two columns the panel fills cells left to right, so each AddRow call makes one
            // caption-then-editor row, and the call order is the row order on screen.
            AddRow(layout, "Repeat:", repeatabilityComboBoxEdit);
            AddRow(layout, "Every (days):", daysRecurSpinEdit);
            AddRow(layout, "On week days:", weekDaysTextEdit);
            AddRow(layout, "Every (months):", monthsRecurSpinEdit);
            AddRow(layout, "Days:", daysDeclarationComboBoxEdit);
            AddRow(layout, "On days:", onDaysCheckEdit);
            AddRow(layout, "Start:", startDateEdit);
            AddRow(layout, "Time zone:", timeZoneComboBoxEdit);
            layout.Controls.Add(nextOccurrencesLabelControl);
            // Spanning both columns gives the occurrences text a full-width last row of its own.
            layout.SetColumnSpan(nextOccurrencesLabelControl, 2);
            Controls.Add(layout);

            errorProvider = new DXErrorProvider(this);
            // A repeatability change also raises SchedulingDataChanged through the handler AddRow
            // attached, so listeners see it as well.
            repeatabilityComboBoxEdit.SelectedValueChanged += (sender, e) => SetControlsVisibility();
            SetControlsVisibility();
        }

        public event Action SchedulingDataChanged;

        public SchedulerJobRepeatabilityRawData GetRepeatabilityRawData()
        {
            // Builds a new snapshot on every call and reads disabled editors too. The int casts
            // truncate spin values, so 2.9 becomes 2. A time zone selection that is not a
            // TimeZoneInfo falls back to the local zone.
            return new SchedulerJobRepeatabilityRawData(
                repeatabilityComboBoxEdit.SelectedItem as JobRepeatability?,
                (int)daysRecurSpinEdit.Value,
                weekDaysTextEdit.Properties.Items.GetCheckedValues().Cast<DayOfWeek>().ToList(),
                (int)monthsRecurSpinEdit.Value,
                daysDeclarationComboBoxEdit.SelectedItem as DaysDeclarationType?,
                onDaysCheckEdit.Properties.Items.GetCheckedValues().Cast<int>().ToList(),
                startDateEdit.DateTime,
                timeZoneComboBoxEdit.SelectedItem as TimeZoneInfo ?? TimeZoneInfo.Local);
        }

        public void SetError(string control, string message)
        {
            // A name with no registered editor is ignored, and no error is shown.
            if (controlsByName.TryGetValue(control, out Control errorControl))
            {
                errorProvider.SetError(errorControl, message);
            }
        }

        public void ClearErrors()
        {
            errorProvider.ClearErrors();
        }

        public void SetNextOccurrencesDescription(string schedulingDetails)
        {
            nextOccurrencesLabelControl.Text = schedulingDetails;
        }

        private void AddRow(TableLayoutPanel layout, string caption, BaseEdit edit)
        {
            edit.Dock = DockStyle.Fill;
            // Fires for every registered editor, enabled or not, on each value change, so a
            // listener may run many times while the user edits.
            edit.EditValueChanged += (sender, e) => SchedulingDataChanged?.Invoke();
            layout.Controls.Add(new LabelControl { Text = caption, AutoSize = true });
            layout.Controls.Add(edit);
            // The indexer overwrites, so an editor with a repeated Name replaces the earlier one
            // as SetError's target.
            controlsByName[edit.Name] = edit;
        }

        /// <summary>
        /// Shows only the fields the chosen repeatability uses.
        /// </summary>
        private void SetControlsVisibility()
        {
            // With no enum value selected this is null and matches no case, so all five dependent
            // editors are disabled. Monthly, for example, enables the months spin and both day
            // editors and disables the rest.
            JobRepeatability? repeatability = repeatabilityComboBoxEdit.SelectedItem as JobRepeatability?;
            daysRecurSpinEdit.Enabled = repeatability == JobRepeatability.Daily;
            weekDaysTextEdit.Enabled = repeatability == JobRepeatability.Weekly;
            monthsRecurSpinEdit.Enabled = repeatability == JobRepeatability.Monthly;
            daysDeclarationComboBoxEdit.Enabled = repeatability == JobRepeatability.Monthly;
            onDaysCheckEdit.Enabled = repeatability == JobRepeatability.Monthly;
        }
    }
}
