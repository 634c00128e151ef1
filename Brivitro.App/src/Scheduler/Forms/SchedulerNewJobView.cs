/*
 * Builds, in code, a form for creating or editing a scheduled task. The form acts as a passive
 * view: it raises events and leaves validation, saving and whether it may close to a presenter. A
 * presenter calls Setup first, which embeds the schedule control and fills the task types,
 * databases and severity checks. It then sets SchedulerJobRawData to load an existing task, or
 * null for a new one. User edits pass through RaiseChange, which sets AnythingModified, clears
 * error marks and forwards the matching event, while the settingData flag mutes all of that while
 * the form is filled from data. Save closes with an OK result unless SaveEvent returns false; any
 * other close asks OnClose and can be cancelled.
 */
using Brivitro.App.Scheduler.Controls;
using Brivitro.CustomControls;
using Brivitro.DataQuality.Enums;
using Brivitro.Model.Data.Scheduler;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Models;
using Brivitro.Shared.Tools.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Forms
{
    /// <summary>
    /// Form for adding or editing one scheduler task: its type, its database, the command file, the
    /// severities of a data quality run and the schedule.
    /// </summary>
    public class SchedulerNewJobView : BaseXtraForm, ISchedulerNewJobView
    {
        private readonly ComboBoxEdit jobTypeComboBoxEdit;
        private readonly LookUpEdit databaseLookUpEdit;
        private readonly ButtonEdit filePathButtonEdit;
        private readonly SimpleButton configureConnectionSimpleButton;
        private readonly CheckedComboBoxEdit severityCheckedComboBoxEdit;
        private readonly Panel schedulePanel;
        private readonly SimpleButton saveSimpleButton;
        private readonly SimpleButton closeSimpleButton;
        private readonly DXErrorProvider errorProvider;
        /// <summary>
        /// Maps a control's Name to the control so SetError can mark a field by name. It is filled
        /// only by AddRow, so the connection button is never in it and cannot carry an error mark.
        /// </summary>
        private readonly Dictionary<string, Control> controlsByName = new Dictionary<string, Control>();
        /// <summary>
        /// Set by Setup; it supplies the repeatability part of SchedulerJobRawData, which stays
        /// null while no schedule view is set.
        /// </summary>
        private ITaskScheduleView taskScheduleView;
        /// <summary>
        /// Null for a new task. It is set only through the SchedulerJobRawData setter, and
        /// IsEditing reports whether it is present.
        /// </summary>
        private string taskId;
        /// <summary>
        /// True only while the SchedulerJobRawData setter is filling controls, so the change events
        /// they fire are not counted as user edits.
        /// </summary>
        private bool settingData;

        public SchedulerNewJobView()
        {
            jobTypeComboBoxEdit = new ComboBoxEdit { Name = "jobTypeComboBoxEdit" };
            databaseLookUpEdit = new LookUpEdit { Name = "databaseLookUpEdit" };
            // The lookup shows each database's Title, but its EditValue holds the Id, which the
            // SchedulerJobRawData getter reads back as int?.
            databaseLookUpEdit.Properties.DisplayMember = nameof(SchedulerDatabaseModel.Title);
            databaseLookUpEdit.Properties.ValueMember = nameof(SchedulerDatabaseModel.Id);
            filePathButtonEdit = new ButtonEdit { Name = "filePathButtonEdit" };
            configureConnectionSimpleButton = new SimpleButton { Name = "configureConnectionSimpleButton", Text = "Configure connection..." };
            severityCheckedComboBoxEdit = new CheckedComboBoxEdit { Name = "severityCheckedComboBoxEdit" };
            // Adds one check item per severity, using the enum's integer as the value;
            // JobParameters and Setup both rely on the item values being ints.
            foreach (RuleInstanceSeverity severity in Enum.GetValues(typeof(RuleInstanceSeverity)))
            {
                severityCheckedComboBoxEdit.Properties.Items.Add((int)severity, severity.ToString());
            }

            TableLayoutPanel layout = new TableLayoutPanel { Name = "layoutPanel", Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
            AddRow(layout, "Task type:", jobTypeComboBoxEdit);
            AddRow(layout, "Data source:", databaseLookUpEdit);
            AddRow(layout, "Command file:", filePathButtonEdit);
            AddRow(layout, "Severity:", severityCheckedComboBoxEdit);
            // An empty label fills the caption column, so the connection button lands in the
            // second column of its own row.
            layout.Controls.Add(new Label());
            layout.Controls.Add(configureConnectionSimpleButton);

            schedulePanel = new Panel { Name = "schedulePanel", Dock = DockStyle.Fill };
            saveSimpleButton = new SimpleButton { Name = "saveSimpleButton", Text = "Save", Dock = DockStyle.Right };
            closeSimpleButton = new SimpleButton { Name = "closeSimpleButton", Text = "Close", Dock = DockStyle.Right };
            Panel buttonsPanel = new Panel { Name = "buttonsPanel", Dock = DockStyle.Bottom, Height = 32 };
            buttonsPanel.Controls.Add(saveSimpleButton);
            buttonsPanel.Controls.Add(closeSimpleButton);

            // WinForms docks controls starting from the last one added, so adding the fill panel
            // first lets the top layout and the bottom buttons take their space before the
            // schedule panel fills what is left.
            Controls.Add(schedulePanel);
            Controls.Add(layout);
            Controls.Add(buttonsPanel);
            errorProvider = new DXErrorProvider(this);
            ClientSize = new Size(640, 560);
            Name = "SchedulerNewJobView";

            // Changing the type enables or disables the severity list before TaskTypeChanged is
            // raised; the enabling also happens while data is being loaded, since it runs outside
            // RaiseChange.
            jobTypeComboBoxEdit.SelectedValueChanged += (sender, e) =>
            {
                SetSeverityVisibility();
                RaiseChange(TaskTypeChanged);
            };
            databaseLookUpEdit.EditValueChanged += (sender, e) => RaiseChange(DatabaseChanged);
            filePathButtonEdit.EditValueChanged += (sender, e) => RaiseChange(FilePathChanged);
            filePathButtonEdit.ButtonClick += FilePathButtonEdit_ButtonClick;
            // Severity changes mark the form as modified but raise no event of their own; the
            // presenter reads them through JobParameters.
            severityCheckedComboBoxEdit.EditValueChanged += (sender, e) => RaiseChange(null);
            configureConnectionSimpleButton.Click += (sender, e) => DataSourceConnectionConfigurationRequested?.Invoke();
            saveSimpleButton.Click += SaveSimpleButton_Click;
            // Close goes through FormClosing, where OnClose may keep the form open.
            closeSimpleButton.Click += (sender, e) => Close();
            FormClosing += SchedulerNewJobView_FormClosing;
        }

        public event Action FilePathChanged;
        public event Func<bool> SaveEvent;
        public event Func<bool> OnClose;
        public event Action SchedulingDataChanged;
        public event Action TaskTypeChanged;
        public event Action DatabaseChanged;
        public event Action DataSourceConnectionConfigurationRequested;

        public bool AnythingModified { get; set; }

        public bool IsEditing => taskId != null;

        /// <summary>
        /// Null when nothing is selected. The items are boxed JobType values added in Setup, so the
        /// as-cast yields the value.
        /// </summary>
        private JobType? SelectedJobType => jobTypeComboBoxEdit.SelectedItem as JobType?;

        /// <summary>
        /// Severities of a data quality task; other task types have no parameters here.
        /// </summary>
        public IJobParameters JobParameters => SelectedJobType == JobType.DataQuality
            ? new DataQualityJobParameters(new HashSet<int>(severityCheckedComboBoxEdit.Properties.Items.GetCheckedValues().Cast<int>()))
            : null;

        /// <summary>
        /// The getter builds a fresh snapshot from the controls on each read. The setter loads only
        /// the task id, type, database and file path; the schedule and the severities come from
        /// Setup.
        /// </summary>
        public SchedulerJobRawData SchedulerJobRawData
        {
            get
            {
                return new SchedulerJobRawData(
                    taskId,
                    SelectedJobType,
                    new SchedulerJobParametersRawData(databaseLookUpEdit.EditValue as int?, filePathButtonEdit.Text),
                    taskScheduleView?.GetRepeatabilityRawData());
            }
            set
            {
                // Change events are ignored from here until the finally block, even if setting a
                // control throws.
                settingData = true;
                try
                {
                    // A null value clears every field and makes IsEditing false, turning the form
                    // back into a new-task form.
                    taskId = value?.TaskId;
                    jobTypeComboBoxEdit.SelectedItem = value?.JobType;
                    databaseLookUpEdit.EditValue = value?.ParametersData?.DatabaseId;
                    filePathButtonEdit.Text = value?.ParametersData?.FilePath;
                    SetSeverityVisibility();
                }
                finally
                {
                    settingData = false;
                }
            }
        }

        /// <summary>
        /// Call before loading data: it replaces the schedule view and the choices offered, and it
        /// resets the selected database if that database is no longer in the list.
        /// </summary>
        public void Setup(ITaskScheduleView taskScheduleView, IEnumerable<SchedulerDatabaseModel> databases, IEnumerable<JobType> allowedJobTypes, IJobParameters jobParameters)
        {
            this.taskScheduleView = taskScheduleView;
            // Only one schedule control is shown at a time; any previous one is removed from the
            // panel.
            schedulePanel.Controls.Clear();
            // A schedule view that is not a Control is still used for data but is not displayed.
            if (taskScheduleView is Control scheduleControl)
            {
                scheduleControl.Dock = DockStyle.Fill;
                schedulePanel.Controls.Add(scheduleControl);
                // Schedule edits also go through RaiseChange, so they count as modifications and
                // are muted while data is loaded.
                taskScheduleView.SchedulingDataChanged += () => RaiseChange(SchedulingDataChanged);
            }

            jobTypeComboBoxEdit.Properties.Items.Clear();
            // A null list of types leaves the combo empty.
            jobTypeComboBoxEdit.Properties.Items.AddRange((allowedJobTypes ?? Enumerable.Empty<JobType>()).Cast<object>().ToArray());
            // A null list becomes an empty one, which also clears the selected database.
            SetupDatabases(databases?.ToList() ?? new List<SchedulerDatabaseModel>());
            // Severities are applied only for data quality parameters; otherwise the checks keep
            // their current state.
            if (jobParameters is DataQualityJobParameters dataQualityJobParameters)
            {
                foreach (var item in severityCheckedComboBoxEdit.Properties.Items)
                {
                    // An item is checked only when Severity is not null and contains its integer
                    // value; a null set unchecks every item.
                    item.CheckState = dataQualityJobParameters.Severity?.Contains((int)item.Value) == true ? CheckState.Checked : CheckState.Unchecked;
                }
            }

            SetSeverityVisibility();
        }

        /// <summary>
        /// Replaces the databases offered; the chosen one stays chosen while it is still offered.
        /// </summary>
        public void SetupDatabases(IList<SchedulerDatabaseModel> databases)
        {
            // Example: with database 3 selected and a new list holding ids 1 and 3, database 3
            // stays selected; if the new list lacks 3, the selection becomes null.
            object selectedId = databaseLookUpEdit.EditValue;
            databaseLookUpEdit.Properties.DataSource = databases;
            databaseLookUpEdit.EditValue = databases?.Any(x => Equals(x.Id, selectedId)) == true ? selectedId : null;
        }

        public void SetTitle(string title)
        {
            Text = title;
        }

        public void SetError(string controlName, string message, ErrorLevel errorLevel = ErrorLevel.Error)
        {
            // Names that were not registered by AddRow are ignored silently.
            if (controlsByName.TryGetValue(controlName, out Control control))
            {
                // Error and Critical both map to a critical mark; every other level is shown as a
                // warning.
                errorProvider.SetError(control, message, errorLevel == ErrorLevel.Error || errorLevel == ErrorLevel.Critical ? ErrorType.Critical : ErrorType.Warning);
            }
        }

        private void AddRow(TableLayoutPanel layout, string caption, Control control)
        {
            control.Dock = DockStyle.Fill;
            layout.Controls.Add(new LabelControl { Text = caption, AutoSize = true });
            layout.Controls.Add(control);
            // Registers the control under its Name for SetError, so the names set in the
            // constructor are the keys a caller must pass.
            controlsByName[control.Name] = control;
        }

        private void SetSeverityVisibility()
        {
            // The list is disabled rather than hidden, so the checked severities stay as they were
            // when the type changes.
            severityCheckedComboBoxEdit.Enabled = SelectedJobType == JobType.DataQuality;
        }

        /// <summary>
        /// A change made by the user marks the task as modified and is passed on; filling the
        /// controls from data is not a change.
        /// </summary>
        private void RaiseChange(Action handler)
        {
            if (settingData)
            {
                return;
            }

            AnythingModified = true;
            // Every user edit removes all error marks, not only the mark on the edited field.
            errorProvider.ClearErrors();
            handler?.Invoke();
        }

        private void FilePathButtonEdit_ButtonClick(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Brivitro command files (*.brivitrocmd)|*.brivitrocmd|All files (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Setting Text raises EditValueChanged, so a picked file counts as a user
                    // change and raises FilePathChanged.
                    filePathButtonEdit.Text = dialog.FileName;
                }
            }
        }

        private void SaveSimpleButton_Click(object sender, EventArgs e)
        {
            // A missing handler counts as success; only an explicit false from SaveEvent keeps the
            // form open.
            if (SaveEvent?.Invoke() != false)
            {
                // Cleared before Close, and the OK result makes the closing handler skip OnClose.
                AnythingModified = false;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// The presenter may keep the form open, for example when the user does not want to lose
        /// changes.
        /// </summary>
        private void SchedulerNewJobView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing after a successful save skips the check; in any other case only an explicit
            // false from OnClose cancels the close.
            if (DialogResult != DialogResult.OK && OnClose?.Invoke() == false)
            {
                e.Cancel = true;
            }
        }
    }
}
