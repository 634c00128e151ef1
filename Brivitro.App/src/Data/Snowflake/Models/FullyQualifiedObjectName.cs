namespace Brivitro.App.Data.Snowflake.Models;

/// <summary>
/// A Snowflake object name split into its parts; a part the name does not give is null.
/// </summary>
public class FullyQualifiedObjectName
{
	public FullyQualifiedObjectName(string databaseName, string schemaName, string objectName)
	{
		DatabaseName = databaseName;
		SchemaName = schemaName;
		ObjectName = objectName;
	}

	public string DatabaseName { get; }
	public string SchemaName { get; }
	public string ObjectName { get; }
}
