using Brivitro.App.DataProfiling.Enums;
using Brivitro.App.DataProfiling.Interfaces;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Tools.CustomFields;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.DataSources.Base.DataProfiling.Model;
using System.Collections.Generic;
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
        /// The column's most frequent values read in this run, with how often each occurs.
        /// </summary>
        public IEnumerable<StringValueWithCount> FieldMostCommonlyUsedValues { get; set; }

        /// <summary>
        /// Set when profiling the column failed in this run; ErrorMessage tells why.
        /// </summary>
        public bool ErrorOccurred { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// Takes the results of a profiling run into the column's stored results: the
        /// distribution statistics for Full, Distribution and Refresh, the values list for Full,
        /// Values and Refresh. The other part keeps its stored results.
        /// </summary>
        public void UpdateProfilingData(ColumnProfiledDataObject result, ProfilingType profilingType)
        {
            if (result == null || Column == null)
            {
                return;
            }

            Column.ProfilingDate = result.ProfilingDate;
            Column.ProfilingDataType = result.ProfilingDataType ?? Column.ProfilingDataType;
            if (profilingType != ProfilingType.Values)
            {
                Column.RowCount = result.RowCount;
                Column.ValuesNullRowCount = result.ValuesNullRowCount;
                Column.ValuesEmptyRowCount = result.ValuesEmptyRowCount;
                Column.ValuesDistinctRowCount = result.ValuesDistinctRowCount;
                Column.ValuesNondistinctRowCount = result.ValuesNondistinctRowCount;
                Column.ValuesDefaultRowCount = result.ValuesDefaultRowCount;
                Column.ValuesUniqueValues = result.ValuesUniqueValues;
                Column.ValueMin = result.ValueMin;
                Column.ValueMax = result.ValueMax;
                Column.ValueAvg = result.ValueAvg;
                Column.ValueStddev = result.ValueStddev;
                Column.ValueVar = result.ValueVar;
                Column.ValueMinDate = result.ValueMinDate;
                Column.ValueMaxDate = result.ValueMaxDate;
                Column.ValueMinString = result.ValueMinString;
                Column.ValueMaxString = result.ValueMaxString;
                Column.StringLengthMin = result.StringLengthMin;
                Column.StringLengthMax = result.StringLengthMax;
                Column.StringLengthAvg = result.StringLengthAvg;
                Column.StringLengthStddev = result.StringLengthStddev;
                Column.StringLengthVar = result.StringLengthVar;
                Column.DistributionProfiledWithQueryFilter = result.DistributionProfiledWithQueryFilter;
            }
            if (profilingType != ProfilingType.Distribution)
            {
                Column.ValuesListMode = result.ValuesListMode ?? Column.ValuesListMode;
                Column.ValuesListRowsCount = result.ValuesListRowsCount ?? Column.ValuesListRowsCount;
                Column.ValuesProfiledWithQueryFilter = result.ValuesProfiledWithQueryFilter;
            }
            ExactCompletion = 100;
        }

        /// <summary>
        /// Sample rows of the column read in this run (one value per row).
        /// </summary>
        public SampleData ObjectSampleData { get; set; }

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

        public bool DistributionProfiledWithQueryFilter => Column?.DistributionProfiledWithQueryFilter == true;

        public bool ValuesProfiledWithQueryFilter => Column?.ValuesProfiledWithQueryFilter == true;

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
