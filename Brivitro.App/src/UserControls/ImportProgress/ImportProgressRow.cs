/*
 * Holds the state of one task row in the import progress display: step, total steps, status,
 * object count, elapsed time, details, errors and icon. Assigning Step sets Status: Done once Step
 * reaches TotalSteps, InProgress otherwise. Assigning Status first runs UpdateAfterStatusChange,
 * which records start and end times, swaps the icon and, on moves into or out of InProgress,
 * inserts or updates a schema update step row through StaticData.UnitOfWork and sends a tracking
 * event through TrackingRunner. Rows for ParseSql skip the start and finish tracking and the
 * step-row writes.
 */
using Brivitro.App.Helpers.Resources;
using Brivitro.Import.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tracking.Models;
using Brivitro.Tracking.Builders;
using Brivitro.Tracking.Enums;
using Brivitro.Tracking.Interfaces;
using Brivitro.Tracking.Models;
using Brivitro.Tracking.Services;
using System;
using System.Drawing;
using System.Text;
using Brivitro.App.Helpers.Enums;

namespace Brivitro.App.UserControls.ImportProgress
{
    public class ImportProgressRow
    {
        /// <summary>
        /// Progress divides by this value. With the default of 1, a fresh row shows 0% until Step
        /// reaches 1.
        /// </summary>
        public int TotalSteps { get; set; } = 1;

        private ImportProgressStatusEnum.ImportProgressStatus status;

        public ImportProgressTaskEnum.ImportProgressTask Task { get; set; }
        public string TaskString => ImportProgressTaskEnum.TaskToStringForDisplay(Task);

        public ImportProgressStatusEnum.ImportProgressStatus Status
        {
            get => status; set
            {
                // Runs before the field is assigned, so inside the handler `status` is still the
                // old value and `newStatus` the new one. If the two lines were swapped, every
                // transition check would compare a status with itself.
                UpdateAfterStatusChange(value);
                status = value;
            }
        }

        public string StatusString => ImportProgressStatusEnum.StatusToStringForDisplay(Status);
        
        /// <summary>
        /// Integer arithmetic: Step 3 of TotalSteps 8 gives 300 / 8 = 37.
        /// </summary>
        public int Progress => 100 * Step / TotalSteps;
        private int step;
        public int ObjectsCount { get; set; }
        public string Time => GetElapsedTime();
        public int Seconds { get; set; }
        public string Details { get; set; }
        public bool HasErrors => !string.IsNullOrEmpty(ErrorMessages);
        public string ErrorMessages { get; set; } = string.Empty;

        public int Step
        {
            get => step;
            set
            {
                // The field is assigned before the status is derived, so Progress already reflects
                // the new step when the status handlers run.
                step = value;
                UpdateAfterStepChange(value);
            }
        }

        public Bitmap Icon { get; set; } = Brivitro.Resources.Resources.blank_16;
        /// <summary>
        /// Loader frame counter that cycles through 1..8 in UpdateInProgressIcon.
        /// </summary>
        int lastLoaderFrame = 1;
        /// <summary>
        /// Keeps the cancel-path step-row write and tracking call from running again for this row
        /// once they have run.
        /// </summary>
        private bool wasCancelledTaskTracked;
        private DateTime startTime;
        private DateTime endTime;
        private readonly bool isUpdate;
        private readonly ITrackingConnectionParameters trackingConnectionParameters;
        private readonly ITrackingImportParameters trackingImportParameters;

        public int SchemaUpdateStepId { get; set; }
        public int UpdateId { get; set; }

        public TrackingImportProgressParameters TrackingImportProgressParameters { get; set; } = new TrackingImportProgressParameters();

        public ImportProgressRow(
            int updateId,
            bool isUpdate,
            TrackingConnectionParameters trackingConnectionParameters,
            TrackingImportParameters trackingImportParameters)
        {
            UpdateId = updateId;
            this.isUpdate = isUpdate;
            this.trackingConnectionParameters = trackingConnectionParameters;
            this.trackingImportParameters = trackingImportParameters;
        }

        string GetElapsedTime()
        {
            if (status == ImportProgressStatusEnum.ImportProgressStatus.NotStarted) return string.Empty;
            // 65 seconds formats as "00h01m05s", and trimming the leading '0', 'h', 'm', 's' and
            // space characters leaves "1m05s". Zero seconds trims to an empty string.
            return TimeSpan.FromSeconds(this.Seconds).ToString(@"hh\hmm\mss\s").TrimStart(new char[] { ' ', 'h', 'm', 's', '0' });
        }

