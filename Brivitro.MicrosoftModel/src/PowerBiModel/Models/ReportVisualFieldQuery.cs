namespace Brivitro.MicrosoftModel.PowerBiModel.Models
{
	/// <summary>
	/// One field a visual queries: the query name it is referenced by, the source table and
	/// column (TableProperty) and, for aggregations, the aggregate function.
	/// </summary>
	public class ReportVisualFieldQuery
	{
		public enum ColumnTypeEnum
		{
			COLUMN,
			AGGREAGATION,
			MEASURE,
			HIERARCHY,
			ARITHMETIC,
			GROUPREF
		}

		/// <summary>
		/// Names of the query aggregate functions by their code; -1 means no aggregation.
		/// </summary>
		private static readonly string[] aggregationNames =
		{
			"Sum", "Average", "Count", "Min", "Max", "Count (Distinct)", "Median", "Standard deviation", "Variance"
		};

		public ColumnTypeEnum ColumnType { get; set; }
		public string QueryName { get; set; }
		public long AggregationType { get; set; }
		public string Table { get; set; }
		public string TableProperty { get; set; }
		public string HierarchyName { get; set; }

		/// <summary>
		/// The name given to the field in the visual, when the layout has one.
		/// </summary>
		public string DisplayName { get; set; }

		/// <summary>
		/// The display name when set; otherwise the column name, prefixed for an aggregation with its
		/// function as Power BI shows it (e.g. "Sum of Amount").
		/// </summary>
		public string Name
		{
			get
			{
				if (!string.IsNullOrEmpty(DisplayName))
				{
					return DisplayName;
				}
				if (ColumnType == ColumnTypeEnum.AGGREAGATION && !string.IsNullOrEmpty(TableProperty)
					&& AggregationType >= 0 && AggregationType < aggregationNames.Length)
				{
					return $"{aggregationNames[AggregationType]} of {TableProperty}";
				}
				return TableProperty;
			}
		}

		public ReportVisualFieldQuery(ColumnTypeEnum columnType, string queryName, long aggregationType, string table, string tableProperty, string hierarchyName)
		{
			ColumnType = columnType;
			QueryName = queryName;
			AggregationType = aggregationType;
			Table = table;
			TableProperty = tableProperty;
			HierarchyName = hierarchyName;
		}
	}
}
