using Brivitro.App.DataProfiling.Enums;
using Brivitro.App.DataProfiling.Interfaces;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Tools.CustomFields;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.DataProfiling;
using ColumnsEntity = Brivitro.Repository.EntityFrameworkModel.Models.Columns;

namespace Brivitro.App.DataProfiling.Models
{
    /// <summary>
    /// One column as data profiling works through it: its stored profiling results, the table it
    /// belongs to, what kind of profiling it gets and whether classification blocks any of it.
    /// The column's names and data type are read from the repository on first use.
    /// </summary>
    public class ColumnNavigationObject : IDisabledByClassification
    {
        private readonly IDataProfilingManagerService dataProfilingManagerService;
        private ColumnsEntity repositoryColumn;
        private bool repositoryColumnLoaded;
        private string title;
        private bool titleSet;
        private string description;
        private bool descriptionSet;

        public ColumnNavigationObject(TableNavigationObject table, ColumnProfiledDataObject column, int columnId,
            CustomFieldsSupport customFieldsSupport, int databaseId, IDataProfilingManagerService dataProfilingManagerService)
        {
            Table = table;
            Column = column;
            ColumnId = columnId;
            DatabaseId = databaseId;
            this.dataProfilingManagerService = dataProfilingManagerService;
            if (customFieldsSupport != null)
            {
                CustomFields = new CustomFieldContainer(customFieldsSupport);
            }
        }

        public TableNavigationObject Table { get; }

        /// <summary>
        /// The stored profiling results of the column.
        /// </summary>
        public ColumnProfiledDataObject Column { get; }

        public int ColumnId { get; }

        public int DatabaseId { get; }

        public CustomFieldContainer CustomFields { get; set; }

        /// <summary>
        /// What profiling the column gets in this run.
        /// </summary>
        public ProfilingType ProfilingType { get; set; }

        /// <summary>
        /// Whether the column is ticked for profiling.
        /// </summary>
        public bool ProfileCheckbox { get; set; } = true;

        /// <summary>
        /// Percent of the column's profiling done: 100 once it has results, 0 before.
        /// </summary>
        public int ExactCompletion { get; set; }

        public string Name => RepositoryColumn?.Name;

        public string Title
        {
            get => titleSet ? title : RepositoryColumn?.Title;
            set
            {
                title = value;
                titleSet = true;
            }
        }

        public string Description
        {
            get => descriptionSet ? description : RepositoryColumn?.Description;
            set
            {
                description = value;
                descriptionSet = true;
            }
        }

        public string DataType => RepositoryColumn?.Datatype;

        /// <summary>
        /// The title when there is one, otherwise the name.
        /// </summary>
        public string DisplayName => string.IsNullOrEmpty(Title) ? Name : Title;

        public string TableName => Table?.DisplayName;

        /// <summary>
        /// A column cannot be profiled while profiling is switched off, or when classification
        /// blocks both its distribution and its values.
        /// </summary>
        public bool CannotBeProfiled => (dataProfilingManagerService?.DataProfilingIsDisabled ?? false)
            || (DistributionProfilingIsDisabledByClassification && ValuesProfilingIsDisabledByClassification);

        public string ValuesListMode
        {
            get => Column?.ValuesListMode;
            set
            {
                if (Column != null)
                    Column.ValuesListMode = value;
            }
        }

        public int? ValuesListRowsCount
        {
            get => Column?.ValuesListRowsCount;
            set
            {
                if (Column != null)
                    Column.ValuesListRowsCount = value;
            }
        }

        public string DistributionProfiledWithQueryFilter => Column?.DistributionProfiledWithQueryFilter;

        public string ValuesProfiledWithQueryFilter => Column?.ValuesProfiledWithQueryFilter;

        public bool DistributionProfilingIsDisabledByClassification { get; set; }

        public string DistributionProfilingBlockingCustomFieldTitle { get; set; }

        public string DistributionProfilingBlockingCustomFieldValue { get; set; }

        public bool ValuesProfilingIsDisabledByClassification { get; set; }

        public string ValuesProfilingBlockingCustomFieldTitle { get; set; }

        public string ValuesProfilingBlockingCustomFieldValue { get; set; }

        /// <summary>
        /// Names the custom field and value that block each kind of profiling.
        /// </summary>
        public string ProfilingDisabledClassificationToolTipMessage
        {
            get
            {
                string message = string.Empty;
                if (DistributionProfilingIsDisabledByClassification)
                    message += $"Distribution profiling is disabled by classification ({DistributionProfilingBlockingCustomFieldTitle}: {DistributionProfilingBlockingCustomFieldValue}).";
                if (ValuesProfilingIsDisabledByClassification)
                    message += (message.Length > 0 ? System.Environment.NewLine : string.Empty)
                        + $"Values profiling is disabled by classification ({ValuesProfilingBlockingCustomFieldTitle}: {ValuesProfilingBlockingCustomFieldValue}).";
                return message;
            }
        }

        private ColumnsEntity RepositoryColumn
        {
            get
            {
                if (!repositoryColumnLoaded)
                {
                    repositoryColumn = App.StaticData.UnitOfWork?.Column.Get(ColumnId);
                    repositoryColumnLoaded = true;
                }
                return repositoryColumn;
            }
        }
    }
}
