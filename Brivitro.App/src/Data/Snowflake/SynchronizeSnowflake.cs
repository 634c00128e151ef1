/*
 * Reads metadata from a Snowflake database into synchronization objects and builds data-lineage
 * processes for it. Objects, columns, keys, relations, parameters and dependencies come from SQL
 * or SHOW queries run through CommandsWithTimeout. Several steps fall back from database-wide or
 * schema-wide SHOW queries to per-schema or per-table queries once a row limit is reached.
 * Instance state links the calls: stream rows read in GetObjects fill streamObjects, which
 * GetColumns (through its marker query) and GetDataLineage later use. Copy-history script objects
 * are added once both structures and tables have been read, and the copy-into lineage later finds
 * them again by a generated external id.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Autofac.Features.OwnedInstances;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Data.Snowflake.Models;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Helpers.Extensions;
using Brivitro.Helpers.Threading;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Log.Error;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Dependencies;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Procedures.Parameters;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Constraints;
using Brivitro.Model.Data.Tables.Relations;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Data.Snowlfake;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using DailogEnums = Brivitro.Shared.Enums.DailogEnums;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Parsers.Domain;
using Snowflake.Data.Client;

namespace Brivitro.App.Data.Snowflake
{
	internal partial class SynchronizeSnowflake : SynchronizeDatabaseQuery, ISynchronizeDatabase
	{
		/// <summary>
		/// Built in the constructor from the same parameters and exposed through the Commands
		/// override; the lazy lineage properties get their query text from it.
		/// </summary>
		private readonly SynchronizeSnowflakeQueryCommands commands;

		public override SynchronizeSnowflakeQueryCommands Commands => commands;

		/// <summary>
		/// Next parameter position for each routine key. It lives for the whole instance, so
		/// positions keep counting across repeated GetParameters calls with the same key.
		/// </summary>
		private readonly Dictionary<(string databaseName, string schemaName, string objectExternalId), int> parameterPositionsInProceduresAndFunctions = new Dictionary<(string databaseName, string schemaName, string objectExternalId), int>();

		/// <summary>
		/// Schema names of the synchronized database, filled the first time GetSchemas is fully
		/// enumerated. Once it is non-empty it answers every later schema lookup without a query.
		/// </summary>
		private readonly HashSet<string> schemasCache = new HashSet<string>();

		/// <summary>
		/// Filled on first use by the matching lazy properties below. A field stays null if its
		/// query threw, so the next access runs the query again.
		/// </summary>
		private List<SnowflakePipelineObject> snowflakePipelines;
		private List<SnowflakeCopyIntoObject> snowflakeCopyInto;
		private List<SnowflakeDynamicTableLineageObject> snowflakeDynamicTableLineage;
		/// <summary>
		/// Filled as a side effect of reading stream rows in GetObjectFromReader. GetStreamsColumns
		/// and GetStreamsLineage see only what earlier stream queries added, so streams must be
		/// read before those run.
		/// </summary>
		private readonly List<StreamRecord> streamObjects = new List<StreamRecord>();

		private const string COPY_INTO = "COPY INTO";
		private const string PROTOCOL_SEPARATOR = "://";
		private const string CREATE_EXTERNAL_TABLE = "CREATE EXTERNAL TABLE";
		private const string PROCESS_NAME = "COPY INTO <table_name> FROM <external_stage>";
		private const string DYNAMIC_TABLES_PROCESS_NAME = "Dynamic table data lineage";
		private const string DYNAMIC_TABLES_PROCESS_DESCRIPTION = "Data lineage retrieved directly from Snowflake `INFORMATION_SCHEMA.DYNAMIC_TABLE_GRAPH_HISTORY()`";
		/// <summary>
		/// Row cap written into SHOW TASKS/STREAMS queries. Reaching it starts another page, and it
		/// is also the fallback threshold for primary keys.
		/// </summary>
		private const int LIMIT_OF_ROWS_IN_SHOW_STATEMENT = 10000;
		/// <summary>
		/// A unique-key SHOW result with at least this many rows is treated as possibly truncated
		/// and replaced by per-table queries.
		/// </summary>
		private const int LIMIT_OF_ROWS_IN_SHOW_UQ_STATEMENT = 6000;
		/// <summary>
		/// An imported-keys SHOW result with at least this many rows is replaced by per-table
		/// queries for the tables being synchronized.
		/// </summary>
		private const int LIMIT_OF_ROWS_IN_SHOW_IMPORTED_KEYS_STATEMENT = 5000;
		private const string STREAM_LINEAGE_DATA_PROCESS_NAME = "Stream";
		/// <summary>
		/// Fixed name, type and length values for the metadata columns added to streams. Stream
		/// column rows are built from them because the database does not return these columns.
		/// </summary>
		private const string STREAM_ACTION_COLUMN_NAME = "METADATA$ACTION";
		private const string STREAM_ACTION_COLUMN_DATATYPE = "VARCHAR";
		private const string STREAM_ACTION_COLUMN_DATA_LENGTH = "6";
		private const string STREAM_IS_UPDATE_COLUMN_NAME = "METADATA$ISUPDATE";
		private const string STREAM_IS_UPDATE_COLUMN_DATATYPE = "BOOLEAN";
		private const string STREAM_IS_UPDATE_COLUMN_DATA_LENGTH = null;
		private const string STREAM_ROW_ID_COLUMN_NAME = "METADATA$ROW_ID";
		private const string STREAM_ROW_ID_COLUMN_DATATYPE = "VARCHAR";
		private const string STREAM_ROW_ID_COLUMN_DATA_LENGTH = "40";
		private const string STREAM_ON_STAGE_RELATIVE_PATH_COLUMN_NAME = "RELATIVE_PATH";
		private const string STREAM_ON_STAGE_RELATIVE_PATH_COLUMN_DATATYPE = "VARCHAR";
		private const string STREAM_ON_STAGE_RELATIVE_PATH_COLUMN_DATA_LENGTH = "16777216";
		private const string STREAM_ON_STAGE_SIZE_COLUMN_NAME = "SIZE";
		private const string STREAM_ON_STAGE_SIZE_COLUMN_DATATYPE = "NUMBER";
		private const string STREAM_ON_STAGE_SIZE_COLUMN_DATA_LENGTH = "38, 0";
		private const string STREAM_ON_STAGE_LAST_MODIFIED_COLUMN_NAME = "LAST_MODIFIED";
		private const string STREAM_ON_STAGE_LAST_MODIFIED_COLUMN_DATATYPE = "TIMESTAMP_TZ";
		private const string STREAM_ON_STAGE_LAST_MODIFIED_COLUMN_DATA_LENGTH = "3";
		private const string STREAM_ON_STAGE_MD5_COLUMN_NAME = "MD5";
		private const string STREAM_ON_STAGE_MD5_COLUMN_DATATYPE = "VARCHAR";
		private const string STREAM_ON_STAGE_MD5_COLUMN_DATA_LENGTH = "16777216";
		private const string STREAM_ON_STAGE_ETAG_COLUMN_NAME = "ETAG";
		private const string STREAM_ON_STAGE_ETAG_COLUMN_DATATYPE = "VARCHAR";
		private const string STREAM_ON_STAGE_ETAG_COLUMN_DATA_LENGTH = "16777216";
		private const string STREAM_ON_STAGE_FILE_URL_COLUMN_NAME = "FILE_URL";
		private const string STREAM_ON_STAGE_FILE_URL_COLUMN_DATATYPE = "VARCHAR";
		private const string STREAM_ON_STAGE_FILE_URL_COLUMN_DATA_LENGTH = "16777216";

		/// <summary>
		/// Compared with SnowflakeDbException.ErrorCode to choose between logging, a plain message
		/// box and the general handler.
		/// </summary>
		private const int QUERY_EXECUTION_TIMEOUT_ERROR_CODE = 604;
		private const int QUERY_EXECUTION_FAILED_ERROR_CODE = 2001;
		private const int OBJECT_NOT_FOUND_ERROR_CODE = 2003;
		private const int FEATURE_NOT_SUPPORTED_ERROR_CODE = 2043;

		/// <summary>
		/// Only documented databases whose Type string is in this list are searched for external
		/// sources whose location matches a stage.
		/// </summary>
		private static readonly List<string> databaseTypesToFilter = new List<string>
		{
			SharedDatabaseTypeEnum.TypeToString(SharedDatabaseTypeEnum.DatabaseType.Snowflake),
			SharedDatabaseTypeEnum.TypeToString(SharedDatabaseTypeEnum.DatabaseType.Oracle),
			SharedDatabaseTypeEnum.TypeToString(SharedDatabaseTypeEnum.DatabaseType.SqlServer),
			SharedDatabaseTypeEnum.TypeToString(SharedDatabaseTypeEnum.DatabaseType.SapHana)
		};

		/// <summary>
		/// Object type whose name equals the Pipe subtype name. If there is no such type it is
		/// null, and GetPipelineDataLineage returns no processes.
		/// </summary>
		private static readonly SharedObjectTypeEnum.ObjectType? pipelineType = SharedObjectTypeEnum.StringToType(
			SharedObjectSubtypeEnum.ObjectSubtype.Pipe.ToString());

		/// <summary>
		/// Together with the two flags below, these make copy-history objects get added at most
		/// once per instance, on the first GetObjects call after both structures and tables have
		/// been read.
		/// </summary>
		private bool alreadyTriedToAddCopyHistoryObjects;
		private bool alreadyAddedStructures;
		private bool alreadyAddedTables;

		public SynchronizeSnowflake(SynchronizeParameters synchronizeParameters) : base(
			synchronizeParameters)
		{
			commands = new SynchronizeSnowflakeQueryCommands(synchronizeParameters);
		}

		/// <summary>
		/// Pipe definitions, queried once and then cached. Parallel lineage code reads this list.
		/// </summary>
		private List<SnowflakePipelineObject> SnowflakePipelines
		{
			get
			{
				if (snowflakePipelines == null)
				{
					snowflakePipelines = GetSnowflakeObjects<SnowflakePipelineObject>(
						Commands.PipelinesShortDefinitionQuery());
				}

				return snowflakePipelines;
			}
		}

		/// <summary>
		/// Copy-history rows, queried on first access. GetObjects and GetCopyIntoDataLineage share
		/// the cached list.
		/// </summary>
		private List<SnowflakeCopyIntoObject> SnowflakeCopyInto
		{
			get
			{
				if (snowflakeCopyInto == null)
				{
					snowflakeCopyInto = GetSnowflakeObjects<SnowflakeCopyIntoObject>(
						Commands.CopyHistoryQuery());
				}

				return snowflakeCopyInto;
			}
		}
		private List<SnowflakeDynamicTableLineageObject> SnowflakeDynamicTableLineage
		{
			get
			{
				if (snowflakeDynamicTableLineage == null)
				{
					snowflakeDynamicTableLineage = GetSnowflakeObjects<SnowflakeDynamicTableLineageObject>(Commands.DynamicTableLineageQuery());
				}

				return snowflakeDynamicTableLineage;
			}
		}

		/// <summary>
		/// Runs the query and gives each row to a new T through IInitializable.Initialize. The
		/// whole result is read before returning, so the reader is closed when the list comes back.
		/// </summary>
		private List<T> GetSnowflakeObjects<T>(string query) where T : IInitializable, new()
		{
			List<T> result = new List<T>();
			using IDbCommand command = CommandsWithTimeout.Snowflake(query,
				SynchronizeParameters.Connection);
			using var dr = command.ExecuteReader();
			while (dr.Read())
			{
				var obj = new T();
				obj.Initialize(dr as DbDataReader);
				result.Add(obj);
			}

			return result;
		}

		/// <summary>
		/// Asks the server for its current timestamp as text and parses it with a fixed invariant
		/// pattern. It returns null when no row comes back, and also after showing a message when
		/// the query or the parse throws.
		/// </summary>
		public override DateTime? GetServerTime()
		{
			try
			{
				using (IDbCommand command =
					   CommandsWithTimeout.Snowflake("SELECT TO_CHAR(current_timestamp, 'YYYY-MM-DD HH24:MI:SS')",
						   SynchronizeParameters.ImportDatabaseRow.Connection))
				using (var dr = command.ExecuteReader())
				{
					if (dr.Read())
					{
						return DateTime.ParseExact(dr[0] as string, "yyyy-MM-dd HH:mm:ss",
							CultureInfo.InvariantCulture);
					}
				}
			}
			catch (Exception exc)
			{
				// Only the message wording differs: timeouts and other errors are both reported
				// and both give null.
				string exceptionType = exc.IsTimeout() ? "timeout" : "error";
				SynchronizeParameters.ImportExceptionHandler.ShowMessageBox("Connection " + exceptionType + ". Could not get the server time.",
					"Error", DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok, DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Error,
					exc.Message);
				return null;
			}

			return null;
		}

		/// <summary>
		/// Returns true for an empty query because there is nothing to count. It returns false when
		/// the run is cancelled between rows or when an exception is handled by ProcessException.
		/// </summary>
		public override bool CountObjects(ImportQuery query)
		{
			try
			{
				if (string.IsNullOrWhiteSpace(query.Query))
				{
					return true;
				}

				using (IDbCommand command =
					   CommandsWithTimeout.Snowflake(query.Query,
						   SynchronizeParameters.ImportDatabaseRow.Connection))
				using (IDataReader dr = command.ExecuteReader())
				{
					while (dr.Read())
					{
						if (SynchronizeParameters.DbSynchLocker.IsCanceled)
						{
							return false;
						}

						ReadCount(dr as DbDataReader);
					}
				}
			}
			catch (Exception ex)
			{
				ProcessException(ex, "counting objects");

				return false;
			}

			return true;
		}

		public override ObjectsSynchronizationResult GetObjects(
			ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null
		)
		{
			List<ObjectSynchronizationObject> result = new List<ObjectSynchronizationObject>();

			try
			{
				// Tasks and streams build their own SHOW statements in
				// GetObjectSynchronizationObjectsPaginated, so an empty query counts as "nothing
				// to read" only for the other object types.
				if (string.IsNullOrWhiteSpace(query.Query)
					&& query.ObjectType != FilterObjectTypeEnum.FilterObjectType.Task
					&& query.ObjectType != FilterObjectTypeEnum.FilterObjectType.Stream)
				{
					return new ObjectsSynchronizationResult(true, result);
				}
				
				// The flags are set before reading and stay set even if the read later fails. This
				// records that structures and tables have been asked for in some call.
				if (query.ObjectType == FilterObjectTypeEnum.FilterObjectType.Structure)
				{
					alreadyAddedStructures = true;
				}
				else if (query.ObjectType == FilterObjectTypeEnum.FilterObjectType.Table)
				{
					alreadyAddedTables = true;
				}

				// The source is enumerated lazily, so the database reader stays open during this
				// loop. Returning on cancellation disposes the enumerator and with it the command
				// and reader.
				foreach (var obj in GetObjectSynchronizationObjects(query))
				{
					if (SynchronizeParameters.DbSynchLocker.IsCanceled)
					{
						return new ObjectsSynchronizationResult(false);
					}

					result.Add(obj);
				}

				if (!alreadyTriedToAddCopyHistoryObjects && alreadyAddedStructures && alreadyAddedTables
					&& SynchronizeParameters.ImportCopyHistory)
				{
					// Copy history objects are added only once, after structures and tables have been downloaded.

					alreadyTriedToAddCopyHistoryObjects = true;
					List<SnowflakeCopyIntoObject> snowflakeCopy;

					// If the copy-history query fails, the objects read so far are still returned
					// as a success. Because the flag above is already set, copy history is not
					// tried again by GetObjects.
					try
					{
						snowflakeCopy = SnowflakeCopyInto;
					}
					catch
					{
						return new ObjectsSynchronizationResult(true, result);
					}

					// Stages and tables are looked up in both the objects from this call and those
					// imported earlier, because the stages and tables may have been read in
					// different calls.
					var objects = new List<ObjectSynchronizationObject>();
					objects.AddRange(result);
					if (importedObjects != null)
					{
						objects.AddRange(importedObjects);
					}

					var (stages, tables) = GetStagesAndTables(objects);

					foreach (var copyIntoObject in snowflakeCopy)
					{
						// A copy row produces script objects only when its target table is found
						// by exact database, schema and name. It then produces one script object
						// per stage sharing the shortest matching location.
						var (matchingStages, matchingTable) = GetMatchingStagesAndMatchedTable(stages, tables, copyIntoObject);
						if (matchingTable != null)
						{
							foreach (var stage in matchingStages)
							{
								var copyHistoryObject = GetSqlScriptObjectSynchronizationObject(copyIntoObject, stage);
								result.Add(copyHistoryObject);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ProcessException(ex, "downloading objects");

				return new ObjectsSynchronizationResult(false);
			}

			return new ObjectsSynchronizationResult(true, result);
		}

		/// <summary>
		/// Run SQL query and create appropriate collection of ObjectSynchronizationObject objects for list, including paginating if necessary.
		/// </summary>
		/// <param name="query">ImportQuery.</param>
		/// <returns>Enumerable of ObjectSynchronizationObject.</returns>
		private IEnumerable<ObjectSynchronizationObject> GetObjectSynchronizationObjects(
			ImportQuery query
		)
		{
			// Only tasks and streams are paged per schema; every other type runs its query as
			// given.
			return query.ObjectType switch
			{
				FilterObjectTypeEnum.FilterObjectType.Task =>
					GetObjectSynchronizationObjectsPaginated(query, FilterObjectTypeEnum.FilterObjectType.Task),
				FilterObjectTypeEnum.FilterObjectType.Stream =>
					GetObjectSynchronizationObjectsPaginated(query, FilterObjectTypeEnum.FilterObjectType.Stream),
				_ => ExecuteQuery(query)
			};
		}

		private IEnumerable<ObjectSynchronizationObject> GetObjectSynchronizationObjectsPaginated(
			ImportQuery query,
			FilterObjectTypeEnum.FilterObjectType filterObjectType)
		{
			List<string> schemas;

			try
			{
				// ToList forces the lazy GetSchemas so any query error surfaces inside this try.
				schemas = GetSchemas().ToList();
			}
			catch
			{
				schemas = new List<string> { null }; // just get whole database without schemas filter
			}

			// Filtering happens after download: every row of every schema is read, and rows the
			// user's filter rejects are dropped here.
			return schemas.SelectMany(schema => GetObjectSynchronizationObjectsPaginated(query, schema))
						  .Where(obj => !SynchronizeParameters.IsObjectFilteredOut(obj.Schema, obj.Name, filterObjectType));
		}

		private IEnumerable<ObjectSynchronizationObject> GetObjectSynchronizationObjectsPaginated(
			ImportQuery query,
			string schema)
		{
			// Only the Task and Stream types reach this method. Any other type throws when the
			// sequence is first enumerated.
			var objectTypeKeyword = query.ObjectType switch
			{
				FilterObjectTypeEnum.FilterObjectType.Task => "TASKS",
				FilterObjectTypeEnum.FilterObjectType.Stream => "STREAMS",
				_ => throw new InvalidOperationException("Unsupported object type")
			};
			// Names go inside double-quoted identifiers, so embedded quotes are doubled by
			// EscapeIdentifier.
			var databaseNameEscaped = EscapeIdentifier(SynchronizeParameters.DatabaseName);
			string initialQuery;

			if (string.IsNullOrEmpty(schema))
			{
				// Fetch all objects from the database.
				initialQuery = $"SHOW {objectTypeKeyword} IN DATABASE \"{databaseNameEscaped}\" LIMIT {LIMIT_OF_ROWS_IN_SHOW_STATEMENT}";
			}
			else
			{
				var schemaNameEscaped = EscapeIdentifier(schema);
				initialQuery = $"SHOW {objectTypeKeyword} IN \"{databaseNameEscaped}\".\"{schemaNameEscaped}\" LIMIT {LIMIT_OF_ROWS_IN_SHOW_STATEMENT}";
			}

			/*
			 * Snowflake's SHOW statement does not provide proper pagination. The "FROM '<object name>'" clause is used
			 * to continue listing from the last object returned by the previous query; that object is returned again
			 * as the first row and is skipped.
			 * 
			 * Reaching the limit of returned rows (10 000) means that there may be more objects. When the total count
			 * is exactly 10 000, one more query is run.
			 */

			ObjectSynchronizationObject lastObject = null;
			// Names used as FROM starting points. If a page would start again from a name already
			// used, paging stops.
			var alreadySeenNames = new HashSet<string>();
			int rowCounter;

			do
			{
				// Example with a cap of 10000: the first page returns 10000 rows ending at X, so
				// the next query appends FROM 'X'. Its first row is X again and is skipped. Its
				// second row onwards are new, up to 9999 rows.
				var currentQuery = lastObject == null
					? initialQuery
					: initialQuery + " FROM '" + SynchronizeSnowflakeQueryCommands.EscapeSqlString(lastObject.Name) + "'";

				var currentQueryObject = new ImportQuery(query.ObjectType, currentQuery);

				// The count includes the skipped repeated row, so a later page counts as full when
				// it returns exactly 10000 rows including the repeat.
				rowCounter = 0;
				foreach (var elem in ExecuteQuery(currentQueryObject))
				{

					if (lastObject != null && rowCounter == 0)
					{
						// SKIP. The first row is already the last one from the previous query.
						++rowCounter;
						continue; 
					}

					lastObject = elem;
					yield return elem;
					++rowCounter;
				}
			} while (
				rowCounter == LIMIT_OF_ROWS_IN_SHOW_STATEMENT // Hitting the limit might mean we have more objects
				&& alreadySeenNames.Add(lastObject?.Name) // Check to prevent (highly improbable) possibility of infinite loop
			); 
		}

		protected virtual IEnumerable<ObjectSynchronizationObject> ExecuteQuery(ImportQuery query)
		{
			// Custom-field settings are read once per query and shared by every row built from
			// this reader.
			var customFieldsData = GetCustomFieldsData().ToList();
			using IDbCommand command = CommandsWithTimeout.Snowflake(query.Query,
				SynchronizeParameters.Connection);

			using var dr = command.ExecuteReader();
			while (dr.Read())
			{
				var result = GetObjectFromReader(dr, query, customFieldsData);
				if (result == null)
				{
					continue;
				}

				yield return result;
			}
		}

		/// <summary>
		/// Builds the object type for each row. Stream rows are also recorded in streamObjects, so
		/// every enumeration of a stream query appends again.
		/// </summary>
		protected virtual ObjectSynchronizationObject GetObjectFromReader(
			IDataReader dr, ImportQuery query, List<SynchronizeCustomFieldData> objectsToLoadCustomFields
		)
		{
			ObjectSynchronizationObject result = null;
			switch (query.ObjectType)
			{
				case FilterObjectTypeEnum.FilterObjectType.Task:
					result = new ObjectSynchronizationObjectForSnowflakeJobs(dr as DbDataReader, objectsToLoadCustomFields);
					break;
				case FilterObjectTypeEnum.FilterObjectType.Stream:
					var obj = new ObjectSynchronizationObjectForSnowflakeStreams(dr as DbDataReader, objectsToLoadCustomFields);
					var stream = new StreamRecord(obj);
					streamObjects.Add(stream);
					result = obj;
					break;
				default:
					result = new ObjectSynchronizationObject(dr as DbDataReader, objectsToLoadCustomFields);
					break;
			}

			return result;
		}

		/// <summary>
		/// An iterator: the cache is filled row by row as the caller enumerates, and the
		/// INFORMATION_SCHEMA schema is left out. The database name is placed in a string literal,
		/// so it is escaped as SQL string text rather than as an identifier.
		/// </summary>
		private IEnumerable<string> GetSchemas()
		{
			if (schemasCache.Count > 0)
			{
				foreach (var schema in schemasCache)
				{
					yield return schema;
				}

				yield break;
			}

			string escapedDbName = SynchronizeSnowflakeQueryCommands.EscapeSqlString(
				SynchronizeParameters.DatabaseName
			);
			string query = $@"SELECT SCHEMA_NAME FROM INFORMATION_SCHEMA.SCHEMATA
            WHERE CATALOG_NAME = '{escapedDbName}' AND SCHEMA_NAME <> 'INFORMATION_SCHEMA'";

			using IDbCommand command = CommandsWithTimeout.Snowflake(query,
				SynchronizeParameters.Connection);
			using var dr = command.ExecuteReader();
			while (dr.Read())
			{
				string schema = (dr as DbDataReader).Field<string>("SCHEMA_NAME");
				
				schemasCache.Add(schema);
				yield return schema;
			}
		}

		public override string GetDefinitionForObject(ObjectRow row)
		{
			// For Iceberg tables the row's Location is set first, as a side effect, before the
			// definition is read.
			if (row.ObjectTypeValue is SharedObjectTypeEnum.ObjectType.Table)
			{
				if (SharedObjectSubtypeEnum.ObjectSubtype.Iceberg.Equals(row.Subtype))
				{
					GetIcebergLocation(row);
				}
			}

			// Definitions are fetched only for these four object types; any other type gets null.
			if (row.ObjectTypeValue is (SharedObjectTypeEnum.ObjectType.Table
				or SharedObjectTypeEnum.ObjectType.View
				or SharedObjectTypeEnum.ObjectType.Job
				or SharedObjectTypeEnum.ObjectType.StreamOnTable))
			{
				return GetDefinitionObject(row, null, "GetDefinitionForObject");
			}

			return null;
		}

		/// <summary>
		/// Reads the table's metadata location through SYSTEM$GET_ICEBERG_TABLE_INFORMATION and
		/// stores the folder that contains it in row.Location. Row.Location stays unchanged when
		/// the call does not report success or the value is not an absolute URI.
		/// </summary>
		private void GetIcebergLocation(ObjectRow row)
		{
			try
			{
				string escapedFullyQualifiedTableName = SynchronizeSnowflakeQueryCommands.EscapeSqlString(SynchronizeSnowflakeQueryCommands.GetObjectEscapedFullyQualifiedNameToUseAsFunctionArgument(row));
				string query = @"WITH TABLE_INFO AS (
    SELECT PARSE_JSON(SYSTEM$GET_ICEBERG_TABLE_INFORMATION('" + escapedFullyQualifiedTableName + @"')) AS INFO
)
SELECT 
    INFO:metadataLocation AS METADATA_LOCATION
FROM 
    TABLE_INFO
WHERE 
    INFO:status = 'success';";


				using IDbCommand command = CommandsWithTimeout.Snowflake(query,
					SynchronizeParameters.ImportDatabaseRow.Connection);
				using var dr = command.ExecuteReader();
				while (dr.Read())
				{
					if (dr.FieldCount > 0 && !(dr.IsDBNull(0)))
					{
						// The variant value comes back as JSON text, so the surrounding double
						// quotes are trimmed before it is parsed as a URI.
						var metadataLocation = dr[0].ToString()?.Trim('\"');
						if (!string.IsNullOrEmpty(metadataLocation))
						{
							if (Uri.TryCreate(metadataLocation, UriKind.Absolute, out Uri uri))
							{
								var locationUri = new Uri(uri, ".");
								var location = locationUri.ToString();
								row.Location = location;
							}
						}
					}
				}
			}
			catch (SnowflakeDbException snowflakeException) when (snowflakeException.ErrorCode == OBJECT_NOT_FOUND_ERROR_CODE
				|| snowflakeException.ErrorCode == QUERY_EXECUTION_FAILED_ERROR_CODE
				|| snowflakeException.ErrorCode == FEATURE_NOT_SUPPORTED_ERROR_CODE)
			{
				// These error codes are only written to the execution log, so a table whose
				// location cannot be read does not stop the import. Any other exception goes to
				// ProcessException.
				ErrorLog
					.WriteExecutionLog(Environment.NewLine + "Iceberg location exception: " +
					                   snowflakeException.Message);
			}
			catch (Exception exc)
			{
				ProcessException(exc, "getting location of iceberg tables");
			}
		}

		/// <summary>
		/// If the schema list cannot be read, schemas stays null and relations are read
		/// database-wide. An empty schema list produces an empty result rather than the
		/// database-wide query.
		/// </summary>
		public override RelationsSynchronizationResult GetRelations(string query,
			in IEnumerable<ObjectRow> objectsToSynchronize)
		{
			List<string> schemas = null;
			try
			{
				schemas = GetSchemas().ToList();
			}
			catch
			{
			}

			try
			{
				var result = (schemas == null)
					? GetRelationsFromDatabase() : GetRelationsFromSchemas(schemas);
				return new RelationsSynchronizationResult(true, result);
			}
			catch (Exception exc)
			{
				ProcessException(exc, "downloading relations");
			}

			return new RelationsSynchronizationResult(false);
		}

		private List<RelationSynchronizationObject> GetRelationsFromSchemas(List<string> schemas)
		{
			var result = new List<RelationSynchronizationObject>();

			foreach (var schema in schemas)
			{
				var foundRelations = new List<RelationSynchronizationObject>();

				using (IDbCommand command =
					   CommandsWithTimeout.Snowflake(
						   $"SHOW IMPORTED KEYS IN SCHEMA \"{EscapeIdentifier(SynchronizeParameters.DatabaseName)}\".\"{EscapeIdentifier(schema)}\"",
						   SynchronizeParameters.Connection))
				using (DbDataReader dr =
					   command.ExecuteReader() as DbDataReader)
				{
					while (dr.Read())
					{
						var relationSnowflake = new RelationSynchronizationObjectForSnowflake(dr,
							GetCustomFieldsData());
						foundRelations.Add(relationSnowflake);
					}
				}

				// A schema's result is kept when it is below the limit. Otherwise, for example at
				// exactly 5000 rows, it is replaced by one SHOW IMPORTED KEYS per synchronized
				// table in that schema.
				result.AddRange(
					foundRelations.Count < LIMIT_OF_ROWS_IN_SHOW_IMPORTED_KEYS_STATEMENT
					? foundRelations
					: GetRelationsFromTable(schema)
				);
			}

			return result;
		}

		private List<RelationSynchronizationObject> GetRelationsFromDatabase()
		{
			var result = new List<RelationSynchronizationObject>();

			using (IDbCommand command =
				   CommandsWithTimeout.Snowflake(
					   $"SHOW IMPORTED KEYS IN DATABASE \"{EscapeIdentifier(SynchronizeParameters.DatabaseName)}\"", SynchronizeParameters.Connection))
			using (DbDataReader dr =
				   command.ExecuteReader() as DbDataReader)
			{
				while (dr.Read())
				{
					var relationSnowflake = new RelationSynchronizationObjectForSnowflake(dr,
						GetCustomFieldsData());
					result.Add(relationSnowflake);
				}

				// Fallback if too many results
				if (result.Count >= LIMIT_OF_ROWS_IN_SHOW_IMPORTED_KEYS_STATEMENT)
				{
					result.Clear();

					foreach (string schema in GetTablesToBeImportedOrSynchronized()
								 .Where(tableRow => !string.IsNullOrEmpty(tableRow.Schema))
								 .Select(tableRow => tableRow.Schema)
								 .Distinct()
							)
					{
						result.AddRange(GetRelationsFromTable(schema));
					}
				}

				return result;
			}
		}

		/// <summary>
		/// Lazily runs one query per synchronized table in the schema. Tables with an empty
		/// database, schema or name are skipped because they cannot form a three-part name.
		/// </summary>
		private IEnumerable<RelationSynchronizationObject> GetRelationsFromTable(string schema)
		{
			IEnumerable<string> queriesInSchema = GetTablesToBeImportedOrSynchronized()
				.Where(tableRow =>
					!string.IsNullOrEmpty(tableRow.DatabaseName) &&
					!string.IsNullOrEmpty(tableRow.Schema) &&
					!string.IsNullOrEmpty(tableRow.Name) &&
					tableRow.Schema == schema)
				.Select(tableRow => $"SHOW IMPORTED KEYS IN {GetDatabaseDotSchemaDotTable(tableRow)}");

			foreach (string queryInSchema in queriesInSchema)
			{
				using IDbCommand select =
					CommandsWithTimeout.Snowflake(queryInSchema, SynchronizeParameters.Connection);
				using DbDataReader dr = select.ExecuteReader() as DbDataReader;
				while (dr.Read())
				{
					var relationSnowflake = new RelationSynchronizationObjectForSnowflake(dr,
						GetCustomFieldsData());
					yield return relationSnowflake;
				}
			}
		}

		/// <summary>
		/// Tables marked for synchronization, leaving out rows whose state is a type change, name
		/// change or version conflict. The per-table fallbacks query only these rows.
		/// </summary>
		IEnumerable<ObjectRow> GetTablesToBeImportedOrSynchronized()
		{
			return SynchronizeParameters
				.TableRows.Where(x => x.ToSynchronize 
					&& x.SynchronizeState != SynchronizeStateEnum.SynchronizeState.TypeChanged
					&& x.SynchronizeState != SynchronizeStateEnum.SynchronizeState.NameChanged
					&& x.SynchronizeState != SynchronizeStateEnum.SynchronizeState.ObjectVersionConflict
					&& x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Table);
		}

		/// <summary>
		/// Doubles embedded double quotes so the value can sit inside a quoted identifier, for
		/// example my"db becomes my""db. Null and empty values pass through unchanged.
		/// </summary>
		private static string EscapeIdentifier(string identifier)
		{
			return string.IsNullOrEmpty(identifier) ? identifier : identifier.Replace("\"", "\"\"");
		}

		/// <summary>
		/// Builds "DB"."SCHEMA"."TABLE" with each part escaped.
		/// </summary>
		private static string GetDatabaseDotSchemaDotTable(ObjectRow objectRow)
		{
			return $"\"{EscapeIdentifier(objectRow.DatabaseName)}\"." +
				$"\"{EscapeIdentifier(objectRow.Schema)}\"." +
				$"\"{EscapeIdentifier(objectRow.Name)}\"";
		}

		public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
		{
			// The query text equal to this fixed marker string is never sent to the server; it
			// routes the call to the stream column builder.
			if (query.Equals("1E66FABA-B4AE-41AB-9E9D-A375F4CF2498"))
			{
				return GetStreamsColumns();
			}

			try
			{
				// ToList forces the lazy reader inside this try, so query errors are handled here
				// and not by the caller.
				var result = ExecuteQueryForColumns(query).ToList();
				return new ColumnsSynchronizationResult(true, result);
			}
			catch (Exception ex)
			{
				ProcessException(ex, "downloading columns");
			}

			return new ColumnsSynchronizationResult(false);
		}

		private IEnumerable<ColumnSynchronizationObject> ExecuteQueryForColumns(string query)
		{
			using IDbCommand command = CommandsWithTimeout.Snowflake(query,
				SynchronizeParameters.Connection);

			using var dr = command.ExecuteReader();
			while (dr.Read())
			{
				var result = new ColumnSynchronizationObject(dr as DbDataReader, GetCustomFieldsData());
				yield return result;
			}
		}

		/// <summary>
		/// Metadata columns are not returned by the database (can't be imported) so we need to
		/// add them manually for streams on tables, directory tables and views.
		/// Streams on stages have their own additional columns.
		/// </summary>
		private IEnumerable<ColumnSynchronizationObject> GetStreamsMetadataColumns(List<StreamRecord> streamsOnTablesAndViews)
		{
			// Directory-table streams are taken from every recorded stream, not from the list
			// passed in. Each produces nine columns: six file columns followed by the three change
			// columns. Each stream in the list gets the three change columns. Example: two table
			// streams and one stage stream yield 2×3 + 9 = 15 columns.
			var streamsOnStages = streamObjects.Where(stream => stream.SourceObjectType == SourceObjectTypes.DIRECTORY_TABLE);	
			
			foreach (var stream in streamsOnTablesAndViews)
			{
				yield return GetColumnSynchronizationObjectForStream(stream, STREAM_ACTION_COLUMN_NAME, STREAM_ACTION_COLUMN_DATATYPE, STREAM_ACTION_COLUMN_DATA_LENGTH);
				yield return GetColumnSynchronizationObjectForStream(stream, STREAM_IS_UPDATE_COLUMN_NAME, STREAM_IS_UPDATE_COLUMN_DATATYPE, STREAM_IS_UPDATE_COLUMN_DATA_LENGTH);
				yield return GetColumnSynchronizationObjectForStream(stream, STREAM_ROW_ID_COLUMN_NAME, STREAM_ROW_ID_COLUMN_DATATYPE, STREAM_ROW_ID_COLUMN_DATA_LENGTH);
			}

			foreach (var stream in streamsOnStages)
			{
				yield return GetColumnSynchronizationObjectForStream(stream, STREAM_ON_STAGE_RELATIVE_PATH_COLUMN_NAME, STREAM_ON_STAGE_RELATIVE_PATH_COLUMN_DATATYPE, STREAM_ON_STAGE_RELATIVE_PATH_COLUMN_DATA_LENGTH);
				yield return GetColumnSynchronizationObjectForStream(stream, STREAM_ON_STAGE_SIZE_COLUMN_NAME, STREAM_ON_STAGE_SIZE_COLUMN_DATATYPE, STREAM_ON_STAGE_SIZE_COLUMN_DATA_LENGTH);
				yield return GetColumnSynchronizationObjectForStream(stream, STREAM_ON_STAGE_LAST_MODIFIED_COLUMN_NAME, STREAM_ON_STAGE_LAST_MODIFIED_COLUMN_DATATYPE, STREAM_ON_STAGE_LAST_MODIFIED_COLUMN_DATA_LENGTH);
				yield return GetColumnSynchronizationObjectForStream(stream, STREAM_ON_STAGE_MD5_COLUMN_NAME, STREAM_ON_STAGE_MD5_COLUMN_DATATYPE, STREAM_ON_STAGE_MD5_COLUMN_DATA_LENGTH);
				yield return GetColumnSynchronizationObjectForStream(stream, STREAM_ON_STAGE_ETAG_COLUMN_NAME, STREAM_ON_STAGE_ETAG_COLUMN_DATATYPE, STREAM_ON_STAGE_ETAG_COLUMN_DATA_LENGTH);
				yield return GetColumnSynchronizationObjectForStream(stream, STREAM_ON_STAGE_FILE_URL_COLUMN_NAME, STREAM_ON_STAGE_FILE_URL_COLUMN_DATATYPE, STREAM_ON_STAGE_FILE_URL_COLUMN_DATA_LENGTH);
				yield return GetColumnSynchronizationObjectForStream(stream, STREAM_ACTION_COLUMN_NAME, STREAM_ACTION_COLUMN_DATATYPE, STREAM_ACTION_COLUMN_DATA_LENGTH);
				yield return GetColumnSynchronizationObjectForStream(stream, STREAM_IS_UPDATE_COLUMN_NAME, STREAM_IS_UPDATE_COLUMN_DATATYPE, STREAM_IS_UPDATE_COLUMN_DATA_LENGTH);
				yield return GetColumnSynchronizationObjectForStream(stream, STREAM_ROW_ID_COLUMN_NAME, STREAM_ROW_ID_COLUMN_DATATYPE, STREAM_ROW_ID_COLUMN_DATA_LENGTH);
			}
		}
		
		/// <summary>
		/// Builds a nullable column row attached to the stream by its database, schema and name.
		/// </summary>
		private static ColumnSynchronizationObject GetColumnSynchronizationObjectForStream(StreamRecord stream, string columnName, string dataType, string dataLength)
		{
			return new ColumnSynchronizationObject
			{
				DatabaseName = stream.DatabaseName,
				TableName = stream.Name,
				TableSchema = stream.Schema,
				Name = columnName,
				Nullable = true,
				Datatype = dataType,
				DataLength = dataLength
			};
		}

		public override TriggersSynchronizationResult GetTriggers(string query,
			in IEnumerable<ObjectRow> objectsToSynchronize)
		{
			// This DBMS does not have triggers
			return new TriggersSynchronizationResult(true);
		}

		/// <summary>
		/// Works like GetRelations: a null schema list, from a failed lookup, switches to the
		/// database-wide queries.
		/// </summary>
		public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
		{
			List<string> schemas = null;
			try
			{
				schemas = GetSchemas().ToList();
			}
			catch
			{
			}

			try
			{
				var result = (schemas == null) ?
					GetUniqueConstraintsFromDatabase() : GetUniqueConstraintsFromSchemas(schemas);
				return new UniqueConstraintsSynchronizationResult(true, result);
			}
			catch (Exception exc)
			{
				ProcessException(exc, "downloading unique constraints");
			}

			return new UniqueConstraintsSynchronizationResult(false);
		}

		private List<UniqueConstraintSynchronizationObject> GetUniqueConstraintsFromDatabase()
		{
			var primaryKeys = new List<UniqueConstraintSynchronizationObject>();

			using (IDbCommand command =
				   CommandsWithTimeout.Snowflake(
					   $"SHOW PRIMARY KEYS IN DATABASE \"{EscapeIdentifier(SynchronizeParameters.DatabaseName)}\"", SynchronizeParameters.Connection))
			using (DbDataReader dr =
				   command.ExecuteReader() as DbDataReader)
			{
				while (dr.Read())
				{
					var primaryKey = new UniqueConstraintSynchronizationObjectForSnowflake(
						new SnowflakeConstraint(dr, true), GetCustomFieldsData());
					primaryKeys.Add(primaryKey);
				}

				// Fallback if too many results
				if (primaryKeys.Count >= LIMIT_OF_ROWS_IN_SHOW_STATEMENT)
				{
					primaryKeys.Clear();

					foreach (string schema in GetTablesToBeImportedOrSynchronized()
								 .Where(tableRow => !string.IsNullOrEmpty(tableRow.Schema))
								 .Select(tableRow => tableRow.Schema)
								 .Distinct()
							)
					{
						primaryKeys.AddRange(GetPrimaryKeysFromTable(schema));
					}
				}
			}

			var uniqueKeys = new List<UniqueConstraintSynchronizationObject>();
			using (IDbCommand command =
				   CommandsWithTimeout.Snowflake(
					   $"SHOW UNIQUE KEYS IN DATABASE \"{EscapeIdentifier(SynchronizeParameters.DatabaseName)}\"", SynchronizeParameters.Connection))
			using (DbDataReader dr =
				   command.ExecuteReader() as DbDataReader)
			{
				while (dr.Read())
				{
					var uniqueKey = new UniqueConstraintSynchronizationObjectForSnowflake(
						new SnowflakeConstraint(dr, false), GetCustomFieldsData());
					uniqueKeys.Add(uniqueKey);
				}

				// Fallback if too many results
				if (uniqueKeys.Count >= LIMIT_OF_ROWS_IN_SHOW_UQ_STATEMENT)
				{
					uniqueKeys.Clear();

					foreach (string schema in GetTablesToBeImportedOrSynchronized()
								 .Where(tableRow => !string.IsNullOrEmpty(tableRow.Schema))
								 .Select(tableRow => tableRow.Schema)
								 .Distinct()
							)
					{
						uniqueKeys.AddRange(GetUniqueKeysFromTable(schema));
					}
				}

				// Primary keys come first in the combined list, followed by unique keys.
				return primaryKeys.Concat(uniqueKeys).ToList();
			}
		}

		/// <summary>
		/// Runs all primary-key queries for every schema first, then all unique-key queries. Each
		/// schema result is replaced on its own by per-table queries when it reaches its limit.
		/// </summary>
		private List<UniqueConstraintSynchronizationObject> GetUniqueConstraintsFromSchemas(List<string> schemas)
		{
			var primaryKeys = new List<UniqueConstraintSynchronizationObject>();

			foreach (var schema in schemas)
			{
				var foundPrimaryKeys = new List<UniqueConstraintSynchronizationObject>();
				using (IDbCommand command =
					   CommandsWithTimeout.Snowflake(
						   $"SHOW PRIMARY KEYS IN SCHEMA \"{EscapeIdentifier(SynchronizeParameters.DatabaseName)}\".\"{EscapeIdentifier(schema)}\"",
						   SynchronizeParameters.Connection))
				using (DbDataReader dr =
					   command.ExecuteReader() as DbDataReader)
				{
					while (dr.Read())
					{
						var primaryKey = new UniqueConstraintSynchronizationObjectForSnowflake(
							new SnowflakeConstraint(dr, true), GetCustomFieldsData());
						foundPrimaryKeys.Add(primaryKey);
					}
				}

				primaryKeys.AddRange(
					foundPrimaryKeys.Count < LIMIT_OF_ROWS_IN_SHOW_STATEMENT
						? foundPrimaryKeys
						: GetPrimaryKeysFromTable(schema)
					);
			}

			var uniqueKeys = new List<UniqueConstraintSynchronizationObject>();
			foreach (var schema in schemas)
			{
				var foundUniqueKeys = new List<UniqueConstraintSynchronizationObject>();
				using (IDbCommand command =
					   CommandsWithTimeout.Snowflake(
						   $"SHOW UNIQUE KEYS IN SCHEMA \"{EscapeIdentifier(SynchronizeParameters.DatabaseName)}\".\"{EscapeIdentifier(schema)}\"",
						   SynchronizeParameters.Connection))
				using (DbDataReader dr =
					   command.ExecuteReader() as DbDataReader)
				{
					while (dr.Read())
					{
						var uniqueKey = new UniqueConstraintSynchronizationObjectForSnowflake(
							new SnowflakeConstraint(dr, false), GetCustomFieldsData());
						foundUniqueKeys.Add(uniqueKey);
					}
				}

				uniqueKeys.AddRange(
					foundUniqueKeys.Count < LIMIT_OF_ROWS_IN_SHOW_UQ_STATEMENT
						? foundUniqueKeys
						: GetUniqueKeysFromTable(schema)
					);
			}

			return primaryKeys.Concat(uniqueKeys).ToList();
		}

		/// <summary>
		/// The false flag given to SnowflakeConstraint marks these rows as unique keys, as opposed
		/// to the true passed for primary keys.
		/// </summary>
		private IEnumerable<UniqueConstraintSynchronizationObject> GetUniqueKeysFromTable(string schema)
		{
			IEnumerable<string> queriesInSchema = GetTablesToBeImportedOrSynchronized()
				.Where(tableRow =>
					!string.IsNullOrEmpty(tableRow.DatabaseName) &&
					!string.IsNullOrEmpty(tableRow.Schema) &&
					!string.IsNullOrEmpty(tableRow.Name) &&
					tableRow.Schema == schema)
				.Select(tableRow => $"SHOW UNIQUE KEYS IN {GetDatabaseDotSchemaDotTable(tableRow)}");

			foreach (string queryInSchema in queriesInSchema)
			{
				using IDbCommand select =
					CommandsWithTimeout.Snowflake(queryInSchema, SynchronizeParameters.Connection);
				using DbDataReader dr = select.ExecuteReader() as DbDataReader;
				while (dr.Read())
				{
					var uniqueKey = new UniqueConstraintSynchronizationObjectForSnowflake(
						new SnowflakeConstraint(dr, false), GetCustomFieldsData());
					yield return uniqueKey;
				}
			}
		}

		private IEnumerable<UniqueConstraintSynchronizationObject> GetPrimaryKeysFromTable(string schema)
		{
			IEnumerable<string> queriesInSchema = GetTablesToBeImportedOrSynchronized()
				.Where(tableRow =>
					!string.IsNullOrEmpty(tableRow.DatabaseName) &&
					!string.IsNullOrEmpty(tableRow.Schema) &&
					!string.IsNullOrEmpty(tableRow.Name) &&
					tableRow.Schema == schema)
				.Select(tableRow => $"SHOW PRIMARY KEYS IN {GetDatabaseDotSchemaDotTable(tableRow)}");

			foreach (string queryInSchema in queriesInSchema)
			{
				using IDbCommand select =
					CommandsWithTimeout.Snowflake(queryInSchema, SynchronizeParameters.Connection);
				using DbDataReader dr = select.ExecuteReader() as DbDataReader;
				while (dr.Read())
				{
					var primaryKey = new UniqueConstraintSynchronizationObjectForSnowflake(
						new SnowflakeConstraint(dr, true), GetCustomFieldsData());
					yield return primaryKey;
				}
			}
		}

		/// <summary>
		/// With canReadParameters false, no query runs and an empty success is returned. Otherwise
		/// each row can expand into zero or more parameters.
		/// </summary>
		public override ParametersSynchronizationResult
			GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
		{
			var result = new List<ParameterSynchronizationObject>();

			try
			{
				if (!canReadParameters)
				{
					return new ParametersSynchronizationResult(true);
				}

				using IDbCommand command =
					CommandsWithTimeout.Snowflake(
						query, SynchronizeParameters.Connection);
				using IDataReader dr = command.ExecuteReader();
				{
					while (dr.Read())
					{
						// Rows are used only when the reader is a DbDataReader, which the
						// named-field helpers need.
						if (dr is DbDataReader drDb)
						{
							var parameters = GetParameterSynchronizationObject(drDb);
							result.AddRange(parameters);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ProcessException(ex, "downloading parameters");

				return new ParametersSynchronizationResult(false);
			}

			return new ParametersSynchronizationResult(true, result);
		}

		/// <summary>
		/// Returns the current position for the key and stores the next one. Example: the first
		/// call for a key returns 0 and stores 1; the second returns 1 and stores 2.
		/// </summary>
		private int GetAndIncrementParameterPosition(string procedureSchema, string procedureName, string externalId)
		{
			var key = (procedureSchema, procedureName, externalId);
			if (parameterPositionsInProceduresAndFunctions.TryGetValue(key, out int count))
			{
				parameterPositionsInProceduresAndFunctions[key] = count + 1;
				return count;
			}
			else
			{
				parameterPositionsInProceduresAndFunctions[key] = 1;
				return 0;
			}
		}

		/// <summary>
		/// Rows with an empty mode give no parameters. An OUT row gives one parameter built from
		/// the row. An IN row carries its whole argument list in the datatype column, which is
		/// split into one parameter per name/type pair. Any other mode gives nothing. Positions
		/// come from a shared counter per routine key, so the order in which rows are read decides
		/// the positions.
		/// </summary>
		private IEnumerable<ParameterSynchronizationObject> GetParameterSynchronizationObject(DbDataReader dr)
		{
			string procedureSchema = dr.Field<string>("procedure_name");
			string procedureName = dr.Field<string>("procedure_schema");
			string procedureExternalId = dr.FieldOrDefault<string>("object_external_id");

			string datatype = dr.Field<string>("datatype");
			string parameterMode = dr.Field<string>("parameter_mode");

			if (string.IsNullOrEmpty(parameterMode))
			{
				// function - no parameters
				yield break;
			}

			if (parameterMode.Equals("OUT", StringComparison.InvariantCultureIgnoreCase))
			{
				var parameter = new ParameterSynchronizationObject(new SnowflakeParameter(
					dr, GetAndIncrementParameterPosition(procedureSchema, procedureName, procedureExternalId)),
					GetCustomFieldsData());
				yield return parameter;
			}
			else if (parameterMode.Equals("IN", StringComparison.InvariantCultureIgnoreCase))
			{
				List<(string Name, string Datatype)> parsed = ParseArguments(datatype);
				foreach (var par in parsed)
				{
					var parameter = new ParameterSynchronizationObject(new SnowflakeParameter(
								dr, par.Name, par.Datatype, "IN", GetAndIncrementParameterPosition(procedureSchema, procedureName, procedureExternalId)),
							GetCustomFieldsData());
					yield return parameter;
				}
			}
		}

		/// <summary>
		/// Splits the list on commas, then splits each piece on whitespace. Only pieces with
		/// exactly two tokens are kept. Example: "A NUMBER, B VARCHAR" gives (A, NUMBER) and (B,
		/// VARCHAR). A piece with one token or with three or more tokens is left out.
		/// </summary>
		private static List<(string Name, string Datatype)> ParseArguments(string argString)
		{
			var result = new List<(string, string)>();
			if (string.IsNullOrEmpty(argString))
			{
				return result;
			}

			var pairs = argString.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string pair in pairs)
			{
				string[] splitted = Regex.Split(pair.Trim(), @"\s+");

				if (splitted.Length == 2)
				{
					result.Add((splitted[0], splitted[1]));
				}
			}

			return result;
		}

		public override string GetDefinitionForProcedureObject(
			ObjectRow row, List<ParameterSynchronizationObject> parameters = null
		)
		{
			// A null parameter list is replaced by an empty one so GetDefinitionObject always
			// receives a list.
			return GetDefinitionObject(row, parameters ?? new List<ParameterSynchronizationObject>(), "GetDefinitionForProcedureObject");
		}

		public override DependenciesSynchronizationResult GetDependencies(string query)
		{
			var result = new List<DependencySynchronizationObject>();
			try
			{
				using IDbCommand command = CommandsWithTimeout.Snowflake(query,
					SynchronizeParameters.Connection);
				using var dr = command.ExecuteReader();
				while (dr.Read())
				{
					var dependency = new DependencySynchronizationObject(dr as DbDataReader);
					result.Add(dependency);
				}
			}
			catch (SnowflakeDbException e)
			{
				// This rethrow and the one below leave the method, because the general catch after
				// this clause does not handle exceptions thrown from a sibling catch.
				if (string.IsNullOrEmpty(e.Message))
				{
					throw;
				}
				
				// Messages that name the SNOWFLAKE database, ACCOUNT_USAGE or OBJECT_DEPENDENCIES
				// are treated as missing access. The dependencies read so far are returned as a
				// success.
				if ((e.Message.Contains("SNOWFLAKE", StringComparison.OrdinalIgnoreCase)
				      || e.Message.Contains("ACCOUNT_USAGE", StringComparison.OrdinalIgnoreCase)
				      || e.Message.Contains("OBJECT_DEPENDENCIES", StringComparison.OrdinalIgnoreCase)))
				{
					// User doesn't have access to SNOWFLAKE.ACCOUNT_USAGE.OBJECT_DEPENDENCIES
					return new DependenciesSynchronizationResult(true, result);
				}

				throw;
			}
			catch (Exception ex)
			{
				ProcessException(ex, "downloading dependencies");

				return new DependenciesSynchronizationResult(false);
			}

			return new DependenciesSynchronizationResult(true, result);
		}

		public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache,
			CancellationToken cancellationToken)
		{
			// Every lineage source is tried in turn and added in this order. Each has its own
			// empty catch, so one failing source, including one enumerated lazily by AddRange,
			// does not stop the others.
			List<DataProcessRow> dataProcessesList = new List<DataProcessRow>();

			List<DocumentationObject> databasesList = App.StaticData.UnitOfWork.Database.GetData();
			// Shared across all sources so each documented database's object list is loaded from
			// storage at most once per call, apart from parallel races.
			var objectsInDatabaseCache = new ConcurrentDictionary<int, List<TableObject>>();

			try
			{
				var pipelines = GetPipelineDataLineage(databasesList, objectsInDatabaseCache);
				dataProcessesList.AddRange(pipelines);
			}
			catch
			{
			}

			try
			{
				var stages = GetStagesDataLineage(databasesList, objectsInDatabaseCache);
				dataProcessesList.AddRange(stages);
			}
			catch
			{
			}

			try
			{
				var externalTables = GetExternalTablesDataLineage(databasesList, objectsInDatabaseCache);
				dataProcessesList.AddRange(externalTables);
			}
			catch
			{
			}

			try
			{
				var dynamicTables = GetDynamicTablesLineage(databasesList, objectsInDatabaseCache);
				dataProcessesList.AddRange(dynamicTables);
			}
			catch
			{
			}

			try
			{
				var streams = GetStreamsLineage(databasesList, objectsInDatabaseCache);
				dataProcessesList.AddRange(streams);
			}
			catch
			{
			}

			try
			{
				if (SynchronizeParameters.ImportCopyHistory)
				{
					var copyHistoryProcesses = GetCopyIntoDataLineage();
					dataProcessesList.AddRange(copyHistoryProcesses);
				}
			}
			catch
			{
			}

			try
			{
				// Parser-based lineage for object scripts runs last, with the Snowflake dialect
				// when no dialect is set.
				var objectsProcesses = DataFlowHelper.DefaultDataLineageFromParser(SynchronizeParameters.ImportDatabaseRow, string.Empty, SqlDialect ?? SqlLanguage.Snowflake,
					dataLineageCache, cancellationToken, SynchronizeParameters, ProgressManager);
				dataProcessesList.AddRange(objectsProcesses);
			}
			catch
			{
			}

			return dataProcessesList;
		}

		/// <summary>
		/// Matches lineage rows from the dynamic-table graph query to dynamic tables in this
		/// import. Rows are processed in parallel unless configuration blocks it; the bag collects
		/// results from both paths.
		/// </summary>
		private List<DataProcessRow> GetDynamicTablesLineage(List<DocumentationObject> databasesList, ConcurrentDictionary<int, List<TableObject>> objectsInDatabaseCache)
		{
			var importedDynamicTables = SynchronizeParameters.ImportDatabaseRow.TableRows.Where(
				tableRow => tableRow.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.Dynamic
			).ToList();

			ConcurrentBag<DataProcessRow> dataProcessesList = new ConcurrentBag<DataProcessRow>();
			if (!ConfigHelper.BlockParallelDataLineageImport())
			{
				var threadingParameters = new ParallelOptions { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };
				Parallel.ForEach(SnowflakeDynamicTableLineage, threadingParameters, dynamicTableLineage =>
				{
					AddDynamicTableProcess(dataProcessesList, databasesList, objectsInDatabaseCache, dynamicTableLineage, importedDynamicTables);
				});
			}
			else
			{
				foreach (var dynamicTableLineage in SnowflakeDynamicTableLineage)
				{
					AddDynamicTableProcess(dataProcessesList, databasesList, objectsInDatabaseCache, dynamicTableLineage, importedDynamicTables);
				}
			}

			return dataProcessesList.ToList();
		}

		private void AddDynamicTableProcess(ConcurrentBag<DataProcessRow> dataProcessesList, List<DocumentationObject> databasesList, ConcurrentDictionary<int, List<TableObject>> objectsInDatabaseCache, SnowflakeDynamicTableLineageObject dynamicTableLineage, List<ObjectRow> importedDynamicTables)
		{
			DataProcessRow processRow = GetDynamicTableDataLineage(databasesList, objectsInDatabaseCache, dynamicTableLineage, importedDynamicTables);

			if (processRow != null)
			{
				dataProcessesList.Add(processRow);
				ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.ObjectScripts);
			}
		}

		private DataProcessRow GetDynamicTableDataLineage(List<DocumentationObject> databasesList, ConcurrentDictionary<int, List<TableObject>> objectsInDatabaseCache, SnowflakeDynamicTableLineageObject dynamicTableLineage, List<ObjectRow> importedDynamicTables)
		{
			// Only dynamic tables present in this import with a known Type can be outputs. A
			// lineage row for anything else yields no process.
			var outputObject = importedDynamicTables.FirstOrDefault(
				dynamicTable => dynamicTable.DatabaseName == dynamicTableLineage.DatabaseName &&
								dynamicTable.Schema == dynamicTableLineage.SchemaName &&
								dynamicTable.Name == dynamicTableLineage.Name
			);
			if (outputObject?.Type is null)
			{
				return null;
			}
			// Input names come from the JSON Inputs column. Each is resolved to a stored object,
			// and names that do not resolve are dropped. If none resolve, the builder below
			// returns null.
			IEnumerable<TableObject> inputObjects = ExtractObjectNamesFromDynamicTablesInputJson(dynamicTableLineage.Inputs)
				.Select((string name) => SnowflakeIndexFinder.GetObjectNames(name, false))
				.Select((FullyQualifiedObjectName name) => GetMatchingInputObject(name, databasesList, objectsInDatabaseCache))
				.Where((o) => o != null)
				.Select((o) => o);

			return GetDataProcessRowFromTableObjectsToObjectRow(inputObjects, outputObject, outputObject.Type.Value, DYNAMIC_TABLES_PROCESS_NAME, DYNAMIC_TABLES_PROCESS_DESCRIPTION);
		}

		/// <summary>
		/// Parsing is lazy. Invalid JSON yields no names, and array elements without a string
		/// "name" property are skipped. Example: [{"name":"DB.S.T"},{"kind":"x"}] yields only
		/// DB.S.T.
		/// </summary>
		private static IEnumerable<string> ExtractObjectNamesFromDynamicTablesInputJson(string json)
		{
			IEnumerable<JObject> jsonObjects;
			try
			{
				jsonObjects = JArray.Parse(json).Cast<JObject>();
			}
			catch
			{
				yield break;
			}

			foreach (var obj in jsonObjects)
			{
				if (obj.TryGetValue("name", out JToken nameToken) && nameToken.Type == JTokenType.String)
				{
					yield return nameToken.ToString();
				}
			}
		}

		/// <summary>
		/// Looks in the current database first, then in other documented databases on the same
		/// host, and returns the first object with equal database, schema and object names. Without
		/// a current Id only the other databases are searched.
		/// </summary>
		private TableObject GetMatchingInputObject(FullyQualifiedObjectName inputName, List<DocumentationObject> databasesList,
			ConcurrentDictionary<int, List<TableObject>> objectsInDatabaseCache)
		{

			var thisDatabaseId = SynchronizeParameters.ImportDatabaseRow.Id;

			IEnumerable<DocumentationObject> otherDatabases;

			if (thisDatabaseId != null)
			{
				var result = GetMatchingInputObject(inputName, thisDatabaseId.Value, objectsInDatabaseCache);

				if (result != null)
				{
					return result;
				}

				otherDatabases = databasesList.Where(db => db.Host == SynchronizeParameters.Host && db.Id != thisDatabaseId.Value);
			}
			else
			{
				otherDatabases = databasesList.Where(db => db.Host == SynchronizeParameters.Host);
			}

			foreach (var databaseDocumentation in otherDatabases)
			{
				var result = GetMatchingInputObject(inputName, databaseDocumentation.Id, objectsInDatabaseCache);

				if (result != null)
				{
					return result;
				}
			}


			return null;
		}

		private static TableObject GetMatchingInputObject(FullyQualifiedObjectName inputName, int databaseId, ConcurrentDictionary<int, List<TableObject>> objectsInDatabaseCache)
		{
			// If two threads miss the cache at once, both load the list and TryAdd keeps the
			// first. The indexer then reads whichever list was stored.
			if (!objectsInDatabaseCache.ContainsKey(databaseId))
			{
				using Owned<IConcurrentUnitOfWork> databaseContainerBuilder =
					App.StaticData.ConcurrentUnitOfWorkFactory.Create();
				var cache = databaseContainerBuilder.Value.Table.GetObjectsByDatabaseExtended(databaseId);
				objectsInDatabaseCache.TryAdd(databaseId, cache);
			}

			return objectsInDatabaseCache[databaseId]
					.FirstOrDefault(o => o.DatabaseName == inputName.DatabaseName &&
					                     o.Schema == inputName.SchemaName &&
					                     o.Name == inputName.ObjectName);
		}

		/// <summary>
		/// Builds COPY INTO processes from pipe definitions, linking each pipe's target table and
		/// source stage to objects found in documented databases with this host and database name.
		/// </summary>
		private List<DataProcessRow> GetPipelineDataLineage(List<DocumentationObject> databasesList,
			ConcurrentDictionary<int, List<TableObject>> objectsInDatabaseCache)
		{
			ConcurrentBag<DataProcessRow> dataProcessesList = new ConcurrentBag<DataProcessRow>();

			if (pipelineType is not { } thisPipelineType)
			{
				return dataProcessesList.ToList();
			}

			var databasesIds = databasesList
				.Where(db => db.Host == SynchronizeParameters.Host
					&& db.Name == SynchronizeParameters.DatabaseName)
				.Select(doc => doc.DatabaseId);
			// Ordering by a bool puts ids equal to the import row's Id first, because false sorts
			// before true, so the current database is searched before the others.
			List<int> sortedDocumentationsIds = databasesIds
				.OrderBy(id => id != SynchronizeParameters.ImportDatabaseRow.Id)
				.ToList();

			if (!ConfigHelper.BlockParallelDataLineageImport())
			{
				var threadingParameters = new ParallelOptions { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };
				Parallel.ForEach(SnowflakePipelines, threadingParameters, pipeline =>
				{
					AddPipelineProcess(pipeline, dataProcessesList, sortedDocumentationsIds, objectsInDatabaseCache, ProgressManager);
				});
			}
			else
			{
				foreach (var pipeline in SnowflakePipelines)
				{
					AddPipelineProcess(pipeline, dataProcessesList, sortedDocumentationsIds, objectsInDatabaseCache, ProgressManager);
				}
			}

			return dataProcessesList.ToList();
		}

		/// <summary>
		/// The target table and the source stage are linked in two separate process rows. Each is
		/// created at most once, from the first database in the sorted order that holds a matching
		/// object.
		/// </summary>
		private static void AddPipelineProcess(SnowflakePipelineObject pipeline, ConcurrentBag<DataProcessRow> dataProcessesList, List<int> sortedDocumentationsIds, ConcurrentDictionary<int, List<TableObject>> objectsInDatabaseCache, IImportProgressManager progressManager)
		{
			var outflowObjectNames = SnowflakeIndexFinder.GetTargetObjectNamesForPipelineInsertion(pipeline.Definition);
			var inflowObjectNames = SnowflakeIndexFinder.GetStageNamesForPipeline(pipeline.Definition);

			if (string.IsNullOrEmpty(outflowObjectNames.ObjectName) &&
				string.IsNullOrEmpty(inflowObjectNames.ObjectName))
			{
				return;
			}

			bool stageProcessed = false, tableProcessed = false;

			foreach (var databaseId in sortedDocumentationsIds)
			{
				if (!objectsInDatabaseCache.ContainsKey(databaseId))
				{
					using Owned<IConcurrentUnitOfWork> databaseContainerBuilder =
						App.StaticData.ConcurrentUnitOfWorkFactory.Create();
					objectsInDatabaseCache.TryAdd(databaseId, databaseContainerBuilder.Value.Table.GetObjectsByDatabaseExtended(databaseId));
				}

				var objectsFromDatabase = objectsInDatabaseCache[databaseId];

				if (!string.IsNullOrEmpty(outflowObjectNames.ObjectName) && !tableProcessed)
				{
					var tableFlowObject = objectsFromDatabase.FirstOrDefault(db =>
						db.ObjectTypeEnum == SharedObjectTypeEnum.ObjectType.Table &&
						db.Schema == outflowObjectNames.SchemaName &&
						db.Name == outflowObjectNames.ObjectName);

					// continue moves to the next database, so the stage lookup below runs for a
					// database only after the table has been found or when no table name was
					// parsed.
					if (tableFlowObject is null)
					{
						continue;
					}

					var tableFlowObjectType = SharedObjectTypeEnum.StringToType(tableFlowObject.ObjectType);
					if (tableFlowObjectType is null)
					{
						continue;
					}

					var pipelineProcessRow = new DataProcessRow
					{
						Name = COPY_INTO,
						ParentName = pipeline.Name,
						ParentSchema = pipeline.Schema,
						ParentObjectType = pipelineType,
						Source = UserTypeEnum.UserType.Synchronization,
						LineageSource = LineageSourceEnum.LineageSource.CopyIntoSnowflakePipe,
						Script = pipeline.Definition
					};

					var inflowTableFlowRow = new DataFlowRow
					{
						RowState = ManagingRowsEnum.ManagingRows.New,
						Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow),
						ObjectType = tableFlowObjectType.Value,
						Name = tableFlowObject.Name,
						Schema = tableFlowObject.Schema,
						Source = UserTypeEnum.UserType.Synchronization,
						LineageSource = pipelineProcessRow.LineageSource,
						Process = pipelineProcessRow,
						ObjectId = tableFlowObject.Id,
						DatabaseId = tableFlowObject.DatabaseId,
					};

					pipelineProcessRow.OutflowRows.Add(inflowTableFlowRow);

					dataProcessesList.Add(pipelineProcessRow);
					progressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.ObjectScripts);

					tableProcessed = true;
				}

				if (!string.IsNullOrEmpty(inflowObjectNames.ObjectName) && !stageProcessed)
				{
					// Stages are matched by File type, the Stage subtype string, schema and name;
					// the database name is not compared.
					var stageFlowObject = objectsFromDatabase.Where(db => db.ObjectTypeEnum == SharedObjectTypeEnum.ObjectType.File)
						.FirstOrDefault(db =>
							db.Subtype == SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.File, SharedObjectSubtypeEnum.ObjectSubtype.Stage) &&
							db.Schema == inflowObjectNames.SchemaName &&
							db.Name == inflowObjectNames.ObjectName);

					if (stageFlowObject is null)
					{
						continue;
					}

					var stageFlowObjectType = SharedObjectTypeEnum.StringToType(stageFlowObject.ObjectType);
					if (stageFlowObjectType is null)
					{
						continue;
					}

					var pipelineProcessRow = new DataProcessRow
					{
						Name = COPY_INTO,
						ParentName = pipeline.Name,
						ParentSchema = pipeline.Schema,
						ParentObjectType = pipelineType,
						Source = UserTypeEnum.UserType.Synchronization,
						LineageSource = LineageSourceEnum.LineageSource.CopyIntoSnowflakePipe,
						Script = pipeline.Definition
					};

					var inflowStageFlowRow = new DataFlowRow
					{
						RowState = ManagingRowsEnum.ManagingRows.New,
						Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow),
						ObjectType = stageFlowObjectType.Value,
						Name = stageFlowObject.Name,
						Schema = stageFlowObject.Schema,
						Source = UserTypeEnum.UserType.Synchronization,
						LineageSource = pipelineProcessRow.LineageSource,
						Process = pipelineProcessRow,
						ObjectId = stageFlowObject.Id,
						DatabaseId = stageFlowObject.DatabaseId,
					};

					pipelineProcessRow.InflowRows.Add(inflowStageFlowRow);

					dataProcessesList.Add(pipelineProcessRow);
					progressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.ObjectScripts);

					stageProcessed = true;
				}
			}
		}

		/// <summary>
		/// For every stage in this import that has a location, links external-source objects with
		/// overlapping locations as inflows into a CREATE STAGE process.
		/// </summary>
		private List<DataProcessRow> GetStagesDataLineage(List<DocumentationObject> databasesList,
			ConcurrentDictionary<int, List<TableObject>> objectsInDatabaseCache)
		{
			ConcurrentBag<DataProcessRow> dataProcessesList = new ConcurrentBag<DataProcessRow>();

			IEnumerable<ObjectRow> internalStages = SynchronizeParameters.ImportDatabaseRow.TableRows
				.Where(o => o.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.Stage
				&& !string.IsNullOrEmpty(o.Location));

			if (!ConfigHelper.BlockParallelDataLineageImport())
			{
				var threadingParameters = new ParallelOptions { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };
				Parallel.ForEach(internalStages, threadingParameters, stage =>
				{
					AddStageProcess(stage, dataProcessesList, databasesList, objectsInDatabaseCache, ProgressManager);
				});
			}
			else
			{
				foreach (var stage in internalStages)
				{
					AddStageProcess(stage, dataProcessesList, databasesList, objectsInDatabaseCache, ProgressManager);
				}
			}

			return dataProcessesList.ToList();
		}

		private static void AddStageProcess(ObjectRow stage, ConcurrentBag<DataProcessRow> dataProcessesList, List<DocumentationObject> databasesList, ConcurrentDictionary<int, List<TableObject>> objectsInDatabaseCache, IImportProgressManager progressManager)
		{
			// One process row is made per matching external source, so a stage can get several
			// processes.
			var matchingExternalSources = GetMatchingExternalSources(databasesList, objectsInDatabaseCache, stage.Location);

			foreach (var externalSource in matchingExternalSources)
			{
				var externalSourceObjectType = SharedObjectTypeEnum.StringToType(externalSource.ObjectType);

				if (externalSourceObjectType is null)
				{
					continue;
				}

				var dataProcessRow = new DataProcessRow
				{
					Name = "CREATE STAGE",
					ParentName = stage.Name,
					ParentSchema = stage.Schema,
					ParentObjectType = stage.Type,
					Source = UserTypeEnum.UserType.Synchronization,
					LineageSource = LineageSourceEnum.LineageSource.ScriptParser
				};

				var externalSourceFlowRow = new DataFlowRow
				{
					RowState = ManagingRowsEnum.ManagingRows.New,
					Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow),
					ObjectType = externalSourceObjectType.Value,
					Name = externalSource.Name,
					Schema = externalSource.Schema,
					Source = UserTypeEnum.UserType.Synchronization,
					LineageSource = dataProcessRow.LineageSource,
					Process = dataProcessRow,
					ObjectId = externalSource.Id,
					DatabaseId = externalSource.DatabaseId
				};

				// When the stage has no Type the process keeps only the inflow row, with no
				// outflow to the stage.
				if (stage.Type is not null)
				{
					var stageFlowRow = new DataFlowRow
					{
						RowState = ManagingRowsEnum.ManagingRows.New,
						Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow),
						ObjectType = stage.Type.Value,
						Name = stage.Name,
						Schema = stage.Schema,
						Source = UserTypeEnum.UserType.Synchronization,
						LineageSource = dataProcessRow.LineageSource,
						Process = dataProcessRow,
						ObjectId = stage.ObjectId,
						DatabaseId = stage.DatabaseId,
					};
					dataProcessRow.OutflowRows.Add(stageFlowRow);
				}

				dataProcessRow.InflowRows.Add(externalSourceFlowRow);

				dataProcessesList.Add(dataProcessRow);
				progressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.ObjectScripts);
			}
		}

		private ConcurrentBag<DataProcessRow> GetExternalTablesDataLineage(List<DocumentationObject> databasesList,
			ConcurrentDictionary<int, List<TableObject>> objectsInDatabaseCache)
		{
			var dataProcessesList = new ConcurrentBag<DataProcessRow>();

			// Stages are any import rows whose type counts as a stage, and they are listed once
			// for all external tables. External tables are rows with the External subtype.
			var importObjects = SynchronizeParameters.ImportDatabaseRow.TableRows;

			var stages = importObjects.Where(o => DatabaseObjectTypeEnum.IsStage(o.Type)).ToList();
			var externalTables = importObjects.Where(o => o.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.External);

			if (!ConfigHelper.BlockParallelDataLineageImport())
			{
				var threadingParameters = new ParallelOptions { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };
				Parallel.ForEach(externalTables, threadingParameters, externalTable =>
				{
					AddExternalTableProcess(externalTable, dataProcessesList, databasesList,
						objectsInDatabaseCache, stages,
						ProgressManager);
				});
			}
			else
			{
				foreach (var externalTable in externalTables)
				{
					AddExternalTableProcess(externalTable, dataProcessesList, databasesList,
						objectsInDatabaseCache, stages,
						ProgressManager);
				}
			}

			return dataProcessesList;
		}

		private static void AddExternalTableProcess(
			ObjectRow externalTable, 
			ConcurrentBag<DataProcessRow> dataProcessesList, 
			List<DocumentationObject> databasesList,
			ConcurrentDictionary<int, List<TableObject>> objectsInDatabaseCache,
			IEnumerable<ObjectRow> stages, 
			IImportProgressManager progressManager
		)
		{
			string csvFilePath = externalTable.Location[1..];
			(int delimiterIndex, _) = SnowflakeIndexFinder.FindUncommentedAndUnquotedRegexIndex(csvFilePath, new Regex("/"));

			var objectNameWithProtocol = delimiterIndex == -1 ? csvFilePath : csvFilePath[..delimiterIndex];
			var fileName = delimiterIndex != -1 ? csvFilePath[(delimiterIndex + 1)..] : string.Empty;

			var fullyQualifiedObjectName = SnowflakeIndexFinder.GetObjectNames(objectNameWithProtocol, false);

			var matchingStage = stages.FirstOrDefault(s =>
				string.Equals(s.Name, fullyQualifiedObjectName.ObjectName, StringComparison.OrdinalIgnoreCase) &&
				string.Equals(s.Schema, fullyQualifiedObjectName.SchemaName, StringComparison.OrdinalIgnoreCase) &&
				string.Equals(s.DatabaseName, fullyQualifiedObjectName.DatabaseName, StringComparison.OrdinalIgnoreCase)
			);

			// Without a stage in this import matched case-insensitively on all three name parts,
			// or without types on both objects, neither process is added.
			if (matchingStage?.Type == null || externalTable.Type == null)
			{
				return;
			}

			var dataProcessRowFromStage = GetDataProcessRowForObjectRows(matchingStage, externalTable, matchingStage.Type.Value, externalTable.Type.Value,
				CREATE_EXTERNAL_TABLE, LineageSourceEnum.LineageSource.DdlTrigger, externalTable);

			if (dataProcessRowFromStage != null)
			{
				dataProcessesList.Add(dataProcessRowFromStage);
				progressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.ObjectScripts);
			}

			// The file path is appended to the stage's own location, so the external-source match
			// targets the file or folder the table reads. The longest overlapping source location
			// is used.
			var objectNameWithProtocolAndFileName = fileName.IsNullOrEmpty()
				? matchingStage.Location
				: matchingStage.Location + "/" +
				  fileName;

			var matchingExternalSource =
				GetMatchingExternalSources(databasesList, objectsInDatabaseCache, objectNameWithProtocolAndFileName).FirstOrDefault();

			if (matchingExternalSource == null)
			{
				return;
			}

			var dataProcessRowFromExternalSource = GetDataProcessRowFromTableObjectToObjectRow(matchingExternalSource, matchingStage,
				matchingStage.Type.Value, CREATE_EXTERNAL_TABLE);

			if (dataProcessRowFromExternalSource != null)
			{
				dataProcessesList.Add(dataProcessRowFromExternalSource);
				progressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.ObjectScripts);
			}
		}

		/// <summary>
		/// Links stages to tables for each copy-history row. A link needs the OtherSource script
		/// object that GetObjects created with the same generated external id, and it fails without
		/// that script. The script object becomes the process parent.
		/// </summary>
		private List<DataProcessRow> GetCopyIntoDataLineage()
		{
			var dataProcessRows = new List<DataProcessRow>();

			if (SnowflakeCopyInto.Count == 0)
			{
				return dataProcessRows.ToList();
			}

			var allImportObjectRows = SynchronizeParameters.ImportDatabaseRow.TableRows;
			var (stages, tables) = GetStagesAndTablesForDataLineage(allImportObjectRows);
			var copyIntoScriptsForDirectLoad =
				allImportObjectRows.Where(o =>
					o.Type == SharedObjectTypeEnum.ObjectType.OtherSource).ToList();

			foreach (var copyIntoObject in SnowflakeCopyInto)
			{
				var (matchingStages, matchingTable) = GetMatchingStagesAndMatchedTableForDataLineage(stages, tables, copyIntoObject);

				var dataProcessRowsForTable = CopyIntoDataLineageWithoutPipeline(copyIntoScriptsForDirectLoad,
					matchingStages, matchingTable, ProgressManager);

				dataProcessRows.AddRange(dataProcessRowsForTable);
			}

			return dataProcessRows;
		}

		/// <summary>
		/// A missing table, or one without a Type, gives no processes. Otherwise each matched stage
		/// is checked, in parallel unless configuration blocks it.
		/// </summary>
		private static List<DataProcessRow> CopyIntoDataLineageWithoutPipeline(List<ObjectRow> copyIntoScriptsForDirectLoad,
			List<ObjectRow> stages, ObjectRow table,
			IImportProgressManager progressManager)
		{
			ConcurrentBag<DataProcessRow> dataProcessRows = new ConcurrentBag<DataProcessRow>();
			if (table?.Type == null)
			{
				return dataProcessRows.ToList();
			}

			if (!ConfigHelper.BlockParallelDataLineageImport())
			{
				var threadingParameters = new ParallelOptions { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };
				Parallel.ForEach(stages, threadingParameters, stage =>
				{
					AddCopyIntoStageProcess(stage, dataProcessRows, copyIntoScriptsForDirectLoad, table, progressManager);
				});
			}
			else
			{
				foreach (var stage in stages)
				{
					AddCopyIntoStageProcess(stage, dataProcessRows, copyIntoScriptsForDirectLoad, table, progressManager);
				}
			}

			return dataProcessRows.ToList();
		}

		private static void AddCopyIntoStageProcess(ObjectRow stage, ConcurrentBag<DataProcessRow> dataProcessRows, IEnumerable<ObjectRow> copyIntoScriptsForDirectLoad, ObjectRow table, IImportProgressManager progressManager)
		{
			if (stage?.Type == null || table.Type == null)
			{
				return;
			}

			// The id must be generated with the same argument order as in
			// GetSqlScriptObjectSynchronizationObject, or no script object will match.
			var scriptsObject = copyIntoScriptsForDirectLoad.FirstOrDefault(objectScript =>
				objectScript.ExternalId == GenerateExternalIdForCopyHistoryObject(stage.DatabaseName,
					stage.Schema,
					stage.Name, table.DatabaseName,
					table.Schema,
					table.Name));

			if (scriptsObject == null)
			{
				return;
			}

			var processRow = GetDataProcessRowForObjectRows(stage, table, stage.Type.Value, table.Type.Value, PROCESS_NAME,
				LineageSourceEnum.LineageSource.CopyIntoSnowflake, scriptsObject);

			if (processRow != null)
			{
				dataProcessRows.Add(processRow);
				progressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.ObjectScripts);
			}
		}

		/// <summary>
		/// Builds a process with one inflow and one outflow row. The parent defaults to the inflow
		/// object when no process object is given.
		/// </summary>
		private static DataProcessRow GetDataProcessRowForObjectRows(ObjectRow inflowObject, ObjectRow outflowObject, SharedObjectTypeEnum.ObjectType inflowObjectType, SharedObjectTypeEnum.ObjectType outflowObjectType, string processName, LineageSourceEnum.LineageSource lineageSource, ObjectRow processObject = null)
		{
			processObject ??= inflowObject;

			var dataProcessRow = new DataProcessRow
			{
				Name = processName,
				ParentName = processObject.Name,
				ParentSchema = processObject.Schema,
				ParentObjectType = processObject.Type,
				Source = UserTypeEnum.UserType.Synchronization,
				LineageSource = lineageSource
			};

			var inflowFlowRow = new DataFlowRow
			{
				RowState = ManagingRowsEnum.ManagingRows.New,
				Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow),
				ObjectType = inflowObjectType,
				Name = inflowObject.Name,
				Schema = inflowObject.Schema,
				Source = UserTypeEnum.UserType.Synchronization,
				LineageSource = dataProcessRow.LineageSource,
				Process = dataProcessRow,
				ObjectId = inflowObject.ObjectId,
				DatabaseId = inflowObject.DatabaseId
			};

			var outflowFlowRow = new DataFlowRow
			{
				RowState = ManagingRowsEnum.ManagingRows.New,
				Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow),
				ObjectType = outflowObjectType,
				Name = outflowObject.Name,
				Schema = outflowObject.Schema,
				Source = UserTypeEnum.UserType.Synchronization,
				LineageSource = dataProcessRow.LineageSource,
				Process = dataProcessRow,
				ObjectId = outflowObject.ObjectId,
				DatabaseId = outflowObject.DatabaseId
			};

			dataProcessRow.InflowRows.Add(inflowFlowRow);
			dataProcessRow.OutflowRows.Add(outflowFlowRow);

			return dataProcessRow;
		}

		/// <summary>
		/// Uses BuiltInSource and adds one inflow per input whose type string is known. It returns
		/// null when no input has a known type, so a table whose inputs could not be resolved gets
		/// no process.
		/// </summary>
		private static DataProcessRow GetDataProcessRowFromTableObjectsToObjectRow(IEnumerable<TableObject> inflowObjects, ObjectRow outflowObject,
			SharedObjectTypeEnum.ObjectType outflowObjectType, string processName, string processDescription = null)
		{
			DataProcessRow dataProcessRow = new DataProcessRow
			{
				Name = processName,
				ParentName = outflowObject.Name,
				ParentSchema = outflowObject.Schema,
				ParentObjectType = outflowObject.Type,
				Source = UserTypeEnum.UserType.Synchronization,
				LineageSource = LineageSourceEnum.LineageSource.BuiltInSource,
				Description = processDescription
			};

			DataFlowRow outflowFlowRow = new DataFlowRow
			{
				RowState = ManagingRowsEnum.ManagingRows.New,
				Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow),
				ObjectType = outflowObjectType,
				Name = outflowObject.Name,
				Schema = outflowObject.Schema,
				Source = UserTypeEnum.UserType.Synchronization,
				LineageSource = dataProcessRow.LineageSource,
				Process = dataProcessRow,
				ObjectId = outflowObject.ObjectId,
				DatabaseId = outflowObject.DatabaseId
			};

			dataProcessRow.OutflowRows.Add(outflowFlowRow);

			var inflowObjectStatus = false;
			foreach (var inflowObject in inflowObjects)
			{
				var inflowObjectType = SharedObjectTypeEnum.StringToType(inflowObject.ObjectType);
				if (inflowObjectType is not null)
				{
					inflowObjectStatus = true;
					DataFlowRow inflowFlowRow = new DataFlowRow
					{
						RowState = ManagingRowsEnum.ManagingRows.New,
						Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow),
						ObjectType = inflowObjectType.Value,
						Name = inflowObject.Name,
						Schema = inflowObject.Schema,
						Source = UserTypeEnum.UserType.Synchronization,
						LineageSource = dataProcessRow.LineageSource,
						Process = dataProcessRow,
						ObjectId = inflowObject.Id,
						DatabaseId = inflowObject.DatabaseId
					};
					dataProcessRow.InflowRows.Add(inflowFlowRow);
				}
			}
			if (!inflowObjectStatus)
			{
				return null;
			}

			return dataProcessRow;
		}

		/// <summary>
		/// The parent defaults to the outflow object. It returns null when the inflow's type string
		/// is unknown.
		/// </summary>
		private static DataProcessRow GetDataProcessRowFromTableObjectToObjectRow(TableObject inflowObject, ObjectRow outflowObject,
			SharedObjectTypeEnum.ObjectType outflowObjectType, string processName, ObjectRow processObject = null)
		{
			processObject ??= outflowObject;

			var inflowObjectType = SharedObjectTypeEnum.StringToType(inflowObject.ObjectType);
			if (inflowObjectType is null)
				return null;

			var dataProcessRow = new DataProcessRow
			{
				Name = processName,
				ParentName = processObject.Name,
				ParentSchema = processObject.Schema,
				ParentObjectType = processObject.Type,
				Source = UserTypeEnum.UserType.Synchronization,
				LineageSource = LineageSourceEnum.LineageSource.DdlTrigger
			};

			var inflowFlowRow = new DataFlowRow
			{
				RowState = ManagingRowsEnum.ManagingRows.New,
				Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow),
				ObjectType = inflowObjectType.Value,
				Name = inflowObject.Name,
				Schema = inflowObject.Schema,
				Source = UserTypeEnum.UserType.Synchronization,
				LineageSource = dataProcessRow.LineageSource,
				Process = dataProcessRow,
				ObjectId = inflowObject.Id,
				DatabaseId = inflowObject.DatabaseId
			};

			var outflowFlowRow = new DataFlowRow
			{
				RowState = ManagingRowsEnum.ManagingRows.New,
				Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow),
				ObjectType = outflowObjectType,
				Name = outflowObject.Name,
				Schema = outflowObject.Schema,
				Source = UserTypeEnum.UserType.Synchronization,
				LineageSource = dataProcessRow.LineageSource,
				Process = dataProcessRow,
				ObjectId = outflowObject.ObjectId,
				DatabaseId = outflowObject.DatabaseId
			};

			dataProcessRow.InflowRows.Add(inflowFlowRow);
			dataProcessRow.OutflowRows.Add(outflowFlowRow);

			return dataProcessRow;
		}

		private static IEnumerable<ObjectRow> GetMatchingTables(IEnumerable<ObjectRow> tables, SnowflakeCopyIntoObject copyIntoObject)
		{
			string tableDatabaseName = copyIntoObject.TableDatabaseName;
			string tableSchemaName = copyIntoObject.TableSchemaName;
			string tableName = copyIntoObject.TableName;

			return tables.Where(table =>
				table.Name == tableName && table.Schema == tableSchemaName && table.DatabaseName == tableDatabaseName);
		}

		/// <summary>
		/// Protocols are stripped from both sides and trailing slashes trimmed. A stage matches
		/// when its location starts with the copy path, case-insensitively. Results are ordered
		/// shortest location first.
		/// </summary>
		private static List<ObjectRow> GetMatchingStages(IEnumerable<ObjectRow> stages, SnowflakeCopyIntoObject copyIntoObject)
		{
			string locationWithProtocol = GetAfterProtocol(copyIntoObject.Path);
			string locationWithRemovedTrailingSlash = locationWithProtocol.TrimEnd('/');

			// Comparing only without protocol.
			return stages.Where(
				s => GetAfterProtocol(s.Location.TrimEnd('/')).StartsWith(
					locationWithRemovedTrailingSlash, StringComparison.OrdinalIgnoreCase))
				.OrderBy(t => t.Location.Length)
				.ToList();
		}

		/// <summary>
		/// Searches every documented database of the listed types. An object matches when either
		/// location, with the protocol removed, is a case-insensitive prefix of the other. Example:
		/// bucket/data/ matches both bucket/data and bucket/data/2024/f.csv. The longest locations
		/// come first, so FirstOrDefault picks the most specific match.
		/// </summary>
		private static IOrderedEnumerable<TableObject> GetMatchingExternalSources(List<DocumentationObject> databasesList,
			ConcurrentDictionary<int, List<TableObject>> objectsInDatabaseCache,
			string matchingLocation)
		{
			// databases to filter
			IEnumerable<int> databaseDocumentationIds = databasesList.Where(db => databaseTypesToFilter.Contains(db.Type))
				.Select(doc => doc.DatabaseId);

			string matchingLocationAfterProtocol = GetAfterProtocol(matchingLocation);

			var matchingObjects = new List<TableObject>();
			// look for external sources
			foreach (var databaseId in databaseDocumentationIds)
			{
				if (!objectsInDatabaseCache.ContainsKey(databaseId))
				{
					using Owned<IConcurrentUnitOfWork> databaseContainerBuilder =
						App.StaticData.ConcurrentUnitOfWorkFactory.Create();
					objectsInDatabaseCache.TryAdd(databaseId, databaseContainerBuilder.Value.Table.GetObjectsByDatabaseExtended(databaseId));
				}

				IEnumerable<TableObject> objectsFromDatabase = objectsInDatabaseCache[databaseId]
					.Where(o => 
						!string.IsNullOrEmpty(o.Location) && (
								matchingLocationAfterProtocol.StartsWith(GetAfterProtocol(o.Location), StringComparison.OrdinalIgnoreCase)
								|| GetAfterProtocol(o.Location).StartsWith(matchingLocationAfterProtocol, StringComparison.OrdinalIgnoreCase)
							)
					);

				matchingObjects.AddRange(objectsFromDatabase);
			}

			// get the most relevant one as maybe that's the one that was selected
			return matchingObjects.OrderByDescending(e => e.Location.Length);
		}

		private static string GetAfterProtocol(string url)
		{
			int separatorIndex = url.IndexOf(PROTOCOL_SEPARATOR, StringComparison.Ordinal);

			if (separatorIndex >= 0)
			{
				return url[(separatorIndex + PROTOCOL_SEPARATOR.Length)..];
			}

			return url;
		}

		/// <summary>
		/// JSON parse failures, whether direct, wrapped as the inner exception or inside an
		/// AggregateException, become one message box with their messages. A timeout code gets a
		/// connection hint. The object-not-found and query-failed codes show the error text.
		/// Everything else goes to the general handler.
		/// </summary>
		private void ProcessException(Exception ex, string operation)
		{
			string errorMessage = $"Error in Snowflake API response while {operation}.";
			bool notifyUser = false;

			if (ex is AggregateException aggregateException
				&& aggregateException.InnerExceptions.OfType<JsonReaderException>().Any())
			{
				foreach (Exception innerException in aggregateException.InnerExceptions)
				{
					errorMessage += Environment.NewLine;
					errorMessage += innerException.Message;
				}

				notifyUser = true;
			}
			else if (ex is JsonReaderException)
			{
				errorMessage += Environment.NewLine;
				errorMessage += ex.Message;

				notifyUser = true;
			}
			else if (ex.InnerException is JsonReaderException)
			{
				errorMessage += Environment.NewLine;
				errorMessage += ex.Message;
				errorMessage += Environment.NewLine;
				errorMessage += ex.InnerException.Message;
				notifyUser = true;
			}
			else if (ex is AggregateException otherAggregateException)
			{
				// This branch shows the inner messages but leaves notifyUser false, so the same
				// exception also reaches the general handler in the final else below.
				ExceptionHandler.ShowMessageBox(otherAggregateException.GetInnerExceptionsMessages());
			}

			if (notifyUser)
			{
				ExceptionHandler?.ShowMessageBox(errorMessage);
			}
			else if (ex is SnowflakeDbException snowflakeDbException
				&& snowflakeDbException.ErrorCode == QUERY_EXECUTION_TIMEOUT_ERROR_CODE)
			{
				string message = $"{errorMessage}{Environment.NewLine}{Environment.NewLine}" +
				                 $"Unable to connect to database. The operation could be timed out." +
				                 $"{Environment.NewLine}{Environment.NewLine}" +
				                 $"{ex.Message}";
				ExceptionHandler?.ShowMessageBox(ProgressManager, message);
			}
			else if (ex is SnowflakeDbException snowflakeDbExceptionConnection
					 && (snowflakeDbExceptionConnection.ErrorCode == OBJECT_NOT_FOUND_ERROR_CODE
						 || snowflakeDbExceptionConnection.ErrorCode == QUERY_EXECUTION_FAILED_ERROR_CODE))
			{
				var message = errorMessage +
							  Environment.NewLine +
							  Environment.NewLine +
							  ex.Message;
				ExceptionHandler?.ShowMessageBox(ProgressManager, message);
			}
			else
			{
				ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
			}
		}

		private ObjectSynchronizationObjectForSnowflakeCopyHistory GetSqlScriptObjectSynchronizationObject(
			SnowflakeCopyIntoObject copyIntoObject,
			ObjectSynchronizationObject stage
		)
		{
			string name = $"COPY INTO {copyIntoObject.TableSchemaName}.{copyIntoObject.TableName} FROM @{stage.Schema}.{stage.Name}";
			string externalId = GenerateExternalIdForCopyHistoryObject(stage.DatabaseName, stage.Schema, stage.Name,
				copyIntoObject.TableDatabaseName, copyIntoObject.TableSchemaName, copyIntoObject.TableName);
			string description = "This object does not actually exist in the database." + Environment.NewLine +
								 "It represents a one-time loading of data using the COPY INTO script - it is used to build a data lineage." +
								 Environment.NewLine + Environment.NewLine +
								 "It is created when you select Copy history during import.";
			return new ObjectSynchronizationObjectForSnowflakeCopyHistory(
				name,
				null,
				SynchronizeParameters.DatabaseName,
				SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.OtherSource),
				SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.OtherSource,
					SharedObjectSubtypeEnum.ObjectSubtype.Import),
				description,
				"/**/",
				"SQL",
				"SQL Script",
				null,
				externalId
			);
		}

		/// <summary>
		/// Joins the six names with a double-quote character in the order stage name, table name,
		/// stage schema, table schema, stage database, table database. Example: stage STG in RAW of
		/// DB and table T in SALES of DB give STG"T"RAW"SALES"DB"DB.
		/// </summary>
		private static string GenerateExternalIdForCopyHistoryObject(string stageDatabaseName,
			string stageSchemaName, string stageName,
			string tableDatabaseName, string tableSchemaName,
			string tableName)
		{
			return $"{stageName}\"{tableName}" +
				$"\"{stageSchemaName}" +
				$"\"{tableSchemaName}" +
				$"\"{stageDatabaseName}" +
				$"\"{tableDatabaseName}";
		}

		/// <summary>
		/// Compares Subtype and Type as strings because these objects come straight from query
		/// rows. Only stages that have a location are kept.
		/// </summary>
		private static (List<ObjectSynchronizationObject> stages, List<ObjectSynchronizationObject> tables) GetStagesAndTables(List<ObjectSynchronizationObject> importedObjects)
		{
			string stageSubtypeString = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.File, SharedObjectSubtypeEnum.ObjectSubtype.Stage);
			string tableTypeString = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table);

			IEnumerable<ObjectSynchronizationObject> internalStages =
				importedObjects.Where(o => o.Subtype.Equals(stageSubtypeString) && !string.IsNullOrEmpty(o.Location));
			IEnumerable<ObjectSynchronizationObject> tables =
				importedObjects.Where(o => o.Type.Equals(tableTypeString));

			return (internalStages.ToList(), tables.ToList());
		}

		private static (List<ObjectRow> stages, List<ObjectRow> tables) GetStagesAndTablesForDataLineage(ObservableCollection<ObjectRow> importedObjects)
		{
			IEnumerable<ObjectRow> internalStages =
				importedObjects.Where(o => o.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.Stage && !string.IsNullOrEmpty(o.Location));
			IEnumerable<ObjectRow> tables =
				importedObjects.Where(o => o.Type == SharedObjectTypeEnum.ObjectType.Table);

			return (internalStages.ToList(), tables.ToList());
		}

		private static (IEnumerable<ObjectSynchronizationObject> stages, ObjectSynchronizationObject table) GetMatchingStagesAndMatchedTable(IEnumerable<ObjectSynchronizationObject> stages,
			IEnumerable<ObjectSynchronizationObject> tables, SnowflakeCopyIntoObject copyIntoObject)
		{
			string locationWithProtocol = GetAfterProtocol(copyIntoObject.Path);
			string locationWithRemovedTrailingSlash = locationWithProtocol.TrimEnd('/');

			var matchingStages = stages.Where(
					s => GetAfterProtocol(s.Location.TrimEnd('/')).StartsWith(locationWithRemovedTrailingSlash,
						StringComparison.OrdinalIgnoreCase))
				.OrderBy(t => t.Location.Length)
				.ToList();

			string stageLocation = matchingStages.FirstOrDefault()?.Location;

			IEnumerable<ObjectSynchronizationObject> matchingStagesWithTheSameLocation =
				!string.IsNullOrEmpty(stageLocation)
					? matchingStages.Where(stage => stage.Location != null && stage.Location.Equals(stageLocation))
					: Array.Empty<ObjectSynchronizationObject>();

			string tableDatabaseName = copyIntoObject.TableDatabaseName;
			string tableSchemaName = copyIntoObject.TableSchemaName;
			string tableName = copyIntoObject.TableName;

			var matchedTable = tables.FirstOrDefault(table =>
				table.Name == tableName && table.Schema == tableSchemaName && table.DatabaseName == tableDatabaseName);

			return (matchingStagesWithTheSameLocation, matchedTable);
		}

		/// <summary>
		/// Same selection as GetMatchingStagesAndMatchedTable, but applied to import rows for
		/// lineage.
		/// </summary>
		private static (List<ObjectRow> stages, ObjectRow table) GetMatchingStagesAndMatchedTableForDataLineage(IEnumerable<ObjectRow> stages,
			IEnumerable<ObjectRow> tables, SnowflakeCopyIntoObject copyIntoObject)
		{
			var matchingStages = GetMatchingStages(stages, copyIntoObject);
			string stageLocation = matchingStages.FirstOrDefault()?.Location;

			List<ObjectRow> matchingStagesWithTheSameLocation = !string.IsNullOrEmpty(stageLocation)
					? matchingStages.Where(stage => stage.Location != null && stage.Location.Equals(stageLocation)).ToList()
					: new List<ObjectRow>();

			var matchedTable = GetMatchingTables(tables, copyIntoObject).FirstOrDefault();

			return (matchingStagesWithTheSameLocation, matchedTable);
		}

		/// <summary>
		/// Lazily yields one process per stream on a table, view or external table. Each process
		/// links the source object to the stream, adding column-level flows for columns with equal
		/// names. A stream whose own stored object or whose source object cannot be found is
		/// skipped.
		/// </summary>
		private IEnumerable<DataProcessRow> GetStreamsLineage(List<DocumentationObject> databasesList,
			ConcurrentDictionary<int, List<TableObject>> objectsInDatabaseCache)
		{
			var relevantStreams = streamObjects.Where(
				stream => stream.SourceObjectType == SourceObjectTypes.TABLE
				          || stream.SourceObjectType == SourceObjectTypes.VIEW
				          || stream.SourceObjectType == SourceObjectTypes.EXTERNAL_TABLE
			).ToList();

			var databasesOfRelevantStreams = relevantStreams
				.Where(stream => !string.IsNullOrEmpty(stream.SourceObjectDatabaseName))
				.Select(stream => stream.SourceObjectDatabaseName)
				.ToHashSet();

			// The current database is always included so that the stream objects themselves can be
			// found.
			databasesOfRelevantStreams.Add(SynchronizeParameters.DatabaseName);

			var matchingDatabases = databasesList
				.Where(database => database.Type.Equals(SharedDatabaseTypeEnum.TypeToString(SynchronizeParameters.Type))
								   && database.Host.Equals(SynchronizeParameters.Host)
								   && databasesOfRelevantStreams.Contains(database.Name))
				.ToList();

			var indexOfCurrentDatabase =
				matchingDatabases.FindIndex(database => database.Id.Equals(SynchronizeParameters.DatabaseId));

			// Moves the current database to the front. An index of 0 is already first, and -1
			// means it is not in the list.
			if (indexOfCurrentDatabase > 0)
			{
				var currentDatabase =  matchingDatabases[indexOfCurrentDatabase];
				matchingDatabases.RemoveAt(indexOfCurrentDatabase);
				matchingDatabases.Insert(0, currentDatabase);
			}

			// Columns are loaded for every documented database, not only the matching ones, and
			// grouped by table id. Columns without a table id are dropped.
			var columns = databasesList
				.SelectMany(database => App.StaticData.UnitOfWork.Column.GetColumnsForLineageByDatabaseId(database.DatabaseId))
				.GroupBy(column => column.TableId)
				.Where(columnGrouped => columnGrouped.Key!=null)
				.ToDictionary(columnGrouped => columnGrouped.Key.Value, columnGrouped => columnGrouped.ToList());

			var objectsCache = new Dictionary<string, List<TableObject>>();
			foreach (var database in matchingDatabases)
			{
				if (!objectsInDatabaseCache.ContainsKey(database.DatabaseId))
				{
					using Owned<IConcurrentUnitOfWork> databaseContainerBuilder =
						App.StaticData.ConcurrentUnitOfWorkFactory.Create();
					objectsInDatabaseCache.TryAdd(database.DatabaseId,
						databaseContainerBuilder.Value.Table.GetObjectsByDatabaseExtended(database.DatabaseId));
				}

				// Several documentation entries with the same database name are merged into one
				// list, current database first.
				objectsCache[database.Name] = objectsCache.TryGetValue(database.Name, out var value)
					? value.Concat(objectsInDatabaseCache[database.DatabaseId]).ToList()
					: objectsInDatabaseCache[database.DatabaseId];
			}

			foreach (var stream in relevantStreams)
			{
				var dbTables = objectsCache.GetValueOrDefault(stream.DatabaseName);
				var parentName = dbTables?.FirstOrDefault(table => stream.Schema.Equals(table.Schema) && stream.Name.Equals(table.Name));

				if (parentName is null)
				{
					continue;
				}

				var relatedTables = stream.SourceObjectDatabaseName == null ? null : objectsCache.GetValueOrDefault(stream.SourceObjectDatabaseName);
				// A null source schema accepts any schema, while a null source name never matches,
				// so such a stream gets no process.
				var relatedTable =
					relatedTables?.FirstOrDefault(table => (stream.SourceObjectSchemaName?.Equals(table.Schema) ?? true)
				                                                && (stream.SourceObjectName?.Equals(table.Name) ?? false));

				if (relatedTable is null)
				{
					continue;
				}

				var processRow = new DataProcessRow()
				{
					Name = STREAM_LINEAGE_DATA_PROCESS_NAME,
					ParentId = parentName.Id,
					ParentExternalId = parentName.ExternalId,
					ParentName = parentName.Name,
					ParentSchema = parentName.Schema,
					ParentObjectType = SharedObjectTypeEnum.StringToType(parentName.ObjectType),
					Source = UserTypeEnum.UserType.DdlTrigger,
					LineageSource = LineageSourceEnum.LineageSource.ImportViaAnotherDatabase
				};

				var relatedTableRow = new DataFlowRow
				{
					RowState = ManagingRowsEnum.ManagingRows.New,
					Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow),
					Name = relatedTable.Name,
					Schema = relatedTable.Schema,
					Source = UserTypeEnum.UserType.DdlTrigger,
					LineageSource = processRow.LineageSource,
					Process = processRow,
					ObjectId = relatedTable.Id,
					DatabaseId = relatedTable.DatabaseId,
					ObjectType = SharedObjectTypeEnum.StringToType(relatedTable.ObjectType) ?? SharedObjectTypeEnum.ObjectType.Structure,
					ObjectExternalId = parentName.ExternalId
				};

				var thisTableRow = new DataFlowRow
				{
					RowState = ManagingRowsEnum.ManagingRows.New,
					Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow),
					Name = parentName.Name,
					Schema = parentName.Schema,
					Source = UserTypeEnum.UserType.DdlTrigger,
					LineageSource = processRow.LineageSource,
					Process = processRow,
					ObjectId = parentName.Id,
					DatabaseId = parentName.DatabaseId,
					ObjectType = SharedObjectTypeEnum.StringToType(parentName.ObjectType) ?? SharedObjectTypeEnum.ObjectType.StreamOnTable,
					ObjectExternalId = parentName.ExternalId
				};

				var columnsFromRelatedTable = columns.GetValueOrDefault(relatedTable.Id);
				var columnsFromParentObject = columns.GetValueOrDefault(parentName.Id);

				// Column flows are added only when both objects have stored columns. A source
				// column without an equal-named stream column is skipped.
				if (columnsFromRelatedTable is not null && columnsFromParentObject is not null)
				{
					foreach (var tableColumn in columnsFromRelatedTable)
					{
						var matchingColumn = columnsFromParentObject.FirstOrDefault(
							streamColumn => streamColumn.Name.Equals(tableColumn.Name));

						if (matchingColumn is not null)
						{
							var dataProcessesColumnsFlowRow = new DataLineageColumnsFlowRow(null)
							{
								RowState = ManagingRowsEnum.ManagingRows.New,
								InflowColumnId = tableColumn.Id,
								InflowColumnName = tableColumn.Name,
								InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
								InflowRow = relatedTableRow,
								OutflowColumnId = matchingColumn.Id,
								OutflowColumnName = matchingColumn.Name,
								OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
								OutflowRow = thisTableRow,
								ProcessRow = processRow,
								Source = UserTypeEnum.UserType.DdlTrigger,
								LineageSource = processRow.LineageSource,
							};
							processRow.Columns.Add(dataProcessesColumnsFlowRow);
						}
					}
				}

				processRow.InflowRows.Add(relatedTableRow);
				processRow.OutflowRows.Add(thisTableRow);

				ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.ObjectScripts);

				yield return processRow;
			}
		}
		
		/// <summary>
		/// Generates column objects for metadata columns of streams.
		/// Streams on tables and views have same columns as the table/view they're running on
		/// with 3 additional metadata columns.
		/// Streams on directory table have their own set of columns along with 3 metadata columns too.
		/// </summary>
		private ColumnsSynchronizationResult GetStreamsColumns()
		{
			try
			{
				var streamsOnTablesAndViews = streamObjects.Where(
					stream => stream.SourceObjectType is SourceObjectTypes.TABLE or SourceObjectTypes.VIEW
						or SourceObjectTypes.EXTERNAL_TABLE).ToList();

				// Each stream contributes one sub-query, and the sub-queries are joined with UNION
				// ALL into a single request. With no table or view streams the text is empty and
				// no query runs.
				var query = string.Join(" UNION ALL ", streamsOnTablesAndViews.Select(stream => stream.ToQueryValue()));

				var columns = (query == string.Empty) ? new List<ColumnSynchronizationObject>() : ExecuteQueryForColumns(query).ToList();
				var metadataColumns = GetStreamsMetadataColumns(streamsOnTablesAndViews);
				// The column query runs here, inside this try block. The metadata columns are
				// built lazily when the result is enumerated.
				return new ColumnsSynchronizationResult(true, columns.Concat(metadataColumns));
			}

			catch (SnowflakeDbException e)
			{
				// A missing privilege on the column metadata view only warns. Execution then
				// reaches the final return, which reports success with no stream columns. Any
				// other Snowflake error is handled and returns failure.
				if (!string.IsNullOrEmpty(e.Message)
					&& e.Message.Contains("IXP_COLUMN_METADATA_MV", StringComparison.OrdinalIgnoreCase))
				{
					// User doesn't have sufficient privileges to access SNOWFLAKE.ACCOUNT_USAGE.COLUMNS
					ExceptionHandler?.ShowMessageBox(
						"To retrieve columns for STREAM objects, access to SNOWFLAKE.ACCOUNT_USAGE.COLUMNS is required.\n" +
						"Import will continue, however, STREAM objects will not have all columns and date lineage.",
						"Insufficient permissions", DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok, DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Error,
						e.Message);
				}
				else
				{
					ProcessException(e, "downloading columns");
					return new ColumnsSynchronizationResult(false);
				}
			}

			catch (Exception ex)
			{
				// Errors other than SnowflakeDbException are handled, and execution then reaches
				// the success return below with no columns.
				ProcessException(ex, "downloading columns");
			}

			return new ColumnsSynchronizationResult(true);
		}
	}
}
