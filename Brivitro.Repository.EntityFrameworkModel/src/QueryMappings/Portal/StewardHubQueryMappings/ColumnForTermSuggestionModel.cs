/*
 * Flat, init-only record of an object and one of its columns side by side, with Object-prefixed
 * and Column-prefixed fields keeping the two apart. Its object and column fields match those of
 * PKSuggestionModel, which instead uses settable properties and adds primary-key fields.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

public class ColumnForTermSuggestionModel
{
    // Object/Table
    public int ObjectId { get; init; }
    public string ObjectDisplayNameFilter { get; init; }
    public string ObjectName { get; init; }
    public string ObjectTitle { get; init; }
    public bool ShowSchema { get; init; }
    public string ObjectSchema { get; init; }
    public string ObjectType { get; init; }
    public string ObjectSubType { get; init; }
    public string ObjectSource { get; init; }
    public string ObjectStatus { get; init; }

    //column
    public int DataSourceId { get; init; }
    public int ColumnId { get; init; }
    public string ColumnName { get; init; }
    public string ColumnTitle { get; init; }
    public string ColumnDataType { get; init; }
    public string ColumnSubType { get; init; }
    public string ColumnSource { get; init; }
    public string ColumnStatus { get; init; }
    public bool ColumnIsIdentity { get; init; }
    public bool ColumnIsNullable { get; init; }
    /// <summary>
    /// These last four column fields go beyond the set that PKSuggestionModel shares.
    /// </summary>
    public string ColumnPath { get; init; }
    public string ColumnDescription { get; init; }
    public string ColumnComputedDefault { get; init; }
    public string ColumnDisplayNameFilter { get; init; }
}
