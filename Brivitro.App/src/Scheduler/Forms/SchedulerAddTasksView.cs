/*
 * Runs a five-step wizard whose step views are supplied by Setup and swapped into stepPanel by
 * index. Next asks the presenter, through events, whether the current step is acceptable and lets
 * it prepare the following step. It then moves on, pushing the step it left onto a history list
 * that Back pops. One CancellationTokenSource is handed to the setup and validation handlers; Back
 * cancels and replaces it, and closing the form cancels it. On the last step Next saves and closes
 * with OK.
 */
using Brivitro.App.Scheduler.Controls;
using Brivitro.CustomControls;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Forms
{
    /// <summary>
    /// Wizard for adding scheduler tasks: choose databases and tasks, configure the connections,
    /// validate the tasks, set the data quality options when there are such tasks, and set the
    /// schedule. Each step moves on only when the presenter accepts the current one.
    /// </summary>
    public partial class SchedulerAddTasksView : BaseXtraForm, ISchedulerAddTasksView
    {
        /// <summary>
        /// These indexes must match the order of the views in the array built by Setup.
        /// </summary>
        private const int ChooserStep = 0;
        private const int ConfiguratorStep = 1;
        private const int ValidatorStep = 2;
        private const int DataQualityStep = 3;
        private const int ScheduleStep = 4;

        /// <summary>
        /// Works as a stack of the steps left by Next. The data quality step can be skipped, so the
        /// path chooser, configurator, validator, schedule leaves 0, 1, 2 here, and Back from the
        /// schedule returns to the validator.
        /// </summary>
        private readonly List<int> visitedSteps = new List<int>();
        /// <summary>
        /// Holds five null slots until Setup runs, so showing a step before then leaves the panel
        /// empty.
        /// </summary>
        private Control[] steps = new Control[5];
        private int currentStep;
        private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        public SchedulerAddTasksView()
        {
            InitializeComponent();
        }

        public event Func<bool> ValidateChooser;
        public event Func<bool> ValidateConfigurator;
        public event AsyncEventHandlerWithToken SetupConfigurator;
        public event Action<CancellationTokenSource> SetupValidator;
        public event Action<CancellationTokenSource> SetupDataQualityConfigurator;
        public event Func<CancellationTokenSource, bool> ValidateValidation;
        public event Func<bool> CheckIfAnyDataQualityTask;
        public event Func<bool> ValidateSchedule;
        public event Func<int> SaveRequested;

        public void Setup(ISchedulerAddTasksChooserView schedulerAddTasksChooserView, ISchedulerAddTasksConfiguratorView schedulerAddTasksConfiguratorView,
            ISchedulerAddTasksValidatorView schedulerAddTasksValidatorView, ISchedulerAddTasksDataQualityConfiguratorView schedulerAddTasksDataQualityView,
            ITaskScheduleView taskScheduleView)
        {
            // A view that is not a Control becomes null here, and its step then shows an empty
            // panel.
            steps = new[]
            {
                schedulerAddTasksChooserView as Control,
                schedulerAddTasksConfiguratorView as Control,
                schedulerAddTasksValidatorView as Control,
                schedulerAddTasksDataQualityView as Control,
                taskScheduleView as Control
            };
            // Clearing the history makes the chooser a fresh first step with Back disabled.
            visitedSteps.Clear();
            ShowStep(ChooserStep);
        }

        private void ShowStep(int step)
        {
            currentStep = step;
            // Clearing only detaches the previous view, so a revisited step shows the same
            // instance with its state.
            stepPanel.Controls.Clear();
            Control view = steps[step];
            if (view != null)
            {
                view.Dock = DockStyle.Fill;
                stepPanel.Controls.Add(view);
            }

            backSimpleButton.Enabled = visitedSteps.Count > 0;
            nextSimpleButton.Text = step == ScheduleStep ? "Finish" : "Next >";
        }

        private void GoForward(int step)
        {
            visitedSteps.Add(currentStep);
            ShowStep(step);
        }

        private async void NextSimpleButton_Click(object sender, EventArgs e)
        {
            // Disabled while an awaited setup runs, so a second click cannot start the same
            // transition; the finally block re-enables it whatever happens.
            nextSimpleButton.Enabled = false;
            try
            {
                switch (currentStep)
                {
                    case ChooserStep:
                        // Comparing with false lets a missing handler count as acceptance, since a
                        // null result is not false.
                        if (ValidateChooser?.Invoke() != false)
                        {
                            if (SetupConfigurator != null)
                            {
                                // Awaited before the step changes, so the configurator is prepared
                                // before it is shown.
                                await SetupConfigurator(cancellationTokenSource);
                            }

                            GoForward(ConfiguratorStep);
                        }
                        break;
                    case ConfiguratorStep:
                        if (ValidateConfigurator?.Invoke() != false)
                        {
                            SetupValidator?.Invoke(cancellationTokenSource);
                            GoForward(ValidatorStep);
                        }
                        break;
                    case ValidatorStep:
                        if (ValidateValidation?.Invoke(cancellationTokenSource) != false)
                        {
                            // Only true leads to the data quality step, so a missing handler skips
                            // straight to the schedule.
                            if (CheckIfAnyDataQualityTask?.Invoke() == true)
                            {
                                SetupDataQualityConfigurator?.Invoke(cancellationTokenSource);
                                GoForward(DataQualityStep);
                            }
                            else
                            {
                                GoForward(ScheduleStep);
                            }
                        }
                        break;
                    // The data quality step has no check of its own.
                    case DataQualityStep:
                        GoForward(ScheduleStep);
                        break;
                    case ScheduleStep:
                        if (ValidateSchedule?.Invoke() != false)
                        {
                            SaveRequested?.Invoke();
                            DialogResult = DialogResult.OK;
                            Close();
                        }
                        break;
                }
            }
            finally
            {
                nextSimpleButton.Enabled = true;
            }
        }

        private void BackSimpleButton_Click(object sender, EventArgs e)
        {
            if (visitedSteps.Count == 0)
            {
                return;
            }

            // Work still running for the step being left (such as validation) is cancelled.
            cancellationTokenSource.Cancel();
            // The new source gives later steps a live token, while handlers that still hold the
            // old one see it cancelled.
            cancellationTokenSource = new CancellationTokenSource();
            // Pops the most recent entry; for example, history 0, 1 returns to the configurator
            // and leaves 0.
            int previousStep = visitedSteps[visitedSteps.Count - 1];
            visitedSteps.RemoveAt(visitedSteps.Count - 1);
            ShowStep(previousStep);
        }

        private void SchedulerAddTasksView_FormClosed(object sender, FormClosedEventArgs e)
        {
            cancellationTokenSource.Cancel();
        }
    }
}
