/*
 * Reads dataset metadata through DMV queries over ADOMD: tables, table storages, partitions,
 * relationships, and the columns and measures of one table. Each public getter takes its query
 * text from PowerBiDMVQueriesHelper and hands ExecuteAdomdQuery a lambda that maps one reader row
 * to a model object, plus a filter that drops rows with no usable identity. ExecuteAdomdQuery runs
 * one query at a time under a process-wide semaphore, opens the connection if needed and reads
 * every row into a list. The typed readers at the end turn missing or unparseable cells into
 * empty, zero or false values, which the filters rely on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using Brivitro.Import.ConnectionHelpers;
using Brivitro.Import.Interfaces;
using Brivitro.Log.Error;
using Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI;
using Microsoft.AnalysisServices.AdomdClient;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers;


using Columns = Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI.Columns;
/// <summary>
/// Runs DMV queries against datasets and maps each row to a model object.
/// </summary>
public static class PowerBiAdomdHelper
{
	/// <summary>
	/// Lets only one ADOMD query run at a time across the whole process.
	/// </summary>
	private static readonly SemaphoreSlim adomdQueueSemaphore = new SemaphoreSlim(1, 1);
	/// <summary>
	/// Rows are collected into a list rather than yielded. The reader is closed and the semaphore
	/// released before the caller enumerates anything, so no query holds the lock while the caller
	/// works.
	/// </summary>
	private static IEnumerable<T> ExecuteAdomdQuery<T>(
			ISynchronizeParameters syncParams, string perspective, string datasetName, string query,
			Func<AdomdDataReader, T> map, Func<T, bool> isValid)
	{
		// Created before the lock is taken so that the catch block can return the rows already
		// read when a non-critical error stops the read part way.
		List<T> results = new();
		// Waits synchronously; the release in finally runs on every path, including early returns
		// and rethrows.
		adomdQueueSemaphore.Wait();
		try
		{
			AdomdConnection connection = PowerBiHelper.GetAdomdClient(syncParams, perspective, datasetName);
			// No connection gives an empty result instead of an error.
			if (connection == null)
			{
				return results;
			}
			// The connection is not disposed here, so it may be a shared one that is already open.
			if (connection.State != ConnectionState.Open)
			{
				connection.Open();
			}
			// The command and reader are disposed at the end of this block, but the connection
			// they use stays open.
			using (AdomdCommand command = new(query, connection))
			using (AdomdDataReader reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					var item = map(reader);
					// Rows failing the filter are dropped silently. For example, a table row whose
					// ID cell is null (read as 0) and whose Name is blank is never added.
					if (isValid(item))
					{
						results.Add(item);
					}
				}
			}
		}
		catch (AdomdErrorResponseException e)
		{
			// Non-critical server errors are logged and return the rows read so far; all others
			// are rethrown.
			if (PowerBiConnectionObject.IsNonCriticalAdomdError(e))
			{
				ErrorLog.WriteExecutionLog($"{Environment.NewLine}Exception for dataset: {datasetName}. Exception: {e}");
				return results;
			}
			throw;
		}
		finally
		{
			adomdQueueSemaphore.Release();
		}
		// Reached only when every row was read without an exception.
		return results;
	}

	public static IEnumerable<Tables> GetTables(ISynchronizeParameters syncParams, string datasetName)
	{
		string query = PowerBiDMVQueriesHelper.DMVTablesQuery();
		// A table is kept if either its ID is non-zero or its name is non-blank. A row with ID "5"
		// and a null Name becomes ID 5 with Name "" and is kept.
		return ExecuteAdomdQuery(syncParams, syncParams.Perspective, datasetName, query,
			reader => new Tables
			{
				ID = GetDouble(reader, "ID"),
				Name = GetString(reader, "Name"),
				Description = GetString(reader, "Description"),
			},
			table => table.ID != 0 || !string.IsNullOrWhiteSpace(table.Name));
	}
	public static IEnumerable<TableStorages> GetTableStorages(ISynchronizeParameters syncParams, string datasetName)
	{
		string query = PowerBiDMVQueriesHelper.DMVTableStoragesQuery();
		return ExecuteAdomdQuery(syncParams, syncParams.Perspective, datasetName, query,
			reader => new TableStorages
			{
				TableID = GetDouble(reader, "TableID"),
				Name = GetString(reader, "Name")
			},
			ts => ts.TableID != 0 || !string.IsNullOrWhiteSpace(ts.Name));
	}
	public static IEnumerable<Partitions> GetPartitions(ISynchronizeParameters syncParams, string datasetName)
	{
		string query = PowerBiDMVQueriesHelper.DMVPartitionsQuery();
		return ExecuteAdomdQuery(syncParams, syncParams.Perspective, datasetName, query,
			reader => new Partitions
			{
				TableID = GetDouble(reader, "TableID"),
				Name = GetString(reader, "Name"),
				Description = GetString(reader, "Description"),
				QueryDefinition = GetString(reader, "QueryDefinition")
			},
			partition => partition.TableID != 0 || !string.IsNullOrWhiteSpace(partition.Name));
	}
	/// <summary>
	/// Unlike the other getters, the filter checks the table IDs at both ends instead of a name or
	/// the relationship's own ID. A row with a non-zero ID but FromTableID and ToTableID both 0 is
	/// dropped.
	/// </summary>
	public static IEnumerable<Relationships> GetRelationships(ISynchronizeParameters syncParams, string datasetName)
	{
		string query = PowerBiDMVQueriesHelper.DMVRelationshipsQuery();
		return ExecuteAdomdQuery(syncParams, syncParams.Perspective, datasetName, query,
			reader => new Relationships
			{
				ID = GetDouble(reader, "ID"),
				IsActive = GetBool(reader, "IsActive"),
				Type = GetInt(reader, "Type"),
				CrossFilteringBehavior = GetInt(reader, "CrossFilteringBehavior"),
				JoinOnDateBehavior = GetInt(reader, "JoinOnDateBehavior"),
				RelyOnReferentialIntegrity = GetBool(reader, "RelyOnReferentialIntegrity"),
				FromTableID = GetDouble(reader, "FromTableID"),
				FromColumnID = GetDouble(reader, "FromColumnID"),
				FromCardinality = GetInt(reader, "FromCardinality"),
				ToTableID = GetDouble(reader, "ToTableID"),
				ToColumnID = GetDouble(reader, "ToColumnID"),
				ToCardinality = GetInt(reader, "ToCardinality"),
				State = GetInt(reader, "State")
			},
			relationship => relationship.FromTableID != 0 || relationship.ToTableID != 0);
	}
	/// <summary>
	/// The tableId only shapes the query text. The filter checks ExplicitName, not InferredName, so
	/// a row with ID 0 and only an inferred name is dropped.
	/// </summary>
	public static IEnumerable<Columns> GetColumns(ISynchronizeParameters syncParams, string datasetName, int tableId)
	{
		string query = PowerBiDMVQueriesHelper.DMVColumnsQuery(tableId);
		return ExecuteAdomdQuery(syncParams, syncParams.Perspective, datasetName, query,
			reader => new Columns
			{
				ExplicitName = GetString(reader, "ExplicitName"),
				InferredName = GetString(reader, "InferredName"),
				ID = GetDouble(reader, "ID"),
				ExplicitDataType = GetInt(reader, "ExplicitDataType"),
				TableID = GetDouble(reader, "TableID"),
				IsNullable = GetBool(reader, "IsNullable"),
				IsKey = GetBool(reader, "IsKey"),
				Description = GetString(reader, "Description"),
				Type = GetInt(reader, "Type"),
				Expression = GetString(reader, "Expression")
			},
			column => column.ID != 0 || !string.IsNullOrWhiteSpace(column.ExplicitName));
	}
	/// <summary>
	/// Measures are scoped to one table through the query text and kept when they have a non-zero
	/// ID or a non-blank name.
	/// </summary>
	public static IEnumerable<Measures> GetMeasures(ISynchronizeParameters syncParams, string datasetName, int tableId)
	{
		string query = PowerBiDMVQueriesHelper.DMVMeasuresQuery(tableId);
		return ExecuteAdomdQuery(syncParams, syncParams.Perspective, datasetName, query,
			reader => new Measures
			{
				Name = GetString(reader, "Name"),
				ID = GetDouble(reader, "ID"),
				DataType = GetInt(reader, "DataType"),
				TableID = GetDouble(reader, "TableID"),
				Expression = GetString(reader, "Expression"),
				Description = GetString(reader, "Description")
			},
			measure => measure.ID != 0 || !string.IsNullOrWhiteSpace(measure.Name));
	}

	/// <summary>
	/// Null or non-string values become an empty string.
	/// </summary>
	private static string GetString(AdomdDataReader reader, string columnName)
	{
		return reader[columnName] as string ?? string.Empty;
	}
	private static double GetDouble(AdomdDataReader reader, string columnName)
	{
		// Values that cannot be parsed, including null, become 0, which the validity checks treat
		// as a missing ID.
		return double.TryParse(reader[columnName]?.ToString(), out double value) ? value : 0;
	}
	/// <summary>
	/// Parses the cell's text form with int.TryParse, so text that is not a plain integer, such as
	/// "3.0", gives 0, as does a null cell.
	/// </summary>
	private static int GetInt(AdomdDataReader reader, string columnName)
	{
		return int.TryParse(reader[columnName]?.ToString(), out int value) ? value : 0;
	}
	private static bool GetBool(AdomdDataReader reader, string columnName)
	{
		// Anything other than a parseable true, including null, becomes false.
		return bool.TryParse(reader[columnName]?.ToString(), out bool value) && value;
	}
}
