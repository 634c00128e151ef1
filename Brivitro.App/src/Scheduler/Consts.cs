/*
 * Holds scheduler constants: two sentinel database ids, a job parameter name, "N/A" labels for
 * tasks with no single data source or with a one-time execution, and warning and notice texts
 * about agents and the scheduler. ControlsNames collects the names of form controls.
 */
namespace Brivitro.App.Scheduler
{
    public static class Consts
    {
        /// <summary>
        /// Negative and distinct from each other, these ids use the same int type as the database
        /// ids passed through the scheduler views, e.g. SetDataSourceLabel(int databaseId, ...) or
        /// OpenExecutionsByDatabaseAsync(int databaseId).
        /// </summary>
        public const int SERVER_TASKS_DATABASE_ID = -1;
        public const int DELETED_DATABASES_TASKS_DATABASE_ID = -2;
        public const string RECURRING_JOB_ID_PARAMETER_NAME = "RecurringJobId";

        /// <summary>
        /// Singular and plural variants are kept for both the server-task and the
        /// deleted-data-source labels.
        /// </summary>
        public const string DATABASE_NOT_APPLICABLE_FOR_SERVER_TASK = "N/A (server task)";
        public const string DATABASE_NOT_APPLICABLE_FOR_SERVER_TASKS = "N/A (server tasks)";
        public const string DATABASE_NOT_APPLICABLE_FOR_DELETED_DATA_SOURCES = "N/A (deleted data sources)";
        public const string DATABASE_NOT_APPLICABLE_FOR_DELETED_DATA_SOURCE = "N/A (deleted data source)";
        public const string TASK_NOT_APPLICABLE_ONE_TIME_EXECUTION = "N/A (one time execution)";

        public const string NO_AGENTS_WARNING = "There are no active Agents. Scheduler tasks will not be processed.";
        public const string AGENTS_OUT_OF_DATE = "There are some Agents running on out of date version of Brivitro Desktop. Update the application.";
        public const string SCHEDULER_MIGRATION_INFO = "Notice: Scheduler will be removed from the Brivitro Desktop in 25.2 due to our migration to the web app. You will find Scheduler in the Brivitro Portal starting from version 25.2.";
    }

    /// <summary>
    /// Control name strings that fit the string control-name parameter of the SetError methods
    /// declared by the scheduler chooser, new-job and schedule views.
    /// </summary>
    public static class ControlsNames
    {
        public const string TASK_TYPE_CONTROL = "jobTypeComboBoxEdit";
        public const string COMMAND_FILE_CONTROL = "cmdFileButtonEdit";
        public const string DATA_SOURCE_CONTROL = "databaseImageComboBoxEdit";
        public const string ON_DAYS_CHECK_EDIT = "onDaysCheckEdit";
        public const string WEEK_DAYS_TEXT_EDIT = "weekDaysTextEdit";
        public const string CHOOSER_APPROVE_BUTTON = "approveSelectionButton";
        public const string VALIDATOR_VALIDATE_BUTTON = "validateButtonEdit";
        public const string ADD_SINGLE_TASK_CONFIGURE_BUTTON = "configureDataSourceConnectionButton";
        public const string FAIL_INFO_PANEL = "failInfoUserControl";
    }
}
