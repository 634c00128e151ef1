/*
 * Reads and writes column profiling results, and the stored KillerSwitchForDataProfiling setting,
 * through one shared unit of work. Each write method builds a Columns entity that holds only the
 * column id, attaches it, copies chosen fields onto it and passes those same properties to
 * SetPropertiesModified. The single-object writers do not save. The batch methods split their
 * input into chunks of 1000 and call Save once per chunk. The stored setting is copied into the
 * profiling manager, and its disabled flag gates CanViewDataProfilingForms ahead of the database
 * type and version checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Data.MetadataServer.Helpers;
using Brivitro.App.DataProfiling.Enums;
using Brivitro.App.DataProfiling.Models;
using Brivitro.App.DataProfiling.Tools;
using Brivitro.App.Tools;
using Brivitro.CustomMessageBox;
using Brivitro.DataSources.Common.Enums;
using Brivitro.Helpers;
using Brivitro.Helpers.CustomConnectors;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Windows.Forms;
using Brivitro.Shared.Enums;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Data.Base.Tools;

namespace Brivitro.App.DataProfiling.Services;

using Columns = Brivitro.Repository.EntityFrameworkModel.Models.Columns;
using Configuration = Brivitro.Repository.EntityFrameworkModel.Models.Configuration;

/// <summary>
/// The public Save* helpers only stage changes on the unit of work; nothing reaches storage until a
/// caller runs unitOfWork.Save, as the Update* methods do after each chunk.
/// </summary>
public class DataProfilingService : IDataProfilingService
{
	/// <summary>
	/// Shared by every method here: reads go through its repositories, the Save* helpers attach
	/// entities to it, and the Update* methods commit it with Save.
	/// </summary>
	private IUnitOfWork unitOfWork;
	/// <summary>
	/// Holds the KillerSwitchMode copied from configuration and exposes DataProfilingIsDisabled,
	/// which IsDataProfilingDisabled and CanViewDataProfilingForms read.
	/// </summary>
	private IDataProfilingManagerService dataProfilingManager;
	/// <summary>
	/// Picks which profiling sections UpdateColumnsByProfilingData writes for each input object; a
	/// null answer makes that object be skipped.
	/// </summary>
	private IColumnProfilingTypeConverter
		columnProfilingTypeConverter;

	public DataProfilingService(IUnitOfWork unitOfWork, IDataProfilingManagerService
		dataProfilingManager, IColumnProfilingTypeConverter columnProfilingTypeConverter)
	{
		this.unitOfWork = unitOfWork;
		this.dataProfilingManager = dataProfilingManager;
		this.columnProfilingTypeConverter = columnProfilingTypeConverter;
	}

	/// <summary>
	/// Copies the whole Configuration row for the setting, not just its Value, into the manager; if
	/// no row exists, the manager receives whatever GetConfigurationByKey returns for a missing
	/// key.
	/// </summary>
	public void RefreshDataProfilingKillerSwitchMode()
	{
		dataProfilingManager.KillerSwitchMode = unitOfWork.Configuration.GetConfigurationByKey(ConfigurationKey.TypeToString(ConfigurationKey.ConfigurationKeyEnum.KillerSwitchForDataProfiling));
	}

	/// <summary>
	/// Works as an upsert on the configuration row: it updates Value when the row is found and
	/// inserts a new key/value row otherwise. Both paths save before refreshing, so the manager is
	/// reloaded only after the new mode has been stored.
	/// </summary>
	public void SetKillerSwitchMode(string mode)
	{
		Configuration value = unitOfWork.Configuration.GetConfigurationByKey(ConfigurationKey.TypeToString(ConfigurationKey.ConfigurationKeyEnum.KillerSwitchForDataProfiling));
		if (value is not null)
		{
			value.Value = mode;
			unitOfWork.Save();
			RefreshDataProfilingKillerSwitchMode();
			return;
		}
		Configuration newValue = new Configuration()
		{
			Key = ConfigurationKey.TypeToString(ConfigurationKey.ConfigurationKeyEnum.KillerSwitchForDataProfiling),
			Value = mode
		};
		unitOfWork.Configuration.Insert(newValue);
		unitOfWork.Save();
		RefreshDataProfilingKillerSwitchMode();
	}

	public List<ColumnProfiledDataObject> SelectColumnsProfilingData(int tableId)
	{
		return unitOfWork.Column.GetColumnsProfilingDataInTables(tableId);
	}

	public ColumnProfiledDataObject SelectOneColumnProfilingData(int columnId)
	{
		return unitOfWork.Column.GetColumnProfilingData(columnId);
	}

	public bool IsDataProfilingDisabled()
	{
		return dataProfilingManager.DataProfilingIsDisabled;
	}

	/// <summary>
	/// Loads every profiled column of the database in one query and groups the rows by TableId, so
	/// each table id maps to the list of its columns.
	/// </summary>
	public Dictionary<int, List<ColumnProfiledDataObject>> GetColumnsProfilingDataInDatabase(int databaseId)
	{
		return unitOfWork.Column.GetColumnsProfilingDataInDatabase(
			databaseId).GroupByToDictionary(columnProfiledDataObjectItem =>
			columnProfiledDataObjectItem.TableId);
	}

	/// <summary>
	/// Writes each object's profiling sections according to the converter: Values writes the value
	/// section, Distribution writes the row counts, Full writes both. A null type, or any other
	/// enum value, adds nothing. For example, 2,500 objects form chunks of 1000, 1000 and 500,
	/// which means three Save calls, even when every object in a chunk was skipped.
	/// </summary>
	public void UpdateColumnsByProfilingData(List<ColumnProfiledDataObject> columnNavigationObjects)
	{
		if (columnNavigationObjects.IsListNullOrEmpty())
		{
			return;
		}
		// Saving once per 1000 attached entities commits the work in batches instead of holding
		// every change until the end.
		int chunkSize = 1000;
		var chunks = columnNavigationObjects.Chunk(chunkSize);
		foreach (ColumnProfiledDataObject[] chunk in chunks)
		{
			foreach (ColumnProfiledDataObject columnProfiledDataObject in chunk)
			{
				var profilingType = columnProfilingTypeConverter
					.GetColumnProfilingType(columnProfiledDataObject);
				if (profilingType is null)
				{
					continue;
				}
				switch (profilingType)
				{
					case ProfilingType.Values:
						SaveColumnProfilingValueSection(
							columnProfiledDataObject);
						break;
					case ProfilingType.Distribution:
						SaveColumnProfilingRowDistribution(
							columnProfiledDataObject);
						break;
					case ProfilingType.Full:
						SaveColumnAllProfiling(columnProfiledDataObject);
						break;
				}
			}
			unitOfWork.Save();
		}
	}

	/// <summary>
	/// Unlike UpdateColumnsByProfilingData, this skips the converter and writes the distribution
	/// section for every object in the list, saving after each chunk of 1000.
	/// </summary>
	public void UpdateColumnsDistributionByProfilingData(List<ColumnProfiledDataObject> columnNavigationObjects)
	{
		if (columnNavigationObjects.IsListNullOrEmpty())
		{
			return;
		}
		int chunkSize = 1000;
		var chunks = columnNavigationObjects.Chunk(chunkSize);
		foreach (ColumnProfiledDataObject[] chunk in chunks)
		{
			foreach (ColumnProfiledDataObject columnProfiledDataObject in chunk)
			{
				SaveColumnProfilingRowDistribution(
					columnProfiledDataObject);
			}
			unitOfWork.Save();
		}
	}

	/// <summary>
	/// Unlike UpdateColumnsByProfilingData, this skips the converter and writes the value section
	/// for every object, saving after each chunk of 1000.
	/// </summary>
	public void UpdateColumnsValuesSectionsByProfilingData(List<ColumnProfiledDataObject> columnNavigationObjects)
	{
		if (columnNavigationObjects.IsListNullOrEmpty())
		{
			return;
		}
		int chunkSize = 1000;
		var chunks = columnNavigationObjects.Chunk(chunkSize);
		foreach (ColumnProfiledDataObject[] chunk in chunks)
		{
			foreach (ColumnProfiledDataObject columnProfiledDataObject in chunk)
			{
				SaveColumnProfilingValueSection(
					columnProfiledDataObject);
			}
			unitOfWork.Save();
		}
	}

	/// <summary>
	/// Stages, without saving, the row-count section of one column: the null, empty, distinct and
	/// non-distinct counts, plus the date, data type and query-filter flag. A null input is
	/// ignored.
	/// </summary>
	public void SaveColumnProfilingRowDistribution(ColumnProfiledDataObject columnProfiledDataObject)
	{
		if (columnProfiledDataObject is null)
		{
			return;
		}
		// A new entity carrying only ColumnId is attached instead of loading the stored row, and
		// only the properties assigned below are then handed on.
		Columns column = new Columns()
		{
			ColumnId = columnProfiledDataObject.ColumnId
		};
		column = unitOfWork.Column.AttachEntity(column);
		column.ProfilingDate = columnProfiledDataObject.ProfilingDate;
		column.ProfilingDataType = columnProfiledDataObject.ProfilingDataType;
		column.RowCount = columnProfiledDataObject.RowCount;
		column.ValuesNullRowCount = columnProfiledDataObject.ValuesNullRowCount;
		column.ValuesEmptyRowCount = columnProfiledDataObject.ValuesEmptyRowCount;
		column.ValuesDistinctRowCount = columnProfiledDataObject.ValuesDistinctRowCount;
		column.ValuesNondistinctRowCount = columnProfiledDataObject.ValuesNondistinctRowCount;
		column.DistributionProfiledWithQueryFilter = columnProfiledDataObject.DistributionProfiledWithQueryFilter;
		column.ModifiedBy = LoginStrategy.GetUserName();
		// This list must match the assignments above. A property assigned there but missing here
		// is not part of this SetPropertiesModified call.
		this.unitOfWork.Column.SetPropertiesModified(column, columnToUpdate => columnToUpdate.ProfilingDate,
			columnToUpdate => columnToUpdate.ProfilingDataType, columnToUpdate => columnToUpdate.RowCount,
			columnToUpdate => columnToUpdate.ValuesNullRowCount, columnToUpdate => columnToUpdate.ValuesEmptyRowCount,
			columnToUpdate => columnToUpdate.ValuesDistinctRowCount,
			columnToUpdate => columnToUpdate.ValuesNondistinctRowCount,
			columnToUpdate => columnToUpdate.DistributionProfiledWithQueryFilter,
			columnToUpdate => columnToUpdate.ModifiedBy);
	}

	/// <summary>
	/// Stages, without saving, the value section of one column: list mode, min/max/avg/stddev/var
	/// for numbers, strings and dates, and string-length statistics. A null input is ignored.
	/// </summary>
	public void SaveColumnProfilingValueSection(ColumnProfiledDataObject columnProfiledDataObject)
	{
		if (columnProfiledDataObject is null)
		{
			return;
		}

		// Truncate(250) is applied to the caller's object and not only to a copy, so the caller's
		// ValueMinString and ValueMaxString are replaced by the shortened values as well.
		columnProfiledDataObject.ValueMinString = columnProfiledDataObject.ValueMinString.Truncate(250);
		columnProfiledDataObject.ValueMaxString = columnProfiledDataObject.ValueMaxString.Truncate(250);

		Columns column = new Columns()
		{
			ColumnId = columnProfiledDataObject.ColumnId
		};
		column = unitOfWork.Column.AttachEntity(column);
		column.ProfilingDate = columnProfiledDataObject.ProfilingDate;
		column.ProfilingDataType = columnProfiledDataObject.ProfilingDataType;
		column.RowCount = columnProfiledDataObject.RowCount;
		column.ValuesListMode = columnProfiledDataObject.ValuesListMode;
		column.ValuesListRowsCount = columnProfiledDataObject.ValuesListRowsCount;
		column.ValuesUniqueValues = columnProfiledDataObject.ValuesUniqueValues;
		column.ValueMin = columnProfiledDataObject.ValueMin;
		column.ValueMax = columnProfiledDataObject.ValueMax;
		column.ValueAvg = columnProfiledDataObject.ValueAvg;
		column.ValueStddev = columnProfiledDataObject.ValueStddev;
		column.ValueVar = columnProfiledDataObject.ValueVar;
		column.ValueMinString = columnProfiledDataObject.ValueMinString;
		column.ValueMaxString = columnProfiledDataObject.ValueMaxString;
		column.ValueMinDate = columnProfiledDataObject.ValueMinDate;
		column.ValueMaxDate = columnProfiledDataObject.ValueMaxDate;
		column.StringLengthMin = columnProfiledDataObject.StringLengthMin;
		column.StringLengthMax = columnProfiledDataObject.StringLengthMax;
		column.StringLengthAvg = columnProfiledDataObject.StringLengthAvg;
		column.StringLengthStddev = columnProfiledDataObject.StringLengthStddev;
		column.StringLengthVar = columnProfiledDataObject.StringLengthVar;
		column.ValuesProfiledWithQueryFilter = columnProfiledDataObject.ValuesProfiledWithQueryFilter;
		column.ModifiedBy = LoginStrategy.GetUserName();

		// These selectors cover exactly the fields assigned above, together with ModifiedBy.
		this.unitOfWork.Column.SetPropertiesModified(column, columnToUpdate => columnToUpdate.ProfilingDate,
			columnToUpdate => columnToUpdate.ProfilingDataType, columnToUpdate => columnToUpdate.RowCount,
			columnToUpdate => columnToUpdate.ValuesListMode, columnToUpdate => columnToUpdate.ValuesListRowsCount,
			columnToUpdate => columnToUpdate.ValuesUniqueValues, columnToUpdate => columnToUpdate.ValueMin,
			columnToUpdate => columnToUpdate.ValueMax, columnToUpdate => columnToUpdate.ValueAvg,
			columnToUpdate => columnToUpdate.ValueStddev, columnToUpdate => columnToUpdate.ValueVar,
			columnToUpdate => columnToUpdate.ValueMinString, columnToUpdate => columnToUpdate.ValueMaxString,
			columnToUpdate => columnToUpdate.ValueMinDate, columnToUpdate => columnToUpdate.ValueMaxDate,
			columnToUpdate => columnToUpdate.StringLengthMin, columnToUpdate => columnToUpdate.StringLengthMax,
			columnToUpdate => columnToUpdate.StringLengthAvg, columnToUpdate => columnToUpdate.StringLengthStddev,
			columnToUpdate => columnToUpdate.StringLengthVar, columnToUpdate => columnToUpdate.ValuesProfiledWithQueryFilter,
			columnToUpdate => columnToUpdate.ModifiedBy);
	}

	/// <summary>
	/// Combines the distribution and value sections into one attach, so a column of type Full is
	/// staged once and not twice. It uses the same 250-character truncation as
	/// SaveColumnProfilingValueSection.
	/// </summary>
	private void SaveColumnAllProfiling(ColumnProfiledDataObject columnProfiledDataObject)
	{
		if (columnProfiledDataObject is null)
		{
			return;
		}

		// As in the value section, the caller's object keeps the truncated strings after this
		// call.
		columnProfiledDataObject.ValueMinString = columnProfiledDataObject.ValueMinString.Truncate(250);
		columnProfiledDataObject.ValueMaxString = columnProfiledDataObject.ValueMaxString.Truncate(250);

		Columns column = new Columns()
		{
			ColumnId = columnProfiledDataObject.ColumnId
		};
		column = unitOfWork.Column.AttachEntity(column);
		column.ProfilingDate = columnProfiledDataObject.ProfilingDate;
		column.ProfilingDataType = columnProfiledDataObject.ProfilingDataType;
		column.RowCount = columnProfiledDataObject.RowCount;
		column.ValuesNullRowCount = columnProfiledDataObject.ValuesNullRowCount;
		column.ValuesEmptyRowCount = columnProfiledDataObject.ValuesEmptyRowCount;
		column.ValuesDistinctRowCount = columnProfiledDataObject.ValuesDistinctRowCount;
		column.ValuesNondistinctRowCount = columnProfiledDataObject.ValuesNondistinctRowCount;
		column.DistributionProfiledWithQueryFilter = columnProfiledDataObject.DistributionProfiledWithQueryFilter;
		column.ValuesListMode = columnProfiledDataObject.ValuesListMode;
		column.ValuesListRowsCount = columnProfiledDataObject.ValuesListRowsCount;
		column.ValuesUniqueValues = columnProfiledDataObject.ValuesUniqueValues;
		column.ValueMin = columnProfiledDataObject.ValueMin;
		column.ValueMax = columnProfiledDataObject.ValueMax;
		column.ValueAvg = columnProfiledDataObject.ValueAvg;
		column.ValueStddev = columnProfiledDataObject.ValueStddev;
		column.ValueVar = columnProfiledDataObject.ValueVar;
		column.ValueMinString = columnProfiledDataObject.ValueMinString;
		column.ValueMaxString = columnProfiledDataObject.ValueMaxString;
		column.ValueMinDate = columnProfiledDataObject.ValueMinDate;
		column.ValueMaxDate = columnProfiledDataObject.ValueMaxDate;
		column.StringLengthMin = columnProfiledDataObject.StringLengthMin;
		column.StringLengthMax = columnProfiledDataObject.StringLengthMax;
		column.StringLengthAvg = columnProfiledDataObject.StringLengthAvg;
		column.StringLengthStddev = columnProfiledDataObject.StringLengthStddev;
		column.StringLengthVar = columnProfiledDataObject.StringLengthVar;
		column.ValuesProfiledWithQueryFilter = columnProfiledDataObject.ValuesProfiledWithQueryFilter;
		column.ModifiedBy = LoginStrategy.GetUserName();

		this.unitOfWork.Column.SetPropertiesModified(column, columnToUpdate => columnToUpdate.ProfilingDate,
			columnToUpdate => columnToUpdate.ProfilingDataType, columnToUpdate => columnToUpdate.RowCount,
			columnToUpdate => columnToUpdate.ValuesNullRowCount, columnToUpdate => columnToUpdate.ValuesEmptyRowCount,
			columnToUpdate => columnToUpdate.ValuesDistinctRowCount,
			columnToUpdate => columnToUpdate.ValuesNondistinctRowCount,
			columnToUpdate => columnToUpdate.DistributionProfiledWithQueryFilter,
			columnToUpdate => columnToUpdate.ValuesListMode, columnToUpdate => columnToUpdate.ValuesListRowsCount,
			columnToUpdate => columnToUpdate.ValuesUniqueValues, columnToUpdate => columnToUpdate.ValueMin,
			columnToUpdate => columnToUpdate.ValueMax, columnToUpdate => columnToUpdate.ValueAvg,
			columnToUpdate => columnToUpdate.ValueStddev, columnToUpdate => columnToUpdate.ValueVar,
			columnToUpdate => columnToUpdate.ValueMinString, columnToUpdate => columnToUpdate.ValueMaxString,
			columnToUpdate => columnToUpdate.ValueMinDate, columnToUpdate => columnToUpdate.ValueMaxDate,
			columnToUpdate => columnToUpdate.StringLengthMin, columnToUpdate => columnToUpdate.StringLengthMax,
			columnToUpdate => columnToUpdate.StringLengthAvg, columnToUpdate => columnToUpdate.StringLengthStddev,
			columnToUpdate => columnToUpdate.StringLengthVar, columnToUpdate => columnToUpdate.ValuesProfiledWithQueryFilter,
			columnToUpdate => columnToUpdate.ModifiedBy);
	}

	/// <summary>
	/// Writes Title, Description, ModifiedBy and custom fields for each listed column and saves per
	/// chunk of 1000. It returns false only for a null or empty list and true otherwise, even when
	/// no column was written.
	/// </summary>
	public bool UpdateColumnInDataProfiling(List<ColumnNavigationObject> columnNavigationObjects)
	{
		if (columnNavigationObjects.IsListNullOrEmpty())
		{
			return false;
		}
		List<int> columnIds = columnNavigationObjects.Select(column => column.ColumnId).ToList();
		if (columnIds.IsListNullOrEmpty())
		{
			return false;
		}
		int chunkSize = 1000;
		var chunks = columnIds.Chunk(chunkSize);
		foreach (int[] chunk in chunks)
		{
			for (int i = 0; i < chunk.Length; i++)
			{
				int columnId = chunk[i];
				// This is a linear search of the full list for each id. With duplicate ids, every
				// occurrence resolves to the first matching object, so that object's data is
				// applied each time.
				ColumnNavigationObject columnNavigationObject = columnNavigationObjects.FirstOrDefault(columnsToUpdateInDataProfiling =>
					columnsToUpdateInDataProfiling.ColumnId == columnId);
				if (columnNavigationObject is not null)
				{
					Columns column = new Columns()
					{
						ColumnId = columnId
					};
					column = unitOfWork.Column.AttachEntity(column);
					column.Title = columnNavigationObject.Title;
					column.Description = columnNavigationObject.Description;
					column.ModifiedBy = LoginStrategy.GetUserName();
					unitOfWork.Column.SetPropertiesModified(column,
						column => column.Title, column => column.Description, column => column.ModifiedBy);
					// Copies the object's custom field values onto the attached entity; they are
					// committed by the Save after the chunk.
					DbContextMapperHelper.CopyCFsFromDesktop(column, columnNavigationObject.CustomFields);
				}
			}
			unitOfWork.Save();
		}

		return true;
	}

	/// <summary>
	/// Returns true only when the column's profiling data was found and has a ProfilingDate. A
	/// missing result or a null date both give false, through the null-conditional access.
	/// </summary>
	public bool IsProfilingDataExist(int columnId)
	{
		DateTime? profilingDate = SelectOneColumnProfilingData(columnId)?.ProfilingDate;
		if (profilingDate is null)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Runs its checks in order: the disabled flag, then database type support, then version
	/// support. Returns true only if all of them pass. The disabled case returns false silently
	/// even when showMessageBox is true. With a null databaseId, the custom-connector and version
	/// checks are skipped and only the type check applies.
	/// </summary>
	public bool CanViewDataProfilingForms(SharedDatabaseTypeEnum.DatabaseType? databaseType, int? databaseId, Form owner, bool showMessageBox = true)
	{
		// The setting is reloaded from configuration first, so a change saved elsewhere is seen on
		// the next check.
		RefreshDataProfilingKillerSwitchMode();
		if (dataProfilingManager.DataProfilingIsDisabled)
		{
			return false;
		}
		// False when databaseId is null, when no database row has that id, or when the row is not
		// a custom connector. The lookup goes through StaticData.UnitOfWork, not the injected
		// unitOfWork.
		bool isCustomConnector = databaseId.HasValue && (StaticData.UnitOfWork.Database.Query()?.FirstOrDefault(databases => databases.DatabaseId == databaseId.Value)?.IsCustomConnector ?? false); 
		// The && short-circuits, so databaseId.Value is read only when isCustomConnector is true,
		// which already guarantees a value.
		bool supportsDataProfiling = isCustomConnector &&
			 CustomConnectorHelper.CheckIfUsedCustomConnectorSupportsProfilingByDatabaseId(databaseId.Value);
		if (!ProfilingDatabaseTypeEnum.IsDatabaseTypeSupportedForDataProfiling(databaseType, supportsDataProfiling))
		{
			if (showMessageBox == false)
			{
				return false;
			}
			// Custom connectors get a message about missing profiling queries; other databases get
			// a message naming their display type as unsupported, plus a link to the list of
			// supported sources.
			GeneralMessageBoxesHandling.Show(
				isCustomConnector ?
					"The custom connector used by this database does not contain any queries within the  <ProfilingQueries> tags." :
					SharedDatabaseTypeEnum.TypeToStringForDisplay(databaseType) + " databases are not supported for data profiling."
						+ Environment.NewLine
						+ "Browse the <href=https://vendor.example/docs/supported-sources-data-profiling>list of the supported sources</href>.",
				"Warning", MessageBoxButtons.OK,
				MessageBoxIcon.Warning, owner: owner);
			return false;
		}
		if (databaseId.HasValue)
		{
			// Loads the database row by id, wraps it in a DatabaseRow and asks the profiler
			// whether its version is supported. The returned message is shown only when
			// showMessageBox is true, but false is returned either way.
			var (isVersionSupported, message) = DataProfiler.IsEnabledForDatabaseVersionMessage(new DatabaseRow(StaticData.UnitOfWork.Database.GetDataById(databaseId.Value)));
			if (isVersionSupported == false)
			{
				if (showMessageBox)
				{
					GeneralMessageBoxesHandling.Show(
						message + Environment.NewLine
						+ "Browse the <href=https://vendor.example/docs/supported-sources-data-profiling>list of the supported sources</href>.",
						"Warning", MessageBoxButtons.OK,
						MessageBoxIcon.Warning, owner: owner);
				}
				return false;
			}
		}
		
		return true;
	}

	/// <summary>
	/// Writes and saves one column at once, in contrast to the plural overload, which saves per
	/// chunk.
	/// </summary>
	public void UpdateColumnByValuesListMode(ColumnNavigationObject columnNavigationObject)
	{
		AttachColumnByValuesListMode(columnNavigationObject);
		unitOfWork.Save();
	}

	/// <summary>
	/// Has no null or empty guard, unlike the other batch methods. It saves after each chunk of
	/// 1000 columns.
	/// </summary>
	public void UpdateColumnsByValuesListMode(List<ColumnNavigationObject> columnNavigationObjects)
	{
		int chunkSize = 1000;
		var chunks = columnNavigationObjects.Chunk(chunkSize);
		foreach (ColumnNavigationObject[] chunk in chunks)
		{
			foreach (ColumnNavigationObject columnNavigationObject in chunk)
			{
				AttachColumnByValuesListMode(columnNavigationObject);
			}
			unitOfWork.Save();
		}
	}

	/// <summary>
	/// Stages only ValuesListMode, ValuesListRowsCount, ValuesProfiledWithQueryFilter and
	/// ModifiedBy on a column attached by id. It does not save, so each caller must call
	/// unitOfWork.Save afterwards.
	/// </summary>
	private void AttachColumnByValuesListMode(ColumnNavigationObject columnNavigationObject)
	{
		Columns column = new Columns()
		{
			ColumnId = columnNavigationObject.ColumnId
		};
		column = unitOfWork.Column.AttachEntity(column);
		column.ValuesListMode = columnNavigationObject.ValuesListMode;
		column.ValuesListRowsCount = columnNavigationObject.ValuesListRowsCount;
		column.ValuesProfiledWithQueryFilter = columnNavigationObject.ValuesProfiledWithQueryFilter;
		column.ModifiedBy = LoginStrategy.GetUserName();

		this.unitOfWork.Column.SetPropertiesModified(column, columnToUpdate => columnToUpdate.ValuesListMode,
			columnToUpdate => columnToUpdate.ValuesListRowsCount,
			columnToUpdate => columnToUpdate.ValuesProfiledWithQueryFilter,
			columnToUpdate => columnToUpdate.ModifiedBy);
	}
}
