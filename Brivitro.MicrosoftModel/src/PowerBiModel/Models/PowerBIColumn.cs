/*
 * Turns Power BI objects into one column-like record. Report pages, visuals and visual fields form
 * a three-level tree (Level 1, 2, 3) keyed by colon-joined ids, and a visual's ExternalId is
 * reused as its fields' ParentExternalId. PowerBiDatasetColumn adds level-1 entries for dataset
 * tables, columns and measures, dataflow attributes, tiles and report dataset fields, keyed mostly
 * by dot-joined ids. Each constructor fills the shared properties straight from its source object.
 * The ExternalId setter rejects null or empty values, so a constructor that copies a raw source id
 * into it throws ArgumentException when that id is missing.
 */
using Brivitro.MicrosoftModel.PowerBiModel.Extensions;
using Brivitro.Shared.Enums;
using System;
using Microsoft.PowerBI.Api.Models;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI;
using static Brivitro.Shared.Enums.SharedObjectSubtypeEnum;
using Brivitro.MicrosoftModel.SSRSModel.Models.Reports;

namespace Brivitro.MicrosoftModel.PowerBiModel.Models
{
	public class PowerBiColumn
	{
		/// <summary>
		/// Backing store for ExternalId. It stays null only until the setter first succeeds.
		/// </summary>
		private string externalId;

		public string Name { get; set; }
		public string Description { get; set; }
		public string Title { get; set; }
		public string Path { get; set; }
		public string DataType { get; set; }
		public int Level { get; set; }
		public SharedObjectSubtypeEnum.ObjectSubtype Type { get; set; }