        static Bitmap GetIcon(ImportProgressStatusEnum.ImportProgressStatus status)
        {
            // InProgress starts on the first loader frame, and UpdateInProgressIcon animates it
            // after that. The not-run statuses and Canceled share one icon.
            return status switch
            {
                ImportProgressStatusEnum.ImportProgressStatus.InProgress => Brivitro.Resources.Resources.loader_frame_1,
                ImportProgressStatusEnum.ImportProgressStatus.Done => Brivitro.Resources.Resources.ok_16,
                ImportProgressStatusEnum.ImportProgressStatus.DoneWithWarnings => Brivitro.Resources.Resources.warning_16,
                ImportProgressStatusEnum.ImportProgressStatus.Error => Brivitro.Resources.Resources.error_16,
                ImportProgressStatusEnum.ImportProgressStatus.NotRequired => Brivitro.Resources.Resources.delete_16,
                ImportProgressStatusEnum.ImportProgressStatus.NotImported => Brivitro.Resources.Resources.delete_16,
                ImportProgressStatusEnum.ImportProgressStatus.Canceled => Brivitro.Resources.Resources.delete_16,
                _ => Brivitro.Resources.Resources.blank_16,
            };
        }

        void UpdateAfterStatusChange(ImportProgressStatusEnum.ImportProgressStatus newStatus)
        {
            SetStepStartAndStopTime(newStatus);

            // Only the NotStarted to InProgress move sends the "started" event and inserts a step
            // row. Later steps keep the same status, so they insert nothing more.
            if (Task != ImportProgressTaskEnum.ImportProgressTask.ParseSql && status == ImportProgressStatusEnum.ImportProgressStatus.NotStarted && newStatus == ImportProgressStatusEnum.ImportProgressStatus.InProgress)
            {
                TrackImportStep(newStatus, started: true);
                InsertSchemaUpdateStep();
            }

            // Assigning the same status again, as each step below TotalSteps does with InProgress,
            // keeps the animated icon and skips all tracking.
            if (status != newStatus)
            {
                Icon = GetIcon(newStatus);

                // Finishing move: leaving InProgress for Done, DoneWithWarnings or Error sends the
                // completion event and writes the final status, object count and errors to the
                // step row.
                if (Task != ImportProgressTaskEnum.ImportProgressTask.ParseSql
                    && newStatus != ImportProgressStatusEnum.ImportProgressStatus.NotRequired
                    && newStatus != ImportProgressStatusEnum.ImportProgressStatus.NotImported
                    && newStatus != ImportProgressStatusEnum.ImportProgressStatus.Canceled
                    && status == ImportProgressStatusEnum.ImportProgressStatus.InProgress)
                {
                    TrackImportStep(newStatus, started: false);
                    UpdateSchemaUpdateStep(newStatus);
                }

                if (ImportProgressTaskEnum.GetTasksThatCanBeCanceled().Contains(Task) && newStatus == ImportProgressStatusEnum.ImportProgressStatus.Canceled && !this.wasCancelledTaskTracked)
                {
                    // A task canceled before it ever started has no step row yet (its id is 0), so
                    // one is inserted before it is updated.
                    if (SchemaUpdateStepId == 0)
                    {
                        InsertSchemaUpdateStep();
                    }

                    TrackImportStep(newStatus, started: false);
                    UpdateSchemaUpdateStep(newStatus, "User canceled task");
                    wasCancelledTaskTracked = true;
                }
            }
        }

        private void SetStepStartAndStopTime(ImportProgressStatusEnum.ImportProgressStatus newStatus)
        {
            // These statuses mean the task did not run, so neither timestamp is touched.
            if (newStatus is ImportProgressStatusEnum.ImportProgressStatus.NotStarted
                or ImportProgressStatusEnum.ImportProgressStatus.NotRequired
                or ImportProgressStatusEnum.ImportProgressStatus.NotImported)
            {
                return;
            }

            if (newStatus == ImportProgressStatusEnum.ImportProgressStatus.InProgress)
            {
                // Only the first InProgress sets the start time. Every other status that reaches
                // the else branch, including a repeated Done or Error, overwrites the end time.
                if (this.startTime == DateTime.MinValue)
                {
                    this.startTime = DateTime.UtcNow;
                }
            }
            else
            {
                this.endTime = DateTime.UtcNow;
            }
        }

        private void UpdateAfterStepChange(int value)
        {
            // With TotalSteps 4, Step 2 gives InProgress, and Step 4 (or higher) gives Details
            // "Done" and Status Done.
            if (value >= this.TotalSteps)
            {
                this.Details = "Done";
                this.Status = ImportProgressStatusEnum.ImportProgressStatus.Done;
            }
            else
            {
                this.Status = ImportProgressStatusEnum.ImportProgressStatus.InProgress;
            }
        }

