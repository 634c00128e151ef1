/*
 * Flat record of an object and one of its columns, with Object-prefixed and Column-prefixed
 * fields, plus a suggested primary key name, a suggestion id and a probability. All properties are
 * settable, unlike the init-only ColumnForTermSuggestionModel, which has the same object and
 * column fields.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

public class PKSuggestionModel
{
    // Object/Table
    public int ObjectId { get; set; }
    public string ObjectDisplayNameFilter { get; set; }
    public string ObjectName { get; set; }
    public string ObjectTitle { get; set; }
    public bool ShowSchema { get; set; }
    public string ObjectSchema { get; set; }
    public string ObjectType { get; set; }
    public string ObjectSubType { get; set; }
    public string ObjectSource { get; set; }
    public string ObjectStatus { get; set; }

    //column
    public int DataSourceId { get; set; }
    public int ColumnId { get; set; }
    public string ColumnName { get; set; }
    public string ColumnTitle { get; set; }
    public string ColumnDataType { get; set; }
    public string ColumnSubType { get; set; }
    public string ColumnSource { get; set; }
    public string ColumnStatus { get; set; }
    public bool ColumnIsIdentity { get; set; }
    public bool ColumnIsNullable { get; set; }

    public string PkName { get; set; }
    public int SuggestionId { get; set; }
    /// <summary>
    /// A plain int with no range check in this class, so any bounds come from the code that fills
    /// it.
    /// </summary>
    public int PkProbability { get; set; }
}