		public string ExternalId
		{
			get
			{
				return externalId;
			}
			// Throws ArgumentException for null or empty. A whitespace-only id is accepted.
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentException("ExternalId cannot be empty!");
				}
				externalId = value;
			}
		}

		/// <summary>
		/// Id of the owning object. It is the report GUID for page, visual and field entries, and a
		/// dataset, table or dataflow id path for the dataset entries.
		/// </summary>
		public string ObjectExternalId { get; set; }
		public string ParentExternalId { get; set; }
		public string SourceDatasetTable { get; set; }
		public string SourceDatasetColumn { get; set; }
		/// <summary>
		/// Every constructor except the parameterless one sets this. It stays null only when the
		/// object is built empty.
		/// </summary>
		public int? Position { get; set; }

		public PowerBiColumn() { }

		/// <summary>
		/// Builds a level-1 page entry from an API page. The name falls back from DisplayName to
		/// the internal Name and then to "Page". ExternalId takes the internal Name, so a page
		/// without one throws.
		/// </summary>
		public PowerBiColumn(Microsoft.PowerBI.Api.Models.Page page, string reportGuid, int position)
		{
			Name = page.DisplayName ?? GetPageName(page);
			DataType = "Page";
			ExternalId = page.Name;
			Type = SharedObjectSubtypeEnum.ObjectSubtype.DataPreparationPageLk;
			ObjectExternalId = reportGuid;
			Position = position;
			Level = 1;
		}

		/// <summary>
		/// Builds a level-1 page entry from a parsed layout page, with the same fallbacks: Title,
		/// then InternalName, then "Page". ExternalId throws if InternalName is null or empty.
		/// </summary>
		public PowerBiColumn(ReportPage reportPage, string reportGuid, int position)
		{
			Name = reportPage.Title ?? GetPageName(reportPage);
			DataType = "Page";
			ExternalId = reportPage.InternalName;
			Type = SharedObjectSubtypeEnum.ObjectSubtype.DataPreparationPageLk;
			ObjectExternalId = reportGuid;
			Position = position;
			Level = 1;
		}

		/// <summary>
		/// Builds a level-2 visual entry. Name is the title with single quotes trimmed from both
		/// ends, or the visual type's display name when the title is null or empty. ExternalId is
		/// "pageInternalName:visualId", so page "p1" with visual "v7" gives "p1:v7".
		/// </summary>
		public PowerBiColumn(ReportVisual reportVisual, ReportPage reportPage, string reportGuid, int position)
		{

			DataType = reportVisual.GetReportVisualTypeDisplayName();
			Name = string.IsNullOrEmpty(reportVisual.Title) ? DataType : reportVisual.Title.Trim('\'');
			ParentExternalId = reportPage.InternalName;
			ExternalId = $"{ParentExternalId}:{reportVisual.Id}";
			// Path is the page title with its quotes trimmed. It is null when the page has no
			// title.
			Path = reportPage.Title?.Trim('\'');
			Type = GetVisualObjectSubtype(reportVisual);
			ObjectExternalId = reportGuid;
			Position = position;
			Level = 2;
		}

		/// <summary>
		/// Builds a level-3 field entry under its visual. For table "Sales" and property "Amount",
		/// the full name is "Sales.Amount". A field without a Name takes that value as well, so the
		/// ExternalId becomes "p1:v7:Sales.Amount:Sales.Amount". Path is "pageTitle.visualName",
		/// and a null page title leaves that part empty.
		/// </summary>
		public PowerBiColumn(ReportVisualFieldQuery reportVisualField, ReportVisual reportVisual, ReportPage reportPage, string reportGuid, int position)
		{
			string fullColumnName = GetFullColumnName(reportVisualField);

			Name = reportVisualField.Name ?? fullColumnName;
			DataType = "Field";

			var visualName = string.IsNullOrEmpty(reportVisual.Title) ? reportVisual.GetReportVisualTypeDisplayName() : reportVisual.Title.Trim('\'');

			ParentExternalId = $"{reportPage.InternalName}:{reportVisual.Id}";
			ExternalId = $"{ParentExternalId}:{fullColumnName}:{Name}";
			Path = $"{reportPage.Title?.Trim('\'')}.{visualName?.Trim('\'')}";
			Type = SharedObjectSubtypeEnum.ObjectSubtype.DataPreparationFieldLk;
			ObjectExternalId = reportGuid;
			Level = 3;
			Position = position;
			SourceDatasetTable = reportVisualField.Table;
			SourceDatasetColumn = reportVisualField.TableProperty;
		}

		/// <summary>
		/// Fallback used when an API page has no display name.
		/// </summary>
		private string GetPageName(Microsoft.PowerBI.Api.Models.Page page)
		{
			return page.Name ?? "Page";
		}

		private string GetPageName(ReportPage reportPage)
		{
			return reportPage.InternalName ?? "Page";
		}

		/// <summary>
		/// A null Table or TableProperty becomes an empty part, so the result can be "Sales." or
		/// just ".".
		/// </summary>
		private string GetFullColumnName(ReportVisualFieldQuery column)
		{
			var tableName = column.Table;
			var colName = column.TableProperty;

			return $"{tableName}.{colName}";
		}

		/// <summary>
		/// The table test runs first, so a visual that matches both tests is classed as a table.
		/// Anything that matches neither becomes a generic visual.
		/// </summary>
		private SharedObjectSubtypeEnum.ObjectSubtype GetVisualObjectSubtype(ReportVisual reportVisual)
		{
			if (reportVisual.IsReportVisualTableType() == true)
			{
				return SharedObjectSubtypeEnum.ObjectSubtype.DataPreparationSemanticModelTableLk;
			}
			if (reportVisual.IsReportVisualChartType() == true)
			{
				return SharedObjectSubtypeEnum.ObjectSubtype.DataPreparationVisualChartLk;
			}
			return SharedObjectSubtypeEnum.ObjectSubtype.DataPreparationVisualLk;
		}
	}

	/// <summary>
	/// Adds nullability, the key flag and the formula to the shared record. Each constructor here
	/// produces a level-1 entry.
	/// </summary>
	public class PowerBiDatasetColumn : PowerBiColumn
	{
		public bool Nullable { get; set; }
		public bool IsIdentity { get; set; }

		/// <summary>
		/// Formula that was used to create this column
		/// </summary>
		public string ComputedFormula { get; set; }

		/// <summary>
		/// Table entry whose ExternalId is the bare table name and whose owner is the dataset id.
		/// DataType stays null unless it is passed in.
		/// </summary>
		public PowerBiDatasetColumn(TableByDatabaseIdObject data, int position, string datasetId, string dataType = null)
		{
			Name = data.Name;
			Description = data.Description ?? string.Empty;

			ExternalId = data.Name;
			ObjectExternalId = datasetId;
			Type = SharedObjectSubtypeEnum.ObjectSubtype.DataPreparationSemanticModelTableLk;
			Position = position;
			Level = 1;
			DataType = dataType;
		}

		/// <summary>
		/// ExternalId is "datasetId.datasetName.table.ExplicitName", for example
		/// "d1.Sales.Orders.Qty". The parent and object ids are the same string without the last
		/// part. Name comes from the columnName argument, not from ExplicitName, so the name and
		/// the id can differ. DataType and Type are decoded from numeric codes.
		/// </summary>
		public PowerBiDatasetColumn(Columns column, int columnPosition, string tableName, string columnName, Dataset dataset)
		{
			Name = columnName;
			Description = column.Description ?? string.Empty;

			ParentExternalId = $"{dataset.Id}.{dataset.Name}.{tableName}";
			ExternalId = ParentExternalId + $".{column.ExplicitName}";
			ObjectExternalId = $"{dataset.Id}.{dataset.Name}.{tableName}";
			Position = columnPosition;
			DataType = GetDataType(column.ExplicitDataType);
			Nullable = column.IsNullable;
			IsIdentity = column.IsKey;
			Level = 1;

			Type = GetColumnType(column.Type);

			ComputedFormula = column.Expression;
		}

		/// <summary>
		/// Uses the same id scheme as the overload above, but copies Name, DataType and Type
		/// straight from the column instead of decoding codes.
		/// </summary>
		public PowerBiDatasetColumn(Columns column, int columnPosition, string tableName, Dataset dataset)
		{
			Name = column.ExplicitName;
			Description = column.Description ?? string.Empty;

			ParentExternalId = $"{dataset.Id}.{dataset.Name}.{tableName}";
			ExternalId = ParentExternalId + $".{column.ExplicitName}";
			ObjectExternalId = $"{dataset.Id}.{dataset.Name}.{tableName}";
			Position = columnPosition;
			DataType = column.DataType;
			Nullable = column.IsNullable;
			IsIdentity = column.IsKey;
			Level = 1;

			Type = column.ObjectSubtype;

			ComputedFormula = column.Expression;
		}

		/// <summary>
		/// Measures use the column id scheme with the measure name as the last part. They are
		/// recorded as never nullable and never keys, and their type code goes through GetDataType.
		/// </summary>
		public PowerBiDatasetColumn(Measures measure, int columnPosition, string tableName, Dataset dataset)
		{
			Name = measure.Name;
			Description = measure.Description ?? string.Empty;

			ParentExternalId = $"{dataset.Id}.{dataset.Name}.{tableName}";
			ExternalId = ParentExternalId + $".{measure.Name}";
			ObjectExternalId = $"{dataset.Id}.{dataset.Name}.{tableName}";
			Position = columnPosition;
			DataType = GetDataType(measure.DataType);
			Nullable = false;
			IsIdentity = false;
			Level = 1;
			Type = SharedObjectSubtypeEnum.ObjectSubtype.DataPreparationSemanticModelMeasureLk;

			ComputedFormula = measure.Expression;
		}

		/// <summary>
		/// ExternalId is "dataflowId.dataflowName.entityName.attributeName". ParentExternalId and
		/// ObjectExternalId are that path without the attribute name.
		/// </summary>
		public PowerBiDatasetColumn(PBIDataflowFromApi.Attribute attribute, PBIDataflowFromApi.Entity page, PBIDataflowFromApi.Root dataflowObject, string dataflowId, int attributePosition)
		{
			Name = attribute.Name;
			DataType = attribute.DataType;
			Description = string.Empty;

			ExternalId = $"{dataflowId}.{dataflowObject.Name}.{page.Name}.{attribute.Name}";
			ParentExternalId = $"{dataflowId}.{dataflowObject.Name}.{page.Name}";
			Position = attributePosition;
			Nullable = false;
			IsIdentity = false;
			Type = SharedObjectSubtypeEnum.ObjectSubtype.DataPreparationSemanticModelColumnLk;
			ObjectExternalId = $"{dataflowId}.{dataflowObject.Name}.{page.Name}";
			Level = 1;
		}

		/// <summary>
		/// Name is the tile title and ExternalId is the tile id as text. The dataflowId argument is
		/// stored as the owner id.
		/// </summary>
		public PowerBiDatasetColumn(Tile tile, string dataflowId, int pagePosition)
		{
			Name = tile.Title;
			DataType = "Tile";
			ExternalId = tile?.Id.ToString();
			Position = pagePosition;
			Nullable = false;
			IsIdentity = false;
			Type = SharedObjectSubtypeEnum.ObjectSubtype.DataPreparationSemanticModelTableLk;
			ObjectExternalId = dataflowId;
			Level = 1;
		}

		/// <summary>
		/// ExternalId is the dataset's MyExternalId followed by "." and the field name. A field
		/// that has a Value becomes a measure with that Value kept as its formula; a field without
		/// one is a plain column.
		/// </summary>
		public PowerBiDatasetColumn(Field field, DataSet dataSet, int columnPosition)
		{
			Name = field.Name;

			ParentExternalId = dataSet.MyExternalId;
			ExternalId = ParentExternalId + $".{field.Name}";
			Position = columnPosition;

			DataType = field.TypeName;
			ParentExternalId = dataSet.MyExternalId;
			ObjectExternalId = dataSet.MyExternalId;
			ComputedFormula = field.Value;
			Type = field.Value == null
				? SharedObjectSubtypeEnum.ObjectSubtype.DataPreparationSemanticModelColumnLk
				: SharedObjectSubtypeEnum.ObjectSubtype.DataPreparationSemanticModelMeasureLk;
			Level = 1;
		}

		/// <summary>
		/// Maps numeric type codes to names. Codes 1 and 6 both give "Int64", and any code not
		/// listed, such as 7, gives "Unknown".
		/// </summary>
		private static string GetDataType(int DataTypeId)
		{
			switch (DataTypeId)
			{
				case 1:
					return "Int64";
				case 2:
					return "String";
				case 6:
					return "Int64";
				case 8:
					return "Double";
				case 9:
					return "DateTime";
				case 10:
					return "Decimal";
				case 11:
					return "Bool";
				case 17:
					return "Binary";
				default:
					return "Unknown";
			}
		}

		/// <summary>
		/// Code 2 gives a calculated column. Code 1 and any other code give a plain column.
		/// </summary>
		private static SharedObjectSubtypeEnum.ObjectSubtype GetColumnType(int ColumnTypeId)
		{
			switch (ColumnTypeId)
			{
				case 1:
					return SharedObjectSubtypeEnum.ObjectSubtype.DataPreparationSemanticModelColumnLk;
				case 2:
					return SharedObjectSubtypeEnum.ObjectSubtype.DataPreparationSemanticModelCalculatedColumnLk;
				default:
					return SharedObjectSubtypeEnum.ObjectSubtype.DataPreparationSemanticModelColumnLk;
			}
		}
	}
}
