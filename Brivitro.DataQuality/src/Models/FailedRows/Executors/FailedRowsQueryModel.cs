namespace Brivitro.DataQuality.Models.FailedRows.Executors;

/// <summary>
/// A query that selects a rule's failed rows. Its first NumberOfIdDataFields columns identify a row.
/// </summary>
public sealed class FailedRowsQueryModel
{
    public string Query { get; }

    public int NumberOfIdDataFields { get; }

    public FailedRowsQueryModel(string failedRowsQuery, int numberOfIdDataFields)
    {
        Query = failedRowsQuery;
        NumberOfIdDataFields = numberOfIdDataFields;
    }
}