        private void InsertSchemaUpdateStep()
        {
            // The returned id is kept so that UpdateSchemaUpdateStep can write to the same row
            // later.
            SchemaUpdateStepId = StaticData.UnitOfWork.SchemaImportsAndChanges.InsertSchemaUpdateStepRow(Task, this.UpdateId);
        }

        private void UpdateSchemaUpdateStep(ImportProgressStatusEnum.ImportProgressStatus status, string customMessage = null)
        {
            if (status == ImportProgressStatusEnum.ImportProgressStatus.NotRequired ||
                status == ImportProgressStatusEnum.ImportProgressStatus.NotImported)
            {
                return;
            }

            var message = new StringBuilder();
            // Error text "X" with the custom text "User canceled task" gives "X", a blank line,
            // then the custom text, each line ended by Environment.NewLine.
            if (!string.IsNullOrWhiteSpace(ErrorMessages))
            {
                message.AppendLine(ErrorMessages);
            }

            if (!string.IsNullOrWhiteSpace(customMessage))
            {
                if (message.Length > 0)
                {
                    message.AppendLine();
                }
                message.AppendLine(customMessage);
            }

            StaticData.UnitOfWork.SchemaImportsAndChanges.UpdateSchemaUpdateStepRow(
                SchemaUpdateStepId, 
                ImportProgressStatusEnum.StatusToString(status), 
                ObjectsCount,
                message.ToString());
        }

        private void TrackImportStep(ImportProgressStatusEnum.ImportProgressStatus status,  bool started)
        {
            // A null event means this task and direction have nothing to track. NotRequired and
            // NotImported are never tracked either.
            var trackingEvent = ImportTaskToTrackingConverter.TaskToTrackingEvent(Task, started, isUpdate);
            if (trackingEvent == null || status == ImportProgressStatusEnum.ImportProgressStatus.NotRequired || status == ImportProgressStatusEnum.ImportProgressStatus.NotImported)
            {
                return;
            }

            // The parameters are built now, before the callback is handed to TrackingRunner.Track.
            var trackingParameters = GetTrackingParameters(trackingEvent.Value, status, ObjectsCount, GetElapsedSeconds(), started);
            TrackingRunner.Track(() =>
            {
                TrackingService.MakeAsyncRequest(
                    new ParametersWithUserBrivitroImportProgressBuilder(
                        trackingParameters,
                        trackingConnectionParameters,
                        trackingImportParameters,
                        new TrackingUserParameters(),
                        new TrackingBrivitroParameters()), trackingEvent.Value, false);
            });
        }

        private int GetElapsedSeconds()
        {
            // A positive Seconds takes precedence. Otherwise the measured span is used: start
            // 10:00:00 and end 10:00:42.7 give 42 (truncated), and a missing timestamp or an end
            // time not after the start gives 0.
            if (Seconds > 0)
            {
                return Seconds;
            }

            if (this.startTime == DateTime.MinValue || this.endTime == DateTime.MinValue)
            {
                return 0;
            }

            return this.startTime >= this.endTime ? 0 : (int)(this.endTime - this.startTime).TotalSeconds;
        }

        public void UpdateInProgressIcon()
        {
            if (this.status != ImportProgressStatusEnum.ImportProgressStatus.InProgress)
            {
                return;
            }

            // The post-increment shows the current frame, then advances. After frame 8 the counter
            // reaches 9 and is reset to 1.
            this.Icon = LoaderHelper.GetLoaderFrame(lastLoaderFrame++);
            if (lastLoaderFrame > 8)
            {
                lastLoaderFrame = 1;
            }
        }

        public void RefreshIcon()
        {
            // Shows the static icon for the current status, which replaces any loader animation
            // frame.
            Icon = GetIcon(Status);
        }

        private TrackingImportProgressParameters GetTrackingParameters(TrackingEventEnum trackingEvent, ImportProgressStatusEnum.ImportProgressStatus status, int objectsCount, int seconds, bool started)
        {
            // These four events update the base fields on the row's shared
            // TrackingImportProgressParameters instance, so any other values set on it elsewhere
            // are sent too. All other events get a new object.
            if (trackingEvent == TrackingEventEnum.ImportRepositoryObjectListStarted
                || trackingEvent == TrackingEventEnum.ImportRepositoryObjectListCompleted
                || trackingEvent == TrackingEventEnum.AutomaticDiagramGenerationStarted
                || trackingEvent == TrackingEventEnum.AutomaticDiagramGenerationCompleted)
            {
                this.TrackingImportProgressParameters.SetBasePameters(status, objectsCount, seconds, started);
                return this.TrackingImportProgressParameters;
            }
            else
            {
                return new TrackingImportProgressParameters(status, objectsCount, seconds, started);
            }
        }
    }
}
