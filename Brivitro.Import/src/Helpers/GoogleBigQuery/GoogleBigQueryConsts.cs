/*
 * Lowercase key strings naming the BigQuery path, datasets and project ID settings.
 */
namespace Brivitro.Import.Helpers.GoogleBigQuery;

public static class GoogleBigQueryConsts
{
    public const string PATH = "path";
    public const string DATASETS = "datasets";
    public const string PROJECT_ID = "projectid";
}
