/*
 * Holds lowercase key strings for Athena connection settings: access and secret tokens, region,
 * database, work group and data catalog.
 */
namespace Brivitro.Import.Helpers.Athena;

public static class AthenaConsts
{
    public const string ACCESS_TOKEN = "accesstoken";
    public const string SECRET_TOKEN = "secrettoken";
    public const string AWS_REGION = "awsregion";
    public const string DATABASE = "database";
    public const string WORK_GROUP = "workgroup";
    public const string DATA_CATALOG = "datacatalog";
}
