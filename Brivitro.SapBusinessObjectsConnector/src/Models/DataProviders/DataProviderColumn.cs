/*
 * Turns one data provider expression into a column record, copying its identity and type fields
 * and adding the table id, path, level and position that the caller passes in.
 */
namespace Brivitro.SapBusinessObjectsConnector.Models.DataProviders;

public class DataProviderColumn
{
    public string ExternalId { get; }
    public string TableExternalId { get; }
    public string? Name { get; }
    public string Path { get; }
    public int Level { get; }
    public int Position { get; }
    public string? Type { get; }
    public string? DataType { get; }
    public string? AggregationFunction { get; }
    public string? Formula { get; }
    public string? ParentExternalId { get; }

    public DataProviderExpression DataProviderExpression { get; }

    /// <summary>
    /// Type comes from the expression's Qualification and ParentExternalId from its
    /// AssociatedDimensionId, and the whole expression is kept so that its other fields stay
    /// reachable from the column.
    /// </summary>
    public DataProviderColumn(DataProviderExpression expression, string tableExternalId, string path, int level, int position)
    {
        this.ExternalId = expression.Id;
        this.TableExternalId = tableExternalId;
        this.Name = expression.Name;
        this.Type = expression.Qualification;
        this.DataType = expression.DataType;
        this.AggregationFunction = expression.AggregationFunction;
        this.Path = path;
        this.Level = level;
        this.Position = position;
        this.DataProviderExpression = expression;
        this.ParentExternalId = expression.AssociatedDimensionId;
    }
}
