/*
 * Contract for turning a rule instance query and its failed-row field data into a failed-rows
 * query model, or into null.
 */
using Brivitro.DataQuality.Models.FailedRows.Executors;
using Brivitro.DataQuality.Queries.Providers;

namespace Brivitro.DataQuality.Queries.Builders;

public interface IDataQualityFailedRowsQueryBuilder
{
    FailedRowsQueryModel? Build(
        IDataQualityQueriesProvider dataQualityQueriesProvider, 
        string ruleInstanceQuery,
        Models.FailedRows.Providers.FailedRowsQueryData? failedRowsQueryData
    );
}
