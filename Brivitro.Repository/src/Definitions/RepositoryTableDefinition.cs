namespace Brivitro.Repository.Definitions;

/// <summary>
/// One repository table: its name and the name of its key column.
/// </summary>
public sealed class RepositoryTableDefinition
{
    public RepositoryTableDefinition(string tableName, string pkColumnName)
    {
        TableName = tableName;
        PKColumnName = pkColumnName;
    }

    public string TableName { get; }

    public string PKColumnName { get; }
}
