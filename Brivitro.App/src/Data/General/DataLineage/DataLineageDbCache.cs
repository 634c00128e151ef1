/*
 * Caches the data processes, data flows and column flows read through the unit of work for one set
 * of processors and one database id. Each property loads its list on first read. Each Update
 * method reloads only when forced or when the matching table reports a later last-modify time than
 * the one seen before. A null query result is replaced by an empty list, so the properties do not
 * return null after a load.
 */
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Tools.CustomFields;
using Brivitro.Model.Data.Common.Objects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Brivitro.App.Data.General.DataLineage;

public class DataLineageDbCache
{
	/// <summary>
	/// These start at DateTime.MinValue, so the first unforced check of each table reloads whenever
	/// the table reports any later time.
	/// </summary>
	private DateTime dataProcessesLastModifyDateTime;
	private DateTime dataFlowsLastModifyDateTime;
	private DateTime dataColumnsFlowsLastModifyDateTime;

	private readonly BaseDataObject[] processorsForQueries;
	private readonly int databaseId;
	private readonly IUnitOfWork unitOfWork;

	private List<DataProcessRow> dataProcesses;
	private BindingList<DataFlowRow> dataFlows;
	private List<DataLineageColumnsFlowRow> columnFlows;

	public List<DataProcessRow> DataProcesses
	{
		get
		{
			if (dataProcesses == null)
				UpdateDataProcesses(true);

			return dataProcesses;
		}
	}

	public BindingList<DataFlowRow> DataFlows
	{
		get
		{
			if (dataFlows == null)
				UpdateDataFlows(true);

			return dataFlows;
		}
	}

	public List<DataLineageColumnsFlowRow> ColumnFlows
	{
		get
		{
			if (columnFlows == null)
				UpdateColumnFlows(true);

			return columnFlows;
		}
	}

	public DataLineageDbCache(BaseDataObject[] processorsForQueries, int databaseId, IUnitOfWork unitOfWork)
	{
		this.processorsForQueries = processorsForQueries;
		this.databaseId = databaseId;
		this.unitOfWork = unitOfWork;
	}

	public void UpdateDataProcesses(bool force = false)
	{
		// Because force short-circuits the check, a forced load leaves the stored timestamp
		// unchanged, so the next unforced call still reloads once.
		if (force || WasDataProcessesUpdated())
		{
			dataProcesses = unitOfWork.DataProcess.GetProcessesByProcessors(processorsForQueries)
					?? new List<DataProcessRow>();
		}
	}

	public void UpdateDataFlows(bool force = false)
	{
		if (force || WasDataFlowsUpdated())
		{
			dataFlows = unitOfWork.DataFlowsDB.GetFlowsByProcessors(processorsForQueries, databaseId)
					?? new BindingList<DataFlowRow>();
		}
	}

	public void UpdateColumnFlows(bool force = false)
	{
		if (force || WasDataColumnFlowsUpdated())
		{
			// This reads the DataProcesses property rather than the field, so the processes are
			// loaded first if they have not been loaded yet.
			columnFlows = unitOfWork.DataFlowsDB.GetDataColumnsFlows(DataProcesses)
					?? new List<DataLineageColumnsFlowRow>();
		}
	}

	/// <summary>
	/// Storing the newer timestamp is a side effect, so a second call with no further table change
	/// returns false.
	/// </summary>
	private bool WasDataProcessesUpdated()
	{
		DateTime tableLastModifyDateTime = unitOfWork.DataProcess.GetDataProcessesTableLastModifyDatetime();

		if (tableLastModifyDateTime > dataProcessesLastModifyDateTime)
		{
			dataProcessesLastModifyDateTime = tableLastModifyDateTime;
			return true;
		}

		return false;
	}

	private bool WasDataFlowsUpdated()
	{
		DateTime tableLastModifyDateTime = unitOfWork.DataFlowsDB.GetDataFlowsTableLastModifyDatetime();

		if (tableLastModifyDateTime > dataFlowsLastModifyDateTime)
		{
			dataFlowsLastModifyDateTime = tableLastModifyDateTime;
			return true;
		}

		return false;
	}

	private bool WasDataColumnFlowsUpdated()
	{
		DateTime tableLastModifyDateTime = unitOfWork.DataFlowsDB.GetDataColumnsFlowsTableLastModifyDatetime();

		if (tableLastModifyDateTime > dataColumnsFlowsLastModifyDateTime)
		{
			dataColumnsFlowsLastModifyDateTime = tableLastModifyDateTime;
			return true;
		}

		return false;
	}
}
