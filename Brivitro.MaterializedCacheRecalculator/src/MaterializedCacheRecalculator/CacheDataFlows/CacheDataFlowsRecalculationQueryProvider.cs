/*
 * Loads the data-flow cache recalculation SQL text from this assembly through SQLFileReader, using
 * a fixed dotted path, and reads it again on every call.
 */
using System.Reflection;
using Brivitro.Shared.Tools;

namespace Brivitro.MaterializedCacheRecalculator.CacheDataFlows;

public static class CacheDataFlowsRecalculationQueryProvider
{
    private const string RECALCULATION_SQL_PATH = "CacheDataFlows.SqlFiles.CacheDataFlowsRecalculation.sql";

    public static string GetCacheDataFlowsRecalculationSQL()
    {
        var assembly = Assembly.GetExecutingAssembly();
        return SQLFileReader.GetSqlFileContent(assembly, RECALCULATION_SQL_PATH);
    }
}
