using System;
using Brivitro.Model.Data.Snowlfake;

namespace Brivitro.App.Data.Snowflake.Models;

/// <summary>
/// A stream read during the import, with the object it tracks split into its name parts and
/// kind, for the stream's columns and lineage.
/// </summary>
public class StreamRecord
{
	public StreamRecord(ObjectSynchronizationObjectForSnowflakeStreams stream)
	{
		DatabaseName = stream.DatabaseName;
		Schema = stream.Schema;
		Name = stream.Name;
		var source = SnowflakeIndexFinder.GetObjectNames(stream.SourceObjectName, false);
		SourceObjectDatabaseName = source.DatabaseName ?? stream.DatabaseName;
		SourceObjectSchemaName = source.SchemaName ?? stream.Schema;
		SourceObjectName = source.ObjectName;
		SourceObjectType = ToSourceObjectType(stream.SourceType);
	}

	public string DatabaseName { get; }
	public string Schema { get; }
	public string Name { get; }
	public string SourceObjectDatabaseName { get; }
	public string SourceObjectSchemaName { get; }
	public string SourceObjectName { get; }
	public SourceObjectTypes SourceObjectType { get; }

	/// <summary>
	/// SHOW STREAMS gives the kind as words ("Table", "External Table", "Directory Table" ...).
	/// </summary>
	private static SourceObjectTypes ToSourceObjectType(string sourceType)
	{
		var code = sourceType?.Trim().Replace(' ', '_');
		return Enum.TryParse(code, true, out SourceObjectTypes type) ? type : SourceObjectTypes.UNKNOWN;
	}

	/// <summary>
	/// A query of the tracked object's columns as columns of the stream (from the account usage
	/// COLUMNS view, live columns only); the names are written as string literals.
	/// </summary>
	public string ToQueryValue()
	{
		return $@"SELECT '{Literal(DatabaseName)}' AS ""database_name"",
    '{Literal(Schema)}' AS ""table_schema"",
    '{Literal(Name)}' AS ""table_name"",
    c.COLUMN_NAME AS ""name"",
    c.ORDINAL_POSITION AS ""position"",
    c.DATA_TYPE AS ""datatype"",
    c.CHARACTER_MAXIMUM_LENGTH AS ""data_length"",
    c.COMMENT AS ""description"",
    IFF(c.IS_NULLABLE = 'YES', 1, 0) AS ""nullable"",
    c.COLUMN_DEFAULT AS ""default_value""
FROM SNOWFLAKE.ACCOUNT_USAGE.COLUMNS c
WHERE c.DELETED IS NULL
    AND c.TABLE_CATALOG = '{Literal(SourceObjectDatabaseName)}'
    AND c.TABLE_SCHEMA = '{Literal(SourceObjectSchemaName)}'
    AND c.TABLE_NAME = '{Literal(SourceObjectName)}'";
	}

	private static string Literal(string value) => SynchronizeSnowflakeQueryCommands.EscapeSqlString(value);
}
